/*
 * Turns one skill-level table row into ready-to-use skill data: buff lists, cooldown settings,
 * passive attributes, PvE and PvP damage tables, and per-hit attack entries keyed "index1" to
 * "index14". Only the row is serialized, behind a presence flag. Every derived field is rebuilt by
 * RefreshSKillLevelData, which runs from Deserialize_End after a read, or from AddData when a row
 * is swapped in. Callers then read results through the public fields and GetAttackPower. Some
 * lists are parsed only while null, so AddData nulls them before refreshing.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace GameData
{
    public class SkillLevelBaseData : DataStructure
    {
		/// <summary>
		/// The table row every derived field comes from. It stays null until Deserialize reads a
		/// present row or AddData assigns one.
		/// </summary>
		[PartialSectionAttribute("Serialize")] private Tableload.StrucCTblSkillLevel SkillLevelConfig = null;
		public string skillUIAtlas;
		public string skillUIIcon;
		public List<int> m_listBuffID = new List<int>();
		public DecreaseCDParam m_nDecreaseCD;
        public DamageEx souBaseDamage = null;
		public DamageEx souPVPBaseDamage = null;
		public BattleConditionActionData skillAbilityBattleConditionAction = null;
		public PassiveAttr m_paAttr = null;
		public Tableload.StrucCTblSkillLevel configData { get { return SkillLevelConfig; } }
		public Dictionary<string, SAttackPower> m_dictAttr;
		public List<int> m_shareCoolDownList;
		public List<int> ObjType;
		public List<string> ObjFindCondition;
		public List<int> TriggerEventType;
		public List<string> TriggerEventName;
		public List<string> TriggerEventParam;

		public SkillUseAgain m_SkillUseAgainData;

		/// <summary>
		/// Writes a bool flag, then the row when it is present. Derived fields such as m_dictAttr
		/// are not written, because the reader rebuilds them from the row.
		/// </summary>
		public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (SkillLevelConfig != null)
            {
				bw.Write(true);
				SkillLevelConfig.Serialize(bw);
			}
			else {
				bw.Write(false);
			}
		}

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            if (br.ReadBoolean())
            {
				SkillLevelConfig = new Tableload.StrucCTblSkillLevel();
				SkillLevelConfig.Deserialize(br);
			}
			// Parsing runs here when the row is present; with the flag false SkillLevelConfig
			// stays null and the refresh is skipped.
			Deserialize_End();
        }

		public override void Deserialize_End()
		{
			base.Deserialize_End();
			// The null check keeps RefreshSKillLevelData, which dereferences the row throughout,
			// from running when the flag was false.
			if (SkillLevelConfig != null) RefreshSKillLevelData();
		}

		/// <summary>
		/// Looks up a hit entry by its key, such as "index2". Null, empty and absent keys return
		/// null. m_dictAttr is only assigned by RefreshSKillLevelData, so this expects a refresh to
		/// have run.
		/// </summary>
		public SAttackPower GetAttackPower(string strIndex)
		{
			SAttackPower ret = null;
			if (string.IsNullOrEmpty(strIndex))
			{
				return ret;
			}
			m_dictAttr.TryGetValue(strIndex, out ret);
			return ret;
		}

		/// <summary>
		/// Rebuilds the derived fields from SkillLevelConfig in a fixed order, so SkillLevelConfig
		/// must be non-null. A column holding "0" is treated as having no data. int.Parse throws
		/// FormatException on any non-numeric part, which stops the refresh partway.
		/// </summary>
		public void RefreshSKillLevelData()
		{
			skillUIAtlas = SkillLevelConfig.m_strAtlas;
			skillUIIcon = SkillLevelConfig.m_strIcon;
			// Decrease-CD column: "skillId;time" targets another skill, while a single number is a
			// time for this row's own skill. For example, "1001;500" gives nSkillId 1001 and
			// CdTime 500, and "500" gives this skill with 500. With "0", m_nDecreaseCD keeps its
			// previous value.
			string[] fieldname = SkillLevelConfig.m_strDecreaseCD.Split(';');
			if(!SkillLevelConfig.m_strDecreaseCD.Equals("0"))
			{
				m_nDecreaseCD = new DecreaseCDParam();
				int DecreaseCD = fieldname.Length;
				if (DecreaseCD > 1)
				{
					m_nDecreaseCD.nSkillId = int.Parse(fieldname[0]);
					m_nDecreaseCD.CdTime = int.Parse(fieldname[1]);
				}
				else
				{
					m_nDecreaseCD.nSkillId = SkillLevelConfig.m_nskillid;
					m_nDecreaseCD.CdTime = int.Parse(fieldname[0]);
				}
			}

			// Buff column is a ';'-separated ID list, e.g. "11;12" adds 11 and 12.
			fieldname = SkillLevelConfig.m_strBringBuffID.Split(';');
			// m_listBuffID is cleared first, so calling the refresh again does not append the same
			// IDs a second time.
			m_listBuffID.Clear();
			if (!SkillLevelConfig.m_strBringBuffID.Equals("0"))
			{
				int BuffID = fieldname.Length;
				for (int i = 0; i < BuffID; i++)
				{
					m_listBuffID.Add(int.Parse(fieldname[i]));
				}
			}

			// A fresh list on each refresh, filled from the shared-CD column near the end.
			m_shareCoolDownList = new List<int>();

			// Passive attributes are '|'-separated entries of "attrId;value;section". For example,
			// "5;100;2|7;30" maps attribute 5 to value 100 with section 2. Empty entries are
			// skipped, and a repeated ID makes Dictionary.Add throw. With "0", m_paAttr is not
			// replaced.
			string strPassiveAttr = SkillLevelConfig.m_strPassiveAttr;
			if (!strPassiveAttr.Equals("0"))
			{
				string[] strPanSplit = strPassiveAttr.Split('|');
				m_paAttr = new PassiveAttr(strPanSplit.Length);
				SectionAttrValue vsaerPA = SectionAttrValue.Zero;
				for (int i = 0; i < strPanSplit.Length; i++)
				{
					if (string.IsNullOrEmpty(strPanSplit[i])) continue;
					string[] SplitaerPA = strPanSplit[i].Split(';');
					if (SplitaerPA.Length > 1) vsaerPA.nValue = int.Parse(SplitaerPA[1]);
					if (SplitaerPA.Length > 2) vsaerPA.nSection = int.Parse(SplitaerPA[2]);
					else vsaerPA.nSection = 0;
					if (SplitaerPA.Length > 0) m_paAttr.dictAttr.Add((AttrID)int.Parse(SplitaerPA[0]), vsaerPA);
				}
			}

			// PvE damage uses the same "key;value;section" format, keyed by int, after quote
			// characters are stripped. souBaseDamage is replaced on every refresh, with an empty
			// table when the column is empty or "0".
			DamageEx hDamage = new DamageEx();
			hDamage.dictAttr = new Dictionary<int, SectionAttrValue>();
			hDamage.eEleType = (FiveElements)SkillLevelConfig.m_nEleType;
			strPassiveAttr = SkillLevelConfig.m_strDamage;
			if (!string.IsNullOrEmpty(strPassiveAttr) && !strPassiveAttr.Equals("0"))
			{
				strPassiveAttr = strPassiveAttr.Replace("\"", "");
				fieldname = strPassiveAttr.Split('|');
				for (int i = 0; i < fieldname.Length; i++)
				{
					if (string.IsNullOrEmpty(fieldname[i])) continue;
					SectionAttrValue DamageValue = SectionAttrValue.Zero;
					string[] Splitter = fieldname[i].Split(';');
					if (Splitter.Length > 1) DamageValue.nValue = int.Parse(Splitter[1]);
					if (Splitter.Length > 2) DamageValue.nSection = int.Parse(Splitter[2]);
					else DamageValue.nSection = 0;
					if (Splitter.Length > 0) hDamage.dictAttr.Add(int.Parse(Splitter[0]), DamageValue);
				}
			}
			souBaseDamage = hDamage;

			DamageEx PVPDamage = new DamageEx();
			PVPDamage.dictAttr = new Dictionary<int, SectionAttrValue>();
			PVPDamage.eEleType = (FiveElements)SkillLevelConfig.m_nEleType;
			strPassiveAttr = SkillLevelConfig.m_strPVPDamage;
			// An empty or "0" PvP column falls back to the PvE damage text, so both tables then
			// hold the same entries.
			if (string.IsNullOrEmpty(strPassiveAttr) || strPassiveAttr.Equals("0"))
			{
				strPassiveAttr = SkillLevelConfig.m_strDamage;
			}
			if (!string.IsNullOrEmpty(strPassiveAttr) && !strPassiveAttr.Equals("0"))
			{
				strPassiveAttr = strPassiveAttr.Replace("\"", "");
				fieldname = strPassiveAttr.Split('|');
				for (int i = 0; i < fieldname.Length; i++)
				{
					if (string.IsNullOrEmpty(fieldname[i])) continue;
					SectionAttrValue DamageValue = SectionAttrValue.Zero;
					string[] Splitter = fieldname[i].Split(';');
					if (Splitter.Length > 1) DamageValue.nValue = int.Parse(Splitter[1]);
					if (Splitter.Length > 2) DamageValue.nSection = int.Parse(Splitter[2]);
					else DamageValue.nSection = 0;
					if (Splitter.Length > 0) PVPDamage.dictAttr.Add(int.Parse(Splitter[0]), DamageValue);
				}
			}
			souPVPBaseDamage = PVPDamage;

			// These are per-hit columns separated by '|'. Entry n applies to index column n+1, and
			// the first entry stands in for columns past the end of the list.
			string[] arrHitAddEnergy = SkillLevelConfig.m_strHitAddEnergy.Split('|');
			int nHitAddEnergyLen = arrHitAddEnergy.Length;

			string[] arrBeHitAddEnergy = SkillLevelConfig.m_strBeHitAddEnergy.Split('|');
			int nBeHitAddEnergyLen = arrBeHitAddEnergy.Length;

			string[] arrHurtSteadyShieldValue = SkillLevelConfig.m_strHurtSteadyShieldValue.Split('|');
			int nHurtSteadyShieldValueLen = arrHurtSteadyShieldValue.Length;

			// Empty entries are dropped from the mass weights, so "10||20" gives two entries.
			string[] arrMassWeight = SkillLevelConfig.m_strMassWeight.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			int MassWeight = 0;
			for (int n = 0; n < arrMassWeight.Length; n++)
			{
				MassWeight += int.Parse(arrMassWeight[n]);
			}
			int nMassWeightLen = arrMassWeight.Length;
			// The ability text is handed to BattleConditionActionData with quotes removed. When it
			// is empty or "0", the previous object is kept.
			if (!string.IsNullOrEmpty(SkillLevelConfig.m_strDamageAbility) && !SkillLevelConfig.m_strDamageAbility.Equals("0"))
			{
				skillAbilityBattleConditionAction = new BattleConditionActionData();
				skillAbilityBattleConditionAction.ParseSkillAbility(SkillLevelConfig.m_strDamageAbility.Replace("\"", ""));
			}

            Dictionary<string, SAttackPower> dictAttrs = new Dictionary<string, SAttackPower>();
			string index;
			SAttackPower eAttackPower;
			// The 14 hit columns, each in the form
			// "count[,buffId...]|damageWeight[,healWeight]|protectPoint|hitScore". Only the first
			// part is required, and a column of "0" is skipped.
			string[] arrDamageEx = new string[] { SkillLevelConfig.m_strindex1, SkillLevelConfig.m_strindex2, SkillLevelConfig.m_strindex3, SkillLevelConfig.m_strindex4,
					SkillLevelConfig.m_strindex5, SkillLevelConfig.m_strindex6, SkillLevelConfig.m_strindex7, SkillLevelConfig.m_strindex8, SkillLevelConfig.m_strindex9,
					SkillLevelConfig.m_strindex10, SkillLevelConfig.m_strindex11, SkillLevelConfig.m_strindex12, SkillLevelConfig.m_strindex13, SkillLevelConfig.m_strindex14};
			// nDamageCountWeight totals the damage weights for the rescale after the loop.
			// GravValue sums the hit counts of all used columns in a first pass, e.g. "3,101|..."
			// and "2" give 5; the second pass needs this total before any entry is built.
			int nDamageCountWeight = 0;
			int GravValue = 0;
            //计算命中数
            for (int n = 0; n < 14; n++)
			{
				index = "index" + (n + 1).ToString();
				strPassiveAttr = arrDamageEx[n].Replace("\"", "");
				if (strPassiveAttr.Equals("0"))
				{
					continue;
				}
				fieldname = strPassiveAttr.Split('|');
				string[] bits = fieldname[0].Split(',');
				GravValue += byte.Parse(bits[0]);
			}

            // The second pass builds one SAttackPower per used column under key "index" plus the
            // column number. Skipped columns leave no key, so the keys can have gaps.
            for (int n = 0; n < 14; n++)
			{
				index = "index" + (n + 1).ToString();
				strPassiveAttr = arrDamageEx[n].Replace("\"", "");
				if (strPassiveAttr.Equals("0"))
				{
					continue;
				}
				fieldname = strPassiveAttr.Split('|');
				string[] bits = fieldname[0].Split(',');
				eAttackPower = SAttackPower.Clear;
				eAttackPower.nHurtProtectPoint = SkillLevelConfig.m_nindexProtectPoint;
                // The count is parsed as a byte, so values above 255 throw OverflowException.
                // Further comma parts are buff IDs, and any that fail TryParse are dropped.
                eAttackPower.nDataCount = byte.Parse(bits[0]);
				if (bits.Length >= 2)
				{
					if (eAttackPower.buffIDList == null)
					{
						eAttackPower.buffIDList = new List<int>();
					}
					for (int i = 1; i < bits.Length; i++)
					{
						int tempID = 0;
						if (int.TryParse(bits[i], out tempID))
						{
							eAttackPower.buffIDList.Add(tempID);
						}
					}
				}

				#region 比例和保护点等其他参数
				// The second part holds the damage weight, which is added to the column total, and
				// then the heal weight. Any parts beyond those two are ignored.
				if (fieldname.Length > 1)
				{
					string[] attaPropBits = fieldname[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (attaPropBits.Length > 0)
					{
						eAttackPower.nDamageWeight = int.Parse(attaPropBits[0]);
						nDamageCountWeight += eAttackPower.nDamageWeight;
					}
					if (attaPropBits.Length > 1)
					{
						eAttackPower.nHealWeight = int.Parse(attaPropBits[1]);
					}
				}
				// The third part overrides the row-wide protect point set above. When there is no
				// fourth part, the row-wide hit score is used.
				if (fieldname.Length > 2)
				{
					eAttackPower.nHurtProtectPoint = int.Parse(fieldname[2]);
				}
				if (fieldname.Length > 3)
				{
					eAttackPower.nHitScore = int.Parse(fieldname[3]);
				}
				else
				{
					eAttackPower.nHitScore = SkillLevelConfig.m_nindexScore;
				}
				#endregion 比例和保护点等其他参数
				// The entry is added before its remaining fields are set. SAttackPower must be a
				// reference type, since the foreach below assigns through pair.Value, so later
				// writes still reach the stored entry.
				dictAttrs.Add(index, eAttackPower);
				// Integer share of the row's mass value per hit count; for example, 100 over a
				// GravValue of 5 gives 20. It is replaced below when mass weights exist.
				eAttackPower.nComboGravValue = SkillLevelConfig.m_nMassValue / GravValue;

				eAttackPower.skillDamageType = (eSkillDamageType)SkillLevelConfig.m_nskillHitType;
				// Hit energy is applied only when the entry is exactly "gain;max"; otherwise the
				// values from SAttackPower.Clear remain. Both parts are parsed as short.
				if (nHitAddEnergyLen > 0)
				{
					if (n < nHitAddEnergyLen)
					{
						string[] Splitter = arrHitAddEnergy[n].Split(';');
						if (Splitter.Length == 2)
						{
							eAttackPower.nAddHitEnergy = short.Parse(Splitter[0]);
							eAttackPower.nAddHitEnergyMax = short.Parse(Splitter[1]);
						}
					}
					else
					{
						string[] Splitter = arrHitAddEnergy[0].Split(';');
						if (Splitter.Length == 2)
						{
							eAttackPower.nAddHitEnergy = short.Parse(Splitter[0]);
							eAttackPower.nAddHitEnergyMax = short.Parse(Splitter[1]);
						}
					}
				}
				if (nBeHitAddEnergyLen > 0)
				{
					if (n < nBeHitAddEnergyLen)
					{
						string[] Splitter = arrBeHitAddEnergy[n].Split(';');
						if (Splitter.Length == 2)
						{
							eAttackPower.nAddBeHitEnergy = short.Parse(Splitter[0]);
							eAttackPower.nAddBeHitEnergyMax = short.Parse(Splitter[1]);
						}
					}
					else
					{
						string[] Splitter = arrBeHitAddEnergy[0].Split(';');
						if (Splitter.Length == 2)
						{
							eAttackPower.nAddBeHitEnergy = short.Parse(Splitter[0]);
							eAttackPower.nAddBeHitEnergyMax = short.Parse(Splitter[1]);
						}
					}
				}
				// Steady-shield values are plain ints, one per column, with the first used for
				// columns past the end.
				if (nHurtSteadyShieldValueLen > 0)
				{
					if (n < nHurtSteadyShieldValueLen)
					{
						eAttackPower.nHurtBodyValue = int.Parse(arrHurtSteadyShieldValue[n]);
					}
					else
					{
						eAttackPower.nHurtBodyValue = int.Parse(arrHurtSteadyShieldValue[0]);
					}
				}

				//受击重量
				if (nMassWeightLen > 0)
				{
					// When there are any mass weights, the per-count share is replaced by the
					// column's own weight, or by the first weight when the list is shorter. For
					// example, "10|20" gives 10, 20, then 10 for later columns.
					eAttackPower.nComboGravValue = int.Parse(arrMassWeight[0]);
					if (n < nMassWeightLen)
					{
						eAttackPower.nComboGravValue = int.Parse(arrMassWeight[n]);
					}
				}

				// These three values come straight from the row and are the same for every hit.
				eAttackPower.nAddHitBlueEnergy = SkillLevelConfig.m_nHitAddBlueEnergy;
				eAttackPower.nAddHitBlueEnergyMax = SkillLevelConfig.m_nHitAddBlueEnergyMax;
				eAttackPower.PercentDamage_MaxHp = (short)SkillLevelConfig.m_nMaxHpPercentDamage;
			}
			// Damage2百分比值（10000分比）表示法
			foreach (KeyValuePair<string, SAttackPower> pair in dictAttrs)
			{
				// Rescales the damage weights to parts of LS_TEN_THOUSAND_RATE, e.g. weights 1 and
				// 3 with a rate of 10000 become 2500 and 7500. The long cast avoids overflow. If
				// the weights sum to 0, they are left unscaled.
				if (nDamageCountWeight != 0) pair.Value.nDamageWeight = (int)(((long)pair.Value.nDamageWeight) * LSDefine.LS_TEN_THOUSAND_RATE / nDamageCountWeight);
			}
			// The table is assigned only after the loops finish, so an exception earlier leaves
			// the previous m_dictAttr in place.
			m_dictAttr = dictAttrs;

			// Shared-CD column: ';'-separated IDs with empty parts skipped, e.g. "7;;9" adds 7 and
			// 9.
			fieldname = SkillLevelConfig.m_strshareCD.Split(';');
			int count = fieldname.Length;
			for (int i = 0; i < count; ++i)
			{
				string str = fieldname[i];
				if (!string.IsNullOrEmpty(str)) m_shareCoolDownList.Add(int.Parse(str));
			}

            // ObjType is rebuilt on every refresh, unlike the null-guarded lists that follow.
            ObjType = new List<int>(); ;
			string Objtype = SkillLevelConfig.m_strObjType;
            if (!string.IsNullOrEmpty(Objtype))
            {
                Objtype = Objtype.Replace("\"", "");
                fieldname = Objtype.Split('|');
                for (int i = 0; i < fieldname.Length; i++)
                {
                    if (string.IsNullOrEmpty(fieldname[i])) continue;
                    ObjType.Add(int.Parse(fieldname[i]));
                }
            }

            // These lists are parsed only while still null; AddData resets them so the new row
            // is parsed.
            if (ObjFindCondition == null)
			{
				ObjFindCondition = new List<string>();
				string ObjfindCondition = SkillLevelConfig.m_strObjFindCondition;
				if (!string.IsNullOrEmpty(ObjfindCondition))
				{
					ObjfindCondition = ObjfindCondition.Replace("\"", "");
					fieldname = ObjfindCondition.Split('|');
					for (int i = 0; i < fieldname.Length; i++)
					{
						if (string.IsNullOrEmpty(fieldname[i])) continue;
						ObjFindCondition.Add(fieldname[i]);
					}
				}
			}

			if (TriggerEventType == null)
			{
				TriggerEventType = new List<int>();
				string triggereventtype = SkillLevelConfig.m_strTriggerEventType;
				if (!string.IsNullOrEmpty(triggereventtype))
				{
					triggereventtype = triggereventtype.Replace("\"", "");
					fieldname = triggereventtype.Split('|');
					for (int i = 0; i < fieldname.Length; i++)
					{
						if (string.IsNullOrEmpty(fieldname[i])) continue;
						TriggerEventType.Add(int.Parse(fieldname[i]));
					}
				}
			}
			if (TriggerEventName == null)
			{
				 TriggerEventName = new List<string>();
				string triggereventname = SkillLevelConfig.m_strTriggerEventName;
				if (!string.IsNullOrEmpty(triggereventname))
				{
					triggereventname = triggereventname.Replace("\"", "");
					fieldname = triggereventname.Split('|');
					for (int i = 0; i < fieldname.Length; i++)
					{
						if (string.IsNullOrEmpty(fieldname[i])) continue;
						TriggerEventName.Add(fieldname[i]);
					}
				}
			}

			if (TriggerEventParam == null)
			{
				TriggerEventParam = new List<string>();
				string triggereventparam = SkillLevelConfig.m_strTriggerEventParam;
				if (!string.IsNullOrEmpty(triggereventparam))
				{
					triggereventparam = triggereventparam.Replace("\"", "");
					fieldname = triggereventparam.Split('|');
					for (int i = 0; i < fieldname.Length; i++)
					{
						if (string.IsNullOrEmpty(fieldname[i])) continue;
						TriggerEventParam.Add(fieldname[i]);
					}
				}
			}

			// The use-again data is created only for non-empty text and is filled only when it has
			// at least two '|' parts ("skillId|waitCd"). With a single part its fields keep their
			// defaults.
			if(m_SkillUseAgainData == null)
			{
				string onceAgainSkill = SkillLevelConfig.m_strOnceAgainSkill;
				if(!string.IsNullOrEmpty(onceAgainSkill))
				{
					m_SkillUseAgainData = new SkillUseAgain();

					onceAgainSkill = onceAgainSkill.Replace("\"", "");
					fieldname = onceAgainSkill.Split('|');
					if(fieldname.Length > 1)
					{
						m_SkillUseAgainData.nUseSkillId = int.Parse(fieldname[0]);
						m_SkillUseAgainData.nWaitCd = int.Parse(fieldname[1]);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the row and reparses it, including the buff list and the null-guarded lists.
		/// </summary>
		public void AddData(Tableload.StrucCTblSkillLevel data)
		{
			SkillLevelConfig = data;
			ObjFindCondition = null;
			TriggerEventType = null;
			TriggerEventName = null;
			TriggerEventParam = null;
			m_SkillUseAgainData = null;
			RefreshSKillLevelData();
		}
	}


}
