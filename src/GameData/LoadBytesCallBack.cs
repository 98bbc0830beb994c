namespace GameData
{
    /// <summary>
    /// 视频数据加载完成回调
    /// </summary>
    /// <param name="bytes"></param>
    public delegate void LoadBytesCallBack(byte[] bytes);
}
