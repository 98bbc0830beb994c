/*
 * Holds one row of place-entity data as plain public fields and moves it to and from a binary
 * stream. Deserialize and Serialize walk the fields in the same fixed order, writing integers as
 * 4-byte values through BinaryReader and BinaryWriter and strings through GameData.DataUtil, so
 * bytes written by one can be read back by the other.
 */
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Marked serializable so serializers that require the attribute can handle it; the field order
    /// below matches the binary layout.
    /// </summary>
    [System.Serializable]
    public class StrucCTblPlaceEntity
    {
        public int m_nStageID;
        
        public int m_nPart;
        
        public int m_nBatch;
        
        public int m_nType;
        
        public int m_nPID;
        
        public int m_nTemplateID;
        
        public int m_nColorSeq;
        
        public int m_nSurviveGroupId;
        
        public string m_strDescription;
        
        public int m_nCamp;
        
        public int m_nMINDiff;
        
        public int m_nMAXDiff;
        
        public int m_nLastBatch;
        
        public int m_nCondType;
        
        public string m_strCondParam;
        
        public int m_nActType;
        
        public string m_strActParam;
        
        public string m_strStartPos;
        
        public string m_strEndPos;
        
        public string m_strDelayTime;
        
        public int m_nDirection;
        
        public int m_nRequired;
        
        public int m_nRequiredDead;
        
        public int m_nAwarkType;
        
        public string m_strAwarkTypeParam;
        
        public string m_strFirstDropPrize;
        
        public string m_strDropPrize;
        
        public string m_strLocationDrop;
        
        public string m_strMutiDynamicDropPrize;
        
        public string m_strMutiPlayerDropPercent;
        
        public string m_strKeepWhilePartNum;
        
        public int m_nDeadType;
        
        public string m_strDeadTypeParam;
        
        public string m_strPushMoveLimit;
        
        public string m_strEvent;
        
        /// <summary>
        /// Every string starts as "" rather than null, so an entity that is never deserialized
        /// still has a value in each field for Serialize to write.
        /// </summary>
        public StrucCTblPlaceEntity()
        {
            this.m_nStageID = 0;
            this.m_nPart = 0;
            this.m_nBatch = 0;
            this.m_nType = 0;
            this.m_nPID = 0;
            this.m_nTemplateID = 0;
            this.m_nColorSeq = 0;
            this.m_nSurviveGroupId = 0;
            this.m_strDescription = "";
            this.m_nCamp = 0;
            this.m_nMINDiff = 0;
            this.m_nMAXDiff = 0;
            this.m_nLastBatch = 0;
            this.m_nCondType = 0;
            this.m_strCondParam = "";
            this.m_nActType = 0;
            this.m_strActParam = "";
            this.m_strStartPos = "";
            this.m_strEndPos = "";
            this.m_strDelayTime = "";
            this.m_nDirection = 0;
            this.m_nRequired = 0;
            this.m_nRequiredDead = 0;
            this.m_nAwarkType = 0;
            this.m_strAwarkTypeParam = "";
            this.m_strFirstDropPrize = "";
            this.m_strDropPrize = "";
            this.m_strLocationDrop = "";
            this.m_strMutiDynamicDropPrize = "";
            this.m_strMutiPlayerDropPercent = "";
            this.m_strKeepWhilePartNum = "";
            this.m_nDeadType = 0;
            this.m_strDeadTypeParam = "";
            this.m_strPushMoveLimit = "";
            this.m_strEvent = "";

        }

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them; reordering, adding or
        /// removing a read misaligns every field that follows, because the stream carries no field
        /// names or tags.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nStageID = br.ReadInt32();
            this.m_nPart = br.ReadInt32();
            this.m_nBatch = br.ReadInt32();
            this.m_nType = br.ReadInt32();
            this.m_nPID = br.ReadInt32();
            this.m_nTemplateID = br.ReadInt32();
            this.m_nColorSeq = br.ReadInt32();
            this.m_nSurviveGroupId = br.ReadInt32();
            // Strings use GameData.DataUtil.ReadString, whose encoding must match
            // GameData.DataUtil.Write on the writing side.
            this.m_strDescription = GameData.DataUtil.ReadString(br);
            this.m_nCamp = br.ReadInt32();
            this.m_nMINDiff = br.ReadInt32();
            this.m_nMAXDiff = br.ReadInt32();
            this.m_nLastBatch = br.ReadInt32();
            this.m_nCondType = br.ReadInt32();
            this.m_strCondParam = GameData.DataUtil.ReadString(br);
            this.m_nActType = br.ReadInt32();
            this.m_strActParam = GameData.DataUtil.ReadString(br);
            this.m_strStartPos = GameData.DataUtil.ReadString(br);
            this.m_strEndPos = GameData.DataUtil.ReadString(br);
            this.m_strDelayTime = GameData.DataUtil.ReadString(br);
            this.m_nDirection = br.ReadInt32();
            this.m_nRequired = br.ReadInt32();
            this.m_nRequiredDead = br.ReadInt32();
            this.m_nAwarkType = br.ReadInt32();
            this.m_strAwarkTypeParam = GameData.DataUtil.ReadString(br);
            this.m_strFirstDropPrize = GameData.DataUtil.ReadString(br);
            this.m_strDropPrize = GameData.DataUtil.ReadString(br);
            this.m_strLocationDrop = GameData.DataUtil.ReadString(br);
            this.m_strMutiDynamicDropPrize = GameData.DataUtil.ReadString(br);
            this.m_strMutiPlayerDropPercent = GameData.DataUtil.ReadString(br);
            this.m_strKeepWhilePartNum = GameData.DataUtil.ReadString(br);
            // The reads after the string block switch back to ints here, matching the Write(int)
            // at the same point in Serialize.
            this.m_nDeadType = br.ReadInt32();
            this.m_strDeadTypeParam = GameData.DataUtil.ReadString(br);
            this.m_strPushMoveLimit = GameData.DataUtil.ReadString(br);
            this.m_strEvent = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Mirrors Deserialize field for field; any change to one method must be made in the same
        /// place in the other.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nStageID);
            bw.Write(this.m_nPart);
            bw.Write(this.m_nBatch);
            bw.Write(this.m_nType);
            bw.Write(this.m_nPID);
            bw.Write(this.m_nTemplateID);
            bw.Write(this.m_nColorSeq);
            bw.Write(this.m_nSurviveGroupId);
            // Strings go through GameData.DataUtil.Write rather than BinaryWriter.Write(string),
            // so they are read back with DataUtil.ReadString and not BinaryReader.ReadString.
            GameData.DataUtil.Write(bw, this.m_strDescription);
            bw.Write(this.m_nCamp);
            bw.Write(this.m_nMINDiff);
            bw.Write(this.m_nMAXDiff);
            bw.Write(this.m_nLastBatch);
            bw.Write(this.m_nCondType);
            GameData.DataUtil.Write(bw, this.m_strCondParam);
            bw.Write(this.m_nActType);
            GameData.DataUtil.Write(bw, this.m_strActParam);
            GameData.DataUtil.Write(bw, this.m_strStartPos);
            GameData.DataUtil.Write(bw, this.m_strEndPos);
            GameData.DataUtil.Write(bw, this.m_strDelayTime);
            bw.Write(this.m_nDirection);
            bw.Write(this.m_nRequired);
            bw.Write(this.m_nRequiredDead);
            bw.Write(this.m_nAwarkType);
            GameData.DataUtil.Write(bw, this.m_strAwarkTypeParam);
            GameData.DataUtil.Write(bw, this.m_strFirstDropPrize);
            GameData.DataUtil.Write(bw, this.m_strDropPrize);
            GameData.DataUtil.Write(bw, this.m_strLocationDrop);
            GameData.DataUtil.Write(bw, this.m_strMutiDynamicDropPrize);
            GameData.DataUtil.Write(bw, this.m_strMutiPlayerDropPercent);
            GameData.DataUtil.Write(bw, this.m_strKeepWhilePartNum);
            bw.Write(this.m_nDeadType);
            GameData.DataUtil.Write(bw, this.m_strDeadTypeParam);
            GameData.DataUtil.Write(bw, this.m_strPushMoveLimit);
            // The last field; the stream holds no end marker, so the caller must know where each
            // entity stops.
            GameData.DataUtil.Write(bw, this.m_strEvent);
        }
    }
}
