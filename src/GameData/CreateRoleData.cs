/*
 * Builds the list of roles offered at character creation from the create-role table, sorted by
 * sortID, and mirrors it to and from a binary stream. Initialize must run before LoadGameData,
 * which only appends to the list. Each entry is written behind a presence flag, so a null entry
 * reads back as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    public class CreateRoleData : StaticData
    {
        [PartialSection("Serialize")]
        protected List<CreateRoleUnitInfo> listData = null;

        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
            {
                // Without a writer the method returns before writing anything.
                return;
            }

            if (listData != null)
            {
                bw.Write(listData.Count);
                for (int i = 0; i < listData.Count; i++)
                {
                    if (listData[i] != null)
                    {
                        bw.Write(true);
                        listData[i].Serialize(bw);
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

        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();

            int size = br.ReadInt32();
            if (size != -1)
            {
                listData = new List<CreateRoleUnitInfo>();
                for (int i = 0; i < size; i++)
                {
                    CreateRoleUnitInfo item = null;
                    // A false flag adds null, which keeps the entry count and positions as they
                    // were written.
                    if (br.ReadBoolean())
                    {
                        item = new CreateRoleUnitInfo();
                        item.Deserialize(br);
                    }

                    listData.Add(item);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            listData = new List<CreateRoleUnitInfo>();
            return base.Initialize();
        }

        public override void LoadGameData()
        {
            ParseTblData();
        }

        void ParseTblData()
        {
            var tblDic = tablemgr.Instance.g_oTblCreateRole.m_hTblCreateRole;
            // Entries are appended without clearing the list, so a second load without Initialize
            // repeats every role.
            foreach (var item in tblDic)
            {
                var createRoleCfg = item.Value;
                CreateRoleUnitInfo roleinfo = new CreateRoleUnitInfo();
                roleinfo.tempId = createRoleCfg.m_nBuddyTemplateID;
                roleinfo.name = createRoleCfg.m_strName;
                roleinfo.desc = createRoleCfg.m_strDesc;
                roleinfo.sortID = createRoleCfg.m_nSort;
                roleinfo.icon = createRoleCfg.m_strIcon;
                listData.Add(roleinfo);
            }
            // Sorts ascending by sortID, so sortIDs 3, 1, 2 end as 1, 2, 3; roles with equal
            // sortID have no fixed order.
            listData.Sort(SortIndex);
        }

        int SortIndex(CreateRoleUnitInfo a, CreateRoleUnitInfo b)
        {
            // Returns 1 or -1, never 0, placing a after b when its sortID is equal or larger.
            return a.sortID >= b.sortID ? 1 : -1;
        }

        public List<CreateRoleUnitInfo> GetCreateRoleList()
        {
            // Returns the stored list itself, so changes made by a caller show up here.
            return listData;
        }
    }
}
