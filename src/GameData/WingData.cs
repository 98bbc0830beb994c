/*
 * Holds wing templates keyed by wing id, improve and star template lists keyed by the id that the
 * getters query as quality, and a flat handbook list. LoadGameData fills these from tablemgr
 * tables by writing into collections created with the object. Serialize and Deserialize carry the
 * same four collections through DataLayer's stream in a fixed order. A count of -1 marks a null
 * collection, and a bool flag precedes each element. The quality-based getters find the list by
 * key and then scan it for the first element with a matching level or star level.
 */
using System.Collections.Generic;

namespace GameData
{
	public class WingData : StaticData
	{
		[PartialSection("Serialize")]
		public Dictionary<int, WingTemplateData> m_WingTplDict = new Dictionary<int, WingTemplateData>();
		[PartialSection("Serialize")]
		public Dictionary<int, List<WingImproveTemplateData>> m_WingImproveTplData = new Dictionary<int, List<WingImproveTemplateData>>();
		[PartialSection("Serialize")]
		public Dictionary<int, List<WingStarTemlateData>> m_WingStarTplData = new Dictionary<int, List<WingStarTemlateData>>();
		[PartialSection("Serialize")]
		public List<WingHandbookTemplateData> m_wingHandbookTplDataList = new List<WingHandbookTemplateData>();

