/*
 * Keeps copy limit templates grouped by nCopyId in two dictionaries, one read for the normal level
 * and one for the hard level. The Add methods append templates to per-copy lists. Serialize and
 * Deserialize move both dictionaries through the DataLayer stream in a fixed order.
 * GetCopyTipsByCopyId chooses a dictionary by level. GetCopyLevelLimit and GetCopyGradeLimit scan
 * the normal-level list for a limit parameter.
 */
using System.Collections.Generic;

namespace GameData
{
 public class CopyLimitData : StaticData
    {
        /// <summary>
        /// Both dictionaries are created inline, so the Add methods and lookups work before any
        /// deserialization.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, List<CopylimitTemplate>> m_copylimitDic = new Dictionary<int, List<CopylimitTemplate>>();
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, List<CopylimitTemplate>> m_diffCopylimitDic = new Dictionary<int, List<CopylimitTemplate>>();
        /// <summary>
        /// Writes each dictionary as a count, or -1 when it is null, and then for each key an int
        /// key and a list count, or -1 for a null list. After that comes a presence flag and
        /// payload per template. For example, {4: [t, null]} is written as 1, 4, 2, true, &lt;t
        /// bytes&gt;, false.
        /// </summary>
        public override void Serialize()
		{
			System.IO.BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
			if( writer == null)
				return;
			if (m_copylimitDic != null)
			{
				writer.Write( m_copylimitDic.Count);
				foreach( System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<CopylimitTemplate>> kv in m_copylimitDic)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( kv.Value.Count);
						for (int i = 0; i < kv.Value.Count; i++)
						{
							if( kv.Value[i] != null)
							{
								writer.Write( true);
								kv.Value[i].Serialize(writer);
							}
							else
							{
								writer.Write( false);
							}
						}
					}
					else
					{
						writer.Write(-1);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
			if (m_diffCopylimitDic != null)
			{
				writer.Write( m_diffCopylimitDic.Count);
				foreach( System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<CopylimitTemplate>> kv in m_diffCopylimitDic)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( kv.Value.Count);
						for (int i = 0; i < kv.Value.Count; i++)
						{
							if( kv.Value[i] != null)
							{
								writer.Write( true);
								kv.Value[i].Serialize(writer);
							}
							else
							{
								writer.Write( false);
							}
						}
					}
					else
					{
						writer.Write(-1);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
		}
		public override void Deserialize()
		{
			System.IO.BinaryReader reader = DataLayer.Instance.GetStreamReader();
			int count = reader.ReadInt32();
			// A count of -1 keeps the inline-created dictionary rather than leaving the field
			// null. Otherwise the field is replaced, and a duplicate key throws.
			if (count != -1)
			{
				m_copylimitDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CopylimitTemplate>>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					System.Collections.Generic.List<CopylimitTemplate> value = null;
					int _count = reader.ReadInt32();
					if (_count != -1)
					{
						value = new System.Collections.Generic.List<CopylimitTemplate>();
						for ( int j = 0; j < _count; j++)
						{
							CopylimitTemplate item = null;
							if( reader.ReadBoolean())
							{
								item = new CopylimitTemplate();
								item.Deserialize(reader);
							}
							value.Add(item);
						}
					}
					m_copylimitDic.Add(key, value);
				}
			}
			
			count = reader.ReadInt32();
			if (count != -1)
			{
				m_diffCopylimitDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<CopylimitTemplate>>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					System.Collections.Generic.List<CopylimitTemplate> value = null;
					int _count = reader.ReadInt32();
					if (_count != -1)
					{
						value = new System.Collections.Generic.List<CopylimitTemplate>();
						for ( int j = 0; j < _count; j++)
						{
							CopylimitTemplate item = null;
							if( reader.ReadBoolean())
							{
								item = new CopylimitTemplate();
								item.Deserialize(reader);
							}
							value.Add(item);
						}
					}
					m_diffCopylimitDic.Add(key, value);
				}
			}
			Deserialize_End();
		}
        public override bool Initialize()
        {
            // Does not clear either dictionary; any templates already present remain.
            base.Initialize();
            return true;
        }

