/*
 * Loads copy-stage tip templates from the CopyTips table into a dictionary keyed by stage ID and
 * answers lookups by stage. LoadGameData fills the dictionary from the table manager. Serialize
 * and Deserialize instead save and restore it through the shared DataLayer stream. Either path
 * leaves the dictionary ready for GetCopyTipsByStageId.
 */
using System.Collections.Generic;
using System.IO;
using Tableload;
namespace GameData
{
    public class CopyTipsData : StaticData
    {
        [PartialSection("Serialize")]
        public Dictionary<int, CopyTipsTemplate> m_copyTipsDic = null;
        public CopyTipsData()
        {
            m_copyTipsDic = new Dictionary<int, CopyTipsTemplate>();
        }

        public override bool Initialize()
        {
            base.Initialize();

            return true;
        }

        /// <summary>
        /// Returns null when no template exists for the stage ID.
        /// </summary>
        public CopyTipsTemplate GetCopyTipsByStageId(int _stageId)
        {
            CopyTipsTemplate retTemplate = null;
            m_copyTipsDic.TryGetValue(_stageId,out retTemplate);

            return retTemplate;
        }

        public override void LoadGameData()
        {
            ParseCopyTipsData();
        }

        /// <summary>
        /// Each table row is copied field by field into a new template keyed by its stage ID rather
        /// than the table's own key. Two rows with the same stage ID make Add throw, and rows are
        /// added to whatever the dictionary already holds.
        /// </summary>
        private void ParseCopyTipsData()
        {
            Dictionary<int, StrucCTblCopyTips> hCopyTipsTbl = tablemgr.Instance.g_oTblCopyTips.m_hTblCopyTips;
            Dictionary<int, StrucCTblCopyTips>.Enumerator it = hCopyTipsTbl.GetEnumerator();
            while (it.MoveNext())
            {
                CopyTipsTemplate tempSen = new CopyTipsTemplate();
                tempSen.nStageId = it.Current.Value.m_nStageId;
                tempSen.sPromptName = it.Current.Value.m_strPromptName;
                tempSen.nPromptType = it.Current.Value.m_nPromptType;
                tempSen.nPromptTargetID = it.Current.Value.m_nPromptTargetID;
                tempSen.sPromptDesc = it.Current.Value.m_strPromptDesc;
                tempSen.sAtlasName = it.Current.Value.m_strAtlasName;
                tempSen.sIcon = it.Current.Value.m_strIcon;
                tempSen.sDialogTitle = it.Current.Value.m_strDialogTitle;
                tempSen.sDialogDesc = it.Current.Value.m_strDialogDesc;
                tempSen.sLockedReason = it.Current.Value.m_strLockedReason;
                m_copyTipsDic.Add(tempSen.nStageId, tempSen);
            }
        }

        /// <summary>
        /// Returns without writing when DataLayer has no writer. Layout is the entry count or -1
        /// for null, then per entry the stage ID, a presence bool and the template's own data.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;

            if (m_copyTipsDic != null)
            {
                bw.Write(m_copyTipsDic.Count);
                foreach (var iter in m_copyTipsDic)
                {
                    bw.Write(iter.Key);
                    if (iter.Value != null)
                    {
                        bw.Write(true);
                        iter.Value.Serialize(bw);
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
        /// A -1 count keeps the dictionary from the constructor. Otherwise a new one sized to the
        /// count replaces it, and null entries are kept as null values.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            int length = br.ReadInt32();
            if (length != -1)
            {
                m_copyTipsDic = new Dictionary<int, CopyTipsTemplate>(length);
                for (int i = 0; i < length; i++)
                {
                    int key = br.ReadInt32();
                    CopyTipsTemplate item = null;
                    if (br.ReadBoolean())
                    {
                        item = new CopyTipsTemplate();
                        item.Deserialize(br);
                    }
                    m_copyTipsDic.Add(key, item);
                }
            }
            Deserialize_End();
        }


    }
}