		public override void Serialize()
		{
			System.IO.BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
			// With no writer the method returns before writing anything, including the -1 markers.
			if (bw == null)
				return;

			if (m_WingTplDict != null)
			{
				bw.Write(m_WingTplDict.Count);
				foreach (var item in m_WingTplDict)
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

			if (m_WingImproveTplData != null)
			{
				bw.Write(m_WingImproveTplData.Count);
				foreach (var item in m_WingImproveTplData)
				{
					bw.Write(item.Key);
					if (item.Value != null)
					{
						// Nested layout: list count, then a flag and payload for each element.
						// Null elements are written as a single false, and Deserialize restores
						// them as null.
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
						bw.Write(-1);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}


			if (m_WingStarTplData != null)
			{
				bw.Write(m_WingStarTplData.Count);
				foreach (var item in m_WingStarTplData)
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
						bw.Write(-1);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}

			// The handbook list has no keys, so it is written as a count followed by a flag and
			// payload for each entry.
			if (m_wingHandbookTplDataList != null)
			{
				bw.Write(m_wingHandbookTplDataList.Count);
				for (int i = 0; i < m_wingHandbookTplDataList.Count; i++)
				{
					if (m_wingHandbookTplDataList[i] != null)
					{
						bw.Write(true);
						m_wingHandbookTplDataList[i].Serialize(bw);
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
		/// Order must mirror Serialize: wing dictionary, improve, star, then handbook. Any mismatch
		/// shifts every later read.
		/// </summary>
		public override void Deserialize()
		{
			System.IO.BinaryReader br = DataLayer.Instance.GetStreamReader();

			int wingTplDictCount = br.ReadInt32();
			// On -1 the collection created with the object, or whatever the field already holds,
			// is kept.
			if (wingTplDictCount != -1)
			{
				m_WingTplDict = new Dictionary<int, WingTemplateData>(wingTplDictCount);
				for (int i = 0; i < wingTplDictCount; i++)
				{
					int id = br.ReadInt32();
					WingTemplateData value = null;
					if (br.ReadBoolean())
					{
						value = new WingTemplateData();
						value.Deserialize(br);
					}
					m_WingTplDict.Add(id, value);
				}
			}

			int wingImproveTplDataCount = br.ReadInt32();
			if (wingImproveTplDataCount != -1)
			{
				m_WingImproveTplData = new Dictionary<int, List<WingImproveTemplateData>>(wingImproveTplDataCount);
				for (int i = 0; i < wingImproveTplDataCount; i++)
				{
					int id = br.ReadInt32();
					List<WingImproveTemplateData> value = null;
					int listCount = br.ReadInt32();
					if (listCount != -1)
					{
						value = new List<WingImproveTemplateData>();
						for (int j = 0; j < listCount; j++)
						{
							WingImproveTemplateData item = null;
							if (br.ReadBoolean())
							{
								item = new WingImproveTemplateData();
								item.Deserialize(br);
							}
							value.Add(item);
						}
					}
					m_WingImproveTplData.Add(id, value);
				}
			}

			int wingStarTplDataCount = br.ReadInt32();
			if (wingStarTplDataCount != -1)
			{
				m_WingStarTplData = new Dictionary<int, List<WingStarTemlateData>>(wingStarTplDataCount);
				for (int i = 0; i < wingStarTplDataCount; i++)
				{
					int id = br.ReadInt32();
					List<WingStarTemlateData> value = null;
					int listCount = br.ReadInt32();
					if (listCount != -1)
					{
						value = new List<WingStarTemlateData>();
						for (int j = 0; j < listCount; j++)
						{
							WingStarTemlateData item = null;
							if (br.ReadBoolean())
							{
								item = new WingStarTemlateData();
								item.Deserialize(br);
							}
							value.Add(item);
						}
					}
					m_WingStarTplData.Add(id, value);
				}
			}

			int wingHandbookTplDataListCount = br.ReadInt32();
			if (wingHandbookTplDataListCount != -1)
			{
				m_wingHandbookTplDataList = new List<WingHandbookTemplateData>();
				for (int i = 0; i < wingHandbookTplDataListCount; i++)
				{
					WingHandbookTemplateData value = null;
					if (br.ReadBoolean())
					{
						value = new WingHandbookTemplateData();
						value.Deserialize(br);
					}
					m_wingHandbookTplDataList.Add(value);
				}
			}

			Deserialize_End();
		}

		public override bool Initialize()
		{
			return true;
		}

		/// <summary>
		/// The three dictionary parsers assign by key, so repeated loads overwrite entries.
		/// ParseWingCombTbl appends, so the handbook list grows by a full table's worth with every
		/// call.
		/// </summary>
		public override void LoadGameData()
		{
			ParseWingTbl();
			ParseWingImproveTbl();
			ParseWingStarTbl();
			ParseWingCombTbl();
		}

		private void ParseWingTbl()
		{
			var enumerator = tablemgr.Instance.g_oTblWing.m_hTblWing.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WingTemplateData wingTplData = new WingTemplateData();
				wingTplData.nWingID = enumerator.Current.Key;
				wingTplData.strName = enumerator.Current.Value.m_strName;
				wingTplData.strAssetID = enumerator.Current.Value.m_strResourceID;
				wingTplData.strImageName = enumerator.Current.Value.m_strImageName;
				wingTplData.effectList = WingEffectClass.ParseClass(enumerator.Current.Value.m_strEffect);
				// Empty segments are dropped by the split.
				var effectPathArray = enumerator.Current.Value.m_strEffectPath.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
				// effectPathList is created only when at least one non-empty path exists. For
				// example, "a||b|" adds "a" and "b", while an empty string leaves the field as
				// WingTemplateData constructs it.
				if (effectPathArray.Length > 0)
				{
					if (wingTplData.effectPathList == null)
					{
						wingTplData.effectPathList = new List<string>();
					}
					for (int i = 0; i < effectPathArray.Length; i++)
					{
						wingTplData.effectPathList.Add(effectPathArray[i]);
					}
				}
				wingTplData.nQuality = enumerator.Current.Value.m_nQuality;
				wingTplData.nWearLevel = enumerator.Current.Value.m_nWearLevel;
				wingTplData.baseAttrList = DataUtil.GetDoubleIntList(enumerator.Current.Value.m_strBaseAttr);
				wingTplData.improveAttrList = DataUtil.GetDoubleIntList(enumerator.Current.Value.m_strImproveAttr);
				wingTplData.starAttrList = DataUtil.GetDoubleIntList(enumerator.Current.Value.m_strStarAttr);
				wingTplData.nMaxLevel = enumerator.Current.Value.m_nMaxLevel;
				wingTplData.nMaxStar = enumerator.Current.Value.m_nMaxStar;
				wingTplData.nSortID = enumerator.Current.Value.m_nSortID;
				wingTplData.nWingSkillID = enumerator.Current.Value.m_nWingSkill;
				// Assigning through the indexer means a key already present is replaced rather
				// than throwing.
				m_WingTplDict[enumerator.Current.Key] = wingTplData;
			}
		}

		private void ParseWingImproveTbl()
		{
			var enumerator = tablemgr.Instance.g_oTblWingImprove.m_hTblWingImprove.GetEnumerator();
			while (enumerator.MoveNext())
			{
				List<WingImproveTemplateData> retList = new List<WingImproveTemplateData>();
				// Null row lists and null rows are skipped, so lists built here hold no nulls; a
				// list can still end up empty and is stored anyway.
				if (enumerator.Current.Value != null)
				{
					for (int i = 0; i < enumerator.Current.Value.Count; i++)
					{
						if (enumerator.Current.Value[i] != null)
						{
							WingImproveTemplateData improveTemplateData = new WingImproveTemplateData();
							improveTemplateData.nQuality = enumerator.Current.Value[i].m_nQuality;
							improveTemplateData.nLevel = enumerator.Current.Value[i].m_nLevel;
							improveTemplateData.nNeedStarLevel = enumerator.Current.Value[i].m_nNeedStar;
							improveTemplateData.consumeList = DataUtil.GetDoubleIntList(enumerator.Current.Value[i].m_strConsume);
							retList.Add(improveTemplateData);
						}
					}
				}

				m_WingImproveTplData[enumerator.Current.Key] = retList;
			}
		}

		private void ParseWingStarTbl()
		{
			var enumerator = tablemgr.Instance.g_oTblWingStar.m_hTblWingStar.GetEnumerator();
			while (enumerator.MoveNext())
			{
				List<WingStarTemlateData> retList = new List<WingStarTemlateData>();
				if (enumerator.Current.Value != null)
				{
					for (int i = 0; i < enumerator.Current.Value.Count; i++)
					{
						if (enumerator.Current.Value[i] != null)
						{
							WingStarTemlateData wingStarTemplateData = new WingStarTemlateData();
							wingStarTemplateData.nQuality = enumerator.Current.Value[i].m_nQuality;
							wingStarTemplateData.nShowStarLevel = enumerator.Current.Value[i].m_nShowStar;
							wingStarTemplateData.nStarLevel = enumerator.Current.Value[i].m_nStar;
							if (wingStarTemplateData.consumeEnergy == null)
							{
								wingStarTemplateData.consumeEnergy = new DoubleIntClass();
							}
							// m_strConsume is "key;value". For example, "3;50" sets nKey 3 and
							// nValue 50. With fewer than two non-empty pieces consumeEnergy keeps
							// its defaults, and pieces after the second are ignored.
							var consumeItemArray = enumerator.Current.Value[i].m_strConsume.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
							if (consumeItemArray.Length >= 2)
							{
								wingStarTemplateData.consumeEnergy.nKey = int.Parse(consumeItemArray[0]);
								wingStarTemplateData.consumeEnergy.nValue = int.Parse(consumeItemArray[1]);
							}
							wingStarTemplateData.nUpEnergy = enumerator.Current.Value[i].m_nUpEnergy;
							wingStarTemplateData.upProbabilityList = DataUtil.GetDoubleIntList(enumerator.Current.Value[i].m_strUpProbability);
							retList.Add(wingStarTemplateData);
						}
					}
				}

				// Each key gets a fresh list, so an earlier list under that key is dropped rather
				// than extended.
				m_WingStarTplData[enumerator.Current.Key] = retList;
			}
		}

		public void ParseWingCombTbl()
		{
			var enumerator = tablemgr.Instance.g_oTblWingComb.m_hTblWingComb.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WingHandbookTemplateData wingHandbookTData = new WingHandbookTemplateData();
				wingHandbookTData.nWingID = enumerator.Current.Value.m_nWingID;
				wingHandbookTData.nQuality = enumerator.Current.Value.m_nWingQuality;
				wingHandbookTData.strWingName = enumerator.Current.Value.m_strWingName;
				wingHandbookTData.attrList = DataUtil.GetIntDoubleList(enumerator.Current.Value.m_strAttr);
				// Entries are appended in table order without any duplicate check, so
				// GetWingHandbookTplData returns the first match.
				m_wingHandbookTplDataList.Add(wingHandbookTData);
			}
		}

		public WingTemplateData GetWingTplData(int wingId)
		{
			WingTemplateData retData = null;
			m_WingTplDict.TryGetValue(wingId, out retData);

			return retData;
		}

		/// <summary>
		/// quality selects the list, then the first element whose nLevel equals level is returned.
		/// The result is null when the quality is unknown or no level matches.
		/// </summary>
		public WingImproveTemplateData GetWingImproveTplData(int quality, int level)
		{
			WingImproveTemplateData retData = null;
			List<WingImproveTemplateData> wingTemplateDataList = null;
			m_WingImproveTplData.TryGetValue(quality, out wingTemplateDataList);
			if (wingTemplateDataList != null)
			{
				for (int i = 0; i < wingTemplateDataList.Count; i++)
				{
					if (wingTemplateDataList[i].nLevel == level)
					{
						retData = wingTemplateDataList[i];
						break;
					}
				}
			}
			return retData;
		}

		/// <summary>
		/// Returns 0 when no star template matches, which callers cannot tell apart from a template
		/// whose nUpEnergy is 0.
		/// </summary>
		public int GetStarUpEnergy(int quality, int starLevel)
		{
			WingStarTemlateData wingStarTemplateData = null;
			wingStarTemplateData = GetWingStarTplData(quality, starLevel);
			if (wingStarTemplateData != null)
			{
				return wingStarTemplateData.nUpEnergy;
			}
			return 0;
		}

		/// <summary>
		/// Same lookup as for improve templates, but matching nStarLevel; the first match wins and
		/// a miss gives null.
		/// </summary>
		public WingStarTemlateData GetWingStarTplData(int quality, int starLevel)
		{
			WingStarTemlateData retData = null;
			List<WingStarTemlateData> wingTemplateDataList = null;
			m_WingStarTplData.TryGetValue(quality, out wingTemplateDataList);
			if (wingTemplateDataList != null)
			{
				for (int i = 0; i < wingTemplateDataList.Count; i++)
				{
					if (wingTemplateDataList[i].nStarLevel == starLevel)
					{
						retData = wingTemplateDataList[i];
						break;
					}
				}
			}
			return retData;
		}

		/// <summary>
		/// Maps the internal star level to nShowStarLevel, falling back to 0 when no template
		/// matches.
		/// </summary>
		public int GetWingShowLevel(int quality, int starLevel)
		{
			WingStarTemlateData wingStarTemplateData = GetWingStarTplData(quality, starLevel);
			if (wingStarTemplateData != null)
			{
				return wingStarTemplateData.nShowStarLevel;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns the stored list itself, so any change a caller makes alters the data held here.
		/// </summary>
		public List<WingHandbookTemplateData> GetWingHandbookTplDataList()
		{
			return m_wingHandbookTplDataList;
		}

		/// <summary>
		/// Linear scan over the handbook list that returns the first entry with the given nWingID,
		/// or null if none has it.
		/// </summary>
		public WingHandbookTemplateData GetWingHandbookTplData(int wingID)
		{
			for (int i = 0; i < m_wingHandbookTplDataList.Count; ++i)
			{
				if (m_wingHandbookTplDataList[i].nWingID == wingID)
				{
					return m_wingHandbookTplDataList[i];
				}
			}
			return null;
		}
	}
}