        public void AddCopyLimitTemp(CopylimitTemplate _copylimit)
        {
            // The list for a copy id is created on its first template. Later templates, including
            // identical ones, are appended.
            if (!m_copylimitDic.ContainsKey(_copylimit.nCopyId))
                m_copylimitDic[_copylimit.nCopyId] = new List<CopylimitTemplate>();
            m_copylimitDic[_copylimit.nCopyId].Add(_copylimit);
        }
        public void AddDiffCopyLimitTemp(CopylimitTemplate _copylimit)
        {
            if (!m_diffCopylimitDic.ContainsKey(_copylimit.nCopyId))
                m_diffCopylimitDic[_copylimit.nCopyId] = new List<CopylimitTemplate>();
            m_diffCopylimitDic[_copylimit.nCopyId].Add(_copylimit);
        }

        /// <summary>
        /// 根据副本ID获取限制等级ID
        /// </summary>
        /// <param name="copyid"></param>
        /// <returns></returns>
        public int GetCopyLevelLimit(int copyid)
        {
            // Reads only the normal-level list. It returns nlimitParam from the first template
            // whose nCopyId matches, whatever its nlimitType, and 0 when there is no list or no
            // match.
            List<CopylimitTemplate> copyLimitTemplates = this.GetCopyTipsByCopyId(copyid);
            if (copyLimitTemplates == null || copyLimitTemplates.Count == 0)
                return 0;
            for (int i = 0; i < copyLimitTemplates.Count; ++i)
            {
                if (copyLimitTemplates[i].nCopyId == copyid)
                    return copyLimitTemplates[i].nlimitParam;
            }
            return 0;
        }
        public int GetCopyGradeLimit(int copyid)
        {
            List<CopylimitTemplate> copyLimitTemplates = this.GetCopyTipsByCopyId(copyid);
            if (copyLimitTemplates == null || copyLimitTemplates.Count == 0)
                return 0;
            for (int i = 0; i < copyLimitTemplates.Count; ++i)
            {
                // Differs from GetCopyLevelLimit only by also requiring nlimitType 1, so a copy
                // whose templates all have another type gives 0.
                if (copyLimitTemplates[i].nlimitType == 1 && copyLimitTemplates[i].nCopyId == copyid)
                    return copyLimitTemplates[i].nlimitParam;
            }
            return 0;
        }
        /// <summary>
        /// 根据副本ID获取限制或奖励模板
        /// </summary>
        /// <param name="_copyId">副本ID</param>
        /// <param name="level"></param>
        /// <returns></returns>
        public List<CopylimitTemplate> GetCopyTipsByCopyId(int _copyId,NewCopyLevel level = NewCopyLevel.NormalLevel)
        {
            // NormalLevel reads m_copylimitDic, HardLevel reads m_diffCopylimitDic, and any other
            // level returns null. A missing id also gives null, because TryGetValue leaves the out
            // value null.
            switch (level)
            {
                case NewCopyLevel.NormalLevel:
                    List<CopylimitTemplate> copyids = null;
                    m_copylimitDic.TryGetValue(_copyId, out copyids);
                    return copyids;
                case NewCopyLevel.HardLevel:
                    List<CopylimitTemplate> copyids2 = null;
                    // Runs on every hard-level query, before the hard-level dictionary is read.
                    DataLayer.Instance.copyLevelData.InitCopyLimit();
                    m_diffCopylimitDic.TryGetValue(_copyId, out copyids2);
                    return copyids2;
            }
            return null;
        }
        /// <summary>
        /// 根据副本ID获取模板
        /// </summary>
        /// <param name="copyid">副本ID</param>
        /// <returns></returns>
        public List<CopylimitTemplate> GetLimitTemplate(int copyid)
        {
            // Matches the NormalLevel branch of GetCopyTipsByCopyId: the normal-level list, or
            // null.
            if (m_copylimitDic.ContainsKey(copyid))
                return m_copylimitDic[copyid];
            else
                return null;
        }
    }   // end of class CopyLimitData
}
