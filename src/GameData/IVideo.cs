using System;

namespace GameData
{
    /// <summary>
    /// Replay contract; the implementer decides where the data lives and how playback, upload,
    /// revoke, delete and cache clearing are carried out.
    /// </summary>
    public interface IVideo
    {
        long Id { get; }
        int Index { get; set; }
        string VersionId { get; }
        string Path { get; }
        string Name { get; }
        /// <summary>
        /// 视频状态[0:未上传,1:已上传,2:已过期]
        /// </summary>
        int Status { get; }//[0:未上传,1:已上传,2:已过期]
        long Ticks { get; }
        bool IsUpload { get; set; }
        /// <summary>
        /// The trailing comment gives one day as the expiry span.
        /// </summary>
        bool IsExpired { get; }//是否过期   一天

        //子类继承
        /// <summary>
        /// 回放 传入数据
        /// </summary>
        /// <param name="bytes"></param>
        void PlayBack(byte[] bytes);
        /// <summary>
        /// 回放 直接从本地获取数据
        /// </summary>
        void PlayBack();
        /// <summary>
        /// 请求视频数据
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <param name="loadBytesCallback"></param>
        void LoadBytes(string fileUrl, LoadBytesCallBack loadBytesCallback);
        /// <summary>
        /// 删除视频
        /// </summary>
        void Delete();
        /// <summary>
        /// 上传视频
        /// </summary>
        void Upload();
        /// <summary>
        /// 撤销
        /// </summary>
        void Revoke();
        /// <summary>
        /// 清理缓存目录
        /// </summary>
        void ClearVideoCache();
    }
}
