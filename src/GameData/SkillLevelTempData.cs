/*
 * Builds three skill tables keyed by int id: level templates, charge data, and per-id lists of
 * develop tiers. LoadGameData replaces the collections with empty ones and fills them from
 * tablemgr tables; the level and charge parsers then drop their source tables. Serialize and
 * Deserialize carry the same three dictionaries through DataLayer's stream in a fixed order. A
 * count of -1 marks a null collection, and a bool flag precedes each entry. The getters return
 * null when an id is missing.
 */
using System.Collections.Generic;

namespace GameData
{
	//技能的等级模板，每一表示一个技能id,下面是各个技能对应的相关id
	public class SkillLevelTempData : StaticData
	{
		#region 技能进阶/技能继承
		/// <summary>
		/// For each develop id, a list of tiers. GetSkillLevelDevelop relies on that list being in
		/// ascending level order.
		/// </summary>
		[PartialSection("Serialize")]
		public Dictionary<int, List<SkillLevelDevelop>> m_skillLevelDevelop; 
		#endregion

		#region 技能蓄力
		[PartialSection("Serialize")]
		public Dictionary<int, SkillChargeData> m_dictSkillChargeDatas;
		#endregion

		#region 技能等级
		/// <summary>
		/// 技能等级模板
		/// </summary>  
		[PartialSection("Serialize")]
		public Dictionary<int, SkillLevelBaseData> m_skillLevelTpls;
		/// <summary>
		/// Created empty in LoadGameData. It has no Serialize attribute, and neither Serialize nor
		/// Deserialize touches it, so after Deserialize it keeps whatever value it already had.
		/// </summary>
		public List<int> m_skillHetiSkillIds;
		#endregion

