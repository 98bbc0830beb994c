/*
 * Plain serializable data shapes for server replies about video records, upload permission and
 * platform posting. Each reply class wraps one result object whose error_code starts at 0, and the
 * record replies nest their records one level deeper inside record_info. The classes hold no
 * logic, so the field names and types must match whatever fills them.
 */
using System;
using LitJson;
using protocol;

namespace GameData
{
#region US_GetMyVideoRecord
    [Serializable]
    public class RevokePost
    {
        /// <summary>
        /// Stays null until a reply fills it, so readers must check it before reading error_code.
        /// </summary>
        public ReokePostResult result = null;
    }

    [Serializable]
    public class ReokePostResult
    {
        public int error_code = 0;
    }

    [Serializable]
    public class UploadFilePost
    {
        public UploadFilePostResult result = null;
    }
    
    [Serializable]
    public class UploadFilePostResult
    {
        public int error_code = 0;
        /// <summary>
        /// Null by default, so an error reply that carries no records leaves this unset.
        /// </summary>
        public UploadFile_RecordInfo record_info = null;
    }
    
    [Serializable]
    public class UploadFile_RecordInfo
    {
        /// <summary>
        /// An int paired with the record list and copied through unchanged; nothing here gives it a
        /// meaning or a range.
        /// </summary>
        public int cd = 0;
        /// <summary>
        /// Has no initializer, so it is null, not an empty array, until filled.
        /// </summary>
        public UploadFile_Records[] records;
    }
    
    [Serializable]
    public class UploadFile_Records
    {
        public int index;
        public string send_time;
        public string title;
        public string content;
        public string url;
    }



    [Serializable]
    public class GetMyVideoRecordPost
    {
        public GetMyVideoRecordPostResult result = null;
    }

    [Serializable]
    public class GetMyVideoRecordPostResult
    {
        public int error_code = 0;
        /// <summary>
        /// Same layout as the upload reply: a nested info object that stays null until filled.
        /// </summary>
        public MyVideoRecordInfo record_info = null;
    }
    
    [Serializable]
    public class MyVideoRecordInfo
    {
        public int cd = 0;
        public MyVideoRecords[] records;
    }
    
    [Serializable]
    public class MyVideoRecords
    {
        public int index;
        public string send_time;
        public string title;
        public string content;
        public string url;
    }
#endregion

#region US_GetAllVideoRecord
    [Serializable]
    public class GetAllVideoRecordPost
    {
        public GetAllVideoRecordPostResult result = null;
    }

    [Serializable]
    public class GetAllVideoRecordPostResult
    {
        public int error_code = 0;
        public AllVideoRecordInfo record_info = null;
    }
    
    [Serializable]
    public class AllVideoRecordInfo
    {
        /// <summary>
        /// This reply carries no cd field, unlike the two per-user record shapes above.
        /// </summary>
        public AllVideoRecords[] records;
    }
    
    [Serializable]
    public class AllVideoRecords
    {
        public string id;
        /// <summary>
        /// A string here, while the per-user records hold their index as an int.
        /// </summary>
        public string record_index;
        public string title;
        public string content;
        public string send_time;
        public string url;
    }
#endregion

#region US_CanUpload

    [Serializable]
    public class CanUploadPost
    {
        public CanUploadPostResult result = null;
    }

    [Serializable]
    public class CanUploadPostResult
    {
        public int error_code = 0;
        /// <summary>
        /// An int rather than a bool, with 0 as the default before any reply arrives.
        /// </summary>
        public int can_upload = 0;
    }
#endregion

#region US_UploadPlatformPost
    
    [Serializable]
    public class UploadPlatformPost
    {
        public UploadPlatformPostResult result = null;
    }

    [Serializable]
    public class UploadPlatformPostResult
    {
        public int error_code = 0;
        /// <summary>
        /// Null when the reply gives no message, so check it before display.
        /// </summary>
        public string error_message = null;
    }

    #endregion
}
