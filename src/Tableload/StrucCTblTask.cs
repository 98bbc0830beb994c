/*
 * Defines one task table row as public fields, with integers defaulting to 0 and strings to empty.
 * Deserialize and Serialize read and write the fields in one fixed order, integers through
 * BinaryReader and BinaryWriter and strings through GameData.DataUtil, so the two must change
 * together. getIntValue and getStringValue look fields up by column name, which is the field name
 * without its m_n or m_str prefix.
 */
using System;

namespace Tableload
{
    /// <summary>
    /// 表格结构定义类
    /// </summary>
    [System.Serializable]
    public class StrucCTblTask
    {
        /// <summary>
        /// Fields named m_n... are integers and fields named m_str... are strings. The getters
        /// below find them by the part of the name after that prefix.
        /// </summary>
        public int m_nTaskID;
        public string m_strDesc;
        public string m_strTaskName;
        public string m_strTaskDescription;
        public string m_strTaskDetail;
        public int m_nTaskType;
        public int m_nLevelLimit;
        public string m_strPreTask;
        public int m_nNextTask;
        public string m_strStartCondition;
        public string m_strFinishCondition;
        public int m_nStartDialog;
        public int m_nFinishDialog;
        public int m_nFinishEvent;
        public string m_strAwardID;
        public string m_strFinishType;
        public string m_strPlaceHolder;
        public string m_strTaskJump;

        /// <summary>
        /// Every string starts empty rather than null and every integer at 0, so an unread record
        /// reads as blank in every field.
        /// </summary>
        public StrucCTblTask()
        {
        m_nTaskID= 0;
        m_strDesc= "";
        m_strTaskName= "";
        m_strTaskDescription= "";
        m_strTaskDetail= "";
        m_nTaskType= 0;
        m_nLevelLimit= 0;
        m_strPreTask= "";
        m_nNextTask= 0;
        m_strStartCondition= "";
        m_strFinishCondition= "";
        m_nStartDialog= 0;
        m_nFinishDialog= 0;
        m_nFinishEvent= 0;
        m_strAwardID= "";
        m_strFinishType= "";
        m_strPlaceHolder= "";
        m_strTaskJump= "";
        }

        /// <summary>
        /// Reads the fields in the exact order Serialize writes them. The reader must be at the
        /// start of a record, and a stream that ends early makes ReadInt32 throw.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
        m_nTaskID = br.ReadInt32();
        m_strDesc = GameData.DataUtil.ReadString(br);
        m_strTaskName = GameData.DataUtil.ReadString(br);
        m_strTaskDescription = GameData.DataUtil.ReadString(br);
        m_strTaskDetail = GameData.DataUtil.ReadString(br);
        m_nTaskType = br.ReadInt32();
        m_nLevelLimit = br.ReadInt32();
        m_strPreTask = GameData.DataUtil.ReadString(br);
        m_nNextTask = br.ReadInt32();
        m_strStartCondition = GameData.DataUtil.ReadString(br);
        m_strFinishCondition = GameData.DataUtil.ReadString(br);
        m_nStartDialog = br.ReadInt32();
        m_nFinishDialog = br.ReadInt32();
        m_nFinishEvent = br.ReadInt32();
        m_strAwardID = GameData.DataUtil.ReadString(br);
        m_strFinishType = GameData.DataUtil.ReadString(br);
        m_strPlaceHolder = GameData.DataUtil.ReadString(br);
        m_strTaskJump = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes TaskID first and then the remaining fields in declaration order, matching
        /// Deserialize.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
        bw.Write(m_nTaskID);
        GameData.DataUtil.Write(bw, m_strDesc);
        GameData.DataUtil.Write(bw, m_strTaskName);
        GameData.DataUtil.Write(bw, m_strTaskDescription);
        GameData.DataUtil.Write(bw, m_strTaskDetail);
        bw.Write(m_nTaskType);
        bw.Write(m_nLevelLimit);
        GameData.DataUtil.Write(bw, m_strPreTask);
        bw.Write(m_nNextTask);
        GameData.DataUtil.Write(bw, m_strStartCondition);
        GameData.DataUtil.Write(bw, m_strFinishCondition);
        bw.Write(m_nStartDialog);
        bw.Write(m_nFinishDialog);
        bw.Write(m_nFinishEvent);
        GameData.DataUtil.Write(bw, m_strAwardID);
        GameData.DataUtil.Write(bw, m_strFinishType);
        GameData.DataUtil.Write(bw, m_strPlaceHolder);
        GameData.DataUtil.Write(bw, m_strTaskJump);
        }

        /// <summary>
        /// Maps a column name to its integer field; for example, "LevelLimit" returns
        /// m_nLevelLimit. Matching is case-sensitive. An unknown name, or a string column such as
        /// "TaskName", returns 0, which cannot be told apart from a stored 0.
        /// </summary>
        public int getIntValue(string paramKey)
        {
            int nResult = 0;
            switch(paramKey)
            {
            case "TaskID":
            nResult = m_nTaskID;
            break;
            case "TaskType":
            nResult = m_nTaskType;
            break;
            case "LevelLimit":
            nResult = m_nLevelLimit;
            break;
            case "NextTask":
            nResult = m_nNextTask;
            break;
            case "StartDialog":
            nResult = m_nStartDialog;
            break;
            case "FinishDialog":
            nResult = m_nFinishDialog;
            break;
            case "FinishEvent":
            nResult = m_nFinishEvent;
            break;
            }
            return nResult;
        }

        /// <summary>
        /// Does the same lookup for string columns. An unknown name, or an integer column such as
        /// "TaskID", returns "", the same as an empty cell. A field that was set to null is
        /// returned as null.
        /// </summary>
        public string getStringValue(string paramKey)
        {
            string strResult = "";
            switch(paramKey)
            {
            case "Desc":
            strResult = m_strDesc;
            break;
            case "TaskName":
            strResult = m_strTaskName;
            break;
            case "TaskDescription":
            strResult = m_strTaskDescription;
            break;
            case "TaskDetail":
            strResult = m_strTaskDetail;
            break;
            case "PreTask":
            strResult = m_strPreTask;
            break;
            case "StartCondition":
            strResult = m_strStartCondition;
            break;
            case "FinishCondition":
            strResult = m_strFinishCondition;
            break;
            case "AwardID":
            strResult = m_strAwardID;
            break;
            case "FinishType":
            strResult = m_strFinishType;
            break;
            case "PlaceHolder":
            strResult = m_strPlaceHolder;
            break;
            case "TaskJump":
            strResult = m_strTaskJump;
            break;
            }
            return strResult;
        }

    }


}