		#region 序列化
		/// <summary>
		/// Layout example: for m_skillLevelDevelop = {5: [a, null]} the writer emits 1, 5, 2, true,
		/// a's bytes, false. The charge and level dictionaries follow, each written as a count (or
		/// -1), then key, flag and payload for each entry.
		/// </summary>
		public override void Serialize()
		{
			System.IO.BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
			// With no writer nothing is written, not even the -1 markers, so the reader's layout
			// does not apply.
			if (bw == null)
				return;

			if (m_skillLevelDevelop != null)
			{
				bw.Write(m_skillLevelDevelop.Count);
				foreach (var item in m_skillLevelDevelop)
				{
					bw.Write(item.Key);

					if (item.Value != null)
					{
						bw.Write(item.Value.Count);
						for (int i = 0; i < item.Value.Count; i++)
						{
							if (item.Value[i] != null)
							{
								bw.Write(true);
								item.Value[i].Serialize(bw);
							}
							else
							{
								bw.Write(false);
							}
						}
					}
					else
					{
						// -1 marks a null list, which differs from a count of 0 for an empty list;
						// Deserialize restores it as a null value under the same key.
						bw.Write(-1);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}


			if (m_dictSkillChargeDatas != null)
			{
				bw.Write(m_dictSkillChargeDatas.Count);
				foreach (var item in m_dictSkillChargeDatas)
				{
					bw.Write(item.Key);
					if (item.Value != null)
					{
						bw.Write(true);
						item.Value.Serialize(bw);
					}
					else
					{
						bw.Write(false);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}


			if (m_skillLevelTpls != null)
			{
				bw.Write(m_skillLevelTpls.Count);
				foreach (var item in m_skillLevelTpls)
				{
					bw.Write(item.Key);
					if (item.Value != null)
					{
						bw.Write(true);
						item.Value.Serialize(bw);
					}
					else
					{
						bw.Write(false);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}
		}

		/// <summary>
		/// Reads must follow Serialize's order exactly (develop, charge, level); one missing or
		/// extra field shifts every later read.
		/// </summary>
		public override void Deserialize()
		{
			System.IO.BinaryReader br = DataLayer.Instance.GetStreamReader();

			int skillLevelDevelopCount = br.ReadInt32();
			// A -1 count leaves the field as it already was rather than setting it to null.
			if (skillLevelDevelopCount != -1)
			{
				m_skillLevelDevelop = new Dictionary<int, List<SkillLevelDevelop>>(skillLevelDevelopCount);
				for (int i = 0; i < skillLevelDevelopCount; i++)
				{
					int id = br.ReadInt32();
					List<SkillLevelDevelop> value = null;
					int listCount = br.ReadInt32();
					if (listCount != -1)
					{
						value = new List<SkillLevelDevelop>();
						for (int j = 0; j < listCount; j++)
						{
							SkillLevelDevelop item = null;
							if (br.ReadBoolean())
							{
								item = new SkillLevelDevelop();
								item.Deserialize(br);
							}
							value.Add(item);
						}
					}
					// Add throws on a repeated key. Keys written from a Dictionary are unique, so
					// a stream produced by Serialize never repeats one.
					m_skillLevelDevelop.Add(id, value);
				}
			}

			int dictSkillChargeDataCount = br.ReadInt32();
			if (dictSkillChargeDataCount != -1)
			{
				m_dictSkillChargeDatas = new Dictionary<int, SkillChargeData>(dictSkillChargeDataCount);
				for (int i = 0; i < dictSkillChargeDataCount; i++)
				{
					int id = br.ReadInt32();
					SkillChargeData value = null;
					if (br.ReadBoolean())
					{
						value = new SkillChargeData();
						value.Deserialize(br);
					}
					m_dictSkillChargeDatas.Add(id, value);
				}
			}

			int skillLevelTplsCount = br.ReadInt32();
			if (skillLevelTplsCount != -1)
			{
				m_skillLevelTpls = new Dictionary<int, SkillLevelBaseData>(skillLevelTplsCount);
				for (int i = 0; i < skillLevelTplsCount; i++)
				{
					int id = br.ReadInt32();
					SkillLevelBaseData value = null;
					if (br.ReadBoolean())
					{
						value = new SkillLevelBaseData();
						value.Deserialize(br);
					}
					m_skillLevelTpls.Add(id, value);
				}
			}

			Deserialize_End();
		}
		#endregion

		#region 加载游戏数据
		public override bool Initialize()
		{
			return true;
		}

		public override void Finalized()
		{
		}

		/// <summary>
		/// All four collections are rebuilt empty first, so the results never mix with earlier
		/// data. The tablemgr source tables must be loaded before this call, because the level and
		/// charge parsers set theirs to null when they finish.
		/// </summary>
		public override void LoadGameData()
		{
			m_skillLevelTpls = new Dictionary<int, SkillLevelBaseData>();
			m_skillHetiSkillIds = new List<int>();
			m_dictSkillChargeDatas = new Dictionary<int, SkillChargeData>();
			m_skillLevelDevelop = new Dictionary<int, List<SkillLevelDevelop>>();

			ParseSkillLevelTempData();
			ParseSkillChargeTempData();
			ParseSkillDevelop();
		} 
		#endregion


		#region 技能继承/技能进阶 相关接口

		/// <summary>
		/// Copies each table row list into SkillLevelDevelop objects in table order. It uses Add,
		/// which would throw on a key already in the dictionary; LoadGameData clears the dictionary
		/// beforehand.
		/// </summary>
		public void ParseSkillDevelop()
		{
			var enumerator = tablemgr.Instance.g_oTblSkillDevelop.m_hTblSkillDevelop.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var sdList = enumerator.Current.Value;
				var list = new List<SkillLevelDevelop>();
				for (int i = 0; i < sdList.Count; ++i)
				{
					SkillLevelDevelop sd = new SkillLevelDevelop();
					var value = sdList[i];
					sd.level = value.m_nLevel;
					sd.s_percent = value.m_nSPercent;
					sd.s_consume = value.m_strSConsume;
					sd.s_value = value.m_nSValue;
					sd.s_fightScore = value.m_nSFightScore;
					list.Add(sd);
				}
				m_skillLevelDevelop.Add(enumerator.Current.Key, list);
			}
		}

		/// <summary>
		/// Walks the tiers while their level is at or below nLevel and returns the last one
		/// reached. Example: tiers at levels 1, 5 and 10 with nLevel 7 return the level-5 tier,
		/// nLevel 0 returns null, and an unknown developId returns null.
		/// </summary>
		public SkillLevelDevelop GetSkillLevelDevelop(int developId, int nLevel)
		{
			SkillLevelDevelop retData = null;
			if (m_skillLevelDevelop.ContainsKey(developId))
			{
				var list = m_skillLevelDevelop[developId];
				for (int i = 0; i < list.Count; ++i)
				{
					if (nLevel < list[i].level)
						break;
					retData = list[i];
				}
			}

			return retData;
		}


		#endregion


		#region 解析技能等级数据(StrucCTblSkillLevel) --> 技能等级数据(SkillLevelBaseData)
		/// <summary>
		/// 解析技能等级数据(StrucCTblSkillLevel) --> 技能等级数据(SkillLevelBaseData)
		/// </summary>
		public void ParseSkillLevelTempData()
		{
			Dictionary<int, Tableload.StrucCTblSkillLevel>.Enumerator enumerator = tablemgr.Instance.g_oTblSkillLevel.m_hTblSkillLevel.GetEnumerator();
			while (enumerator.MoveNext())
			{
				int ikey = enumerator.Current.Key;
				Tableload.StrucCTblSkillLevel value = enumerator.Current.Value;

				// Ids already present are skipped, so an existing template is never replaced.
				if (m_skillLevelTpls.ContainsKey(ikey))
				{
					continue;
				}

				SkillLevelBaseData data = new SkillLevelBaseData();
				data.AddData(value);
				m_skillLevelTpls[ikey] = data;
			}

			// The source table is released once converted, so the SkillLevelBaseData copies in
			// m_skillLevelTpls are the only ones kept here.
			tablemgr.Instance.g_oTblSkillLevel = null;
		}

		/// <summary>
		/// 解析技能蓄力数据(StrucCTblSkillCharge) --> 技能蓄力数据(SkillChargeData)
		/// </summary>
		public void ParseSkillChargeTempData()
		{
			var enumerator = tablemgr.Instance.g_oTblSkillCharge.m_hTblSkillCharge.GetEnumerator();
			while (enumerator.MoveNext())
			{
				int id = enumerator.Current.Key;
				SkillChargeData skillChargeData = new SkillChargeData();
				var currValue = enumerator.Current.Value;

				// Row 0 of each charge list holds the settings shared by the whole charge, and
				// rows from index 1 on are the stages. IsCanMove is true only when m_nMoveType is
				// 0.
				skillChargeData.BeginAct = currValue[0].m_strStageActing;
				skillChargeData.HideChargeUI = currValue[0].m_nHideChargeUI;
				skillChargeData.EChargeFailUseSkillType = (ChargeFailUseSkillType)currValue[0].m_nChargeFailUseSkillType;
				skillChargeData.EChargeSuccessUseSkillType = (ChargeSuccessUseSkillType)currValue[0].m_nChargeSuccessUseSkillType;
				skillChargeData.IsCanMove = currValue[0].m_nMoveType == 0;
				skillChargeData.NoStageUpSkill = currValue[0].m_nNoStageUpSkill;

				if (!string.IsNullOrEmpty(currValue[0].m_strBreakConditions))
				{
					// Quotes are stripped, then the text is split on ';' into type and param.
					// Example: "2;30" gives type 2 and breakParam 30, while "2" sets only the type
					// and leaves breakParam at its default. int.Parse throws on text that is not
					// numeric.
					var strBreakConditions = currValue[0].m_strBreakConditions.Replace("\"", "");
					SkillChargeBreakCondition temp = new SkillChargeBreakCondition();
					var arr = strBreakConditions.Split(';');
					temp.ESkillChargeBreakType = (SkillChargeBreakType)int.Parse(arr[0]);
					if (arr.Length > 1)
						temp.breakParam = int.Parse(arr[1]);
					skillChargeData.skillChargeBreakCondition = temp;
				}
				else
				{
					// An empty or missing condition falls back to type Everything with breakParam
					// 1.
					SkillChargeBreakCondition temp = new SkillChargeBreakCondition();
					temp.ESkillChargeBreakType = SkillChargeBreakType.Everything;
					temp.breakParam = 1;
					skillChargeData.skillChargeBreakCondition = temp;
				}

				for (int i = 1; i < currValue.Count; ++i)
				{
					SkillChargeStageData temp = new SkillChargeStageData();
					// Treats m_nChargeTime as milliseconds and converts it to frames, multiplying
					// before dividing by 1000. With integer operands the result truncates; for
					// example, 1250 at a rate of 30 gives 37.
					temp.ChargeTime = currValue[i].m_nChargeTime * LSDefine.LS_FRAME_RATE / 1000;
					temp.StageActing = currValue[i].m_strStageActing;
					temp.StageUpSuccessSkill = currValue[i].m_nStageUpSuccessSkill;
					// ParseBuffList appends into the lists that the new SkillChargeStageData
					// already holds. A null list there would throw once the text is non-empty.
					ParseBuffList(currValue[i].m_strStageFailAddBuff, ref temp.FailAddBuffList);
					ParseBuffList(currValue[i].m_strStageFailRemoveBuff, ref temp.FailRemoveBuffList);
					ParseBuffList(currValue[i].m_strStageSuccessAddBuff, ref temp.SuccessAddBuffList);
					ParseBuffList(currValue[i].m_strStageSuccessRemoveBuff, ref temp.SuccessRemoveBuffList);
					ParseBuffList(currValue[i].m_strStageStartAddBuff, ref temp.StartAddBuffList);
					ParseBuffList(currValue[i].m_strStageStartRemoveBuff, ref temp.StartRemoveBuffList);
					// Stages keep their table order, so stage k of the charge comes from row k.
					skillChargeData.SkillChargeStageDataList.Add(temp);
				}

				m_dictSkillChargeDatas[id] = skillChargeData;
			}

			// Same release as for the level table: only the parsed m_dictSkillChargeDatas remains.
			tablemgr.Instance.g_oTblSkillCharge = null;
		}

		/// <summary>
		/// 将技能蓄力数据的bufflist解析出来
		/// </summary>
		/// <param name="data"></param>
		/// <param name="buffList"></param>
		private void ParseBuffList(string data, ref List<int> buffList)
		{
			// Example: "101|102||103" (quotes already stripped) splits on '|', skips the empty
			// piece and appends 101, 102 and 103. Null or empty data leaves the list untouched,
			// and a non-numeric piece makes int.Parse throw.
			if (!string.IsNullOrEmpty(data))
			{
				data = data.Replace("\"", "");
				string[] temp = data.Split('|');
				for (int i = 0; i < temp.Length; i++)
				{
					if (string.IsNullOrEmpty(temp[i]))
						continue;
					buffList.Add(int.Parse(temp[i]));
				}
			}
		}
		#endregion


		#region 获取
		public SkillLevelBaseData GetSkillLevelData(int skillId)
		{
			SkillLevelBaseData retData = null;
			// An unknown id, or an id deserialized with a null value, yields null.
			m_skillLevelTpls.TryGetValue(skillId, out retData);
			return retData;
		}

        /// <summary>
        /// matchType is ignored; the result is always the same as GetSkillLevelData(skillId).
        /// </summary>
        public SkillLevelBaseData GetSkillLevelBaseData(int skillId, MatchType matchType = MatchType.MTP_None)
        {
            return GetSkillLevelData(skillId);
		}

		public SkillChargeData GetSkillChargeData(int chargId)
		{
			// Id 0 means "no charge" and returns null without a lookup.
			if (chargId == 0)
				return null;

			SkillChargeData retData = null;
			m_dictSkillChargeDatas.TryGetValue(chargId, out retData);
			return retData;
		}
		#endregion
	}
}
