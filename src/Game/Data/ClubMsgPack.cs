using System;
using System.Collections.Generic;

namespace Game.Data
{
    /// <summary>
    /// 俱乐部的消息
    /// </summary>
    public class clubmsg
    {

        /// <summary>
        /// 消息id
        /// </summary>
        public long id;
        /// <summary>
        /// 俱乐部id
        /// </summary>
        public int clubid;
        /// <summary>
        /// 发送消息的ID
        /// </summary>
        public int sendid;

        /// <summary>
        /// 消息类型
        /// </summary>
        public int type;

        /// <summary>
        /// 存储时间
        /// </summary>
        public DateTime msgtime;
        /// <summary>
        /// 内容
        /// </summary>
        public string content;

    }
    /// <summary>
    /// 俱乐部的信息包
    /// </summary>
    public class ClubMsgInfo
    {
        /// <summary>
        /// 请求的俱乐部ID
        /// </summary>
        public int clubid;
        /// <summary>
        /// 消息的最大编号
        /// </summary>
        public long maxid;
        /// <summary>
        /// 消息的最小编号
        /// </summary>
        public long minid;

        /// <summary>
        /// 当前包体消息的最小编号
        /// </summary>
        public long msgsMinId;

        /// <summary>
        /// 当前包体消息的最大编号
        /// </summary>
        public long msgsMaxId;
        /// <summary>
        /// 俱乐部消息列表
        /// </summary>
        public List<clubmsg> msgs;
    }

    /// <summary>
    /// 俱乐部的消息包
    /// </summary>
    public class ClubMsgPack
    {
        /// <summary>
        /// 请求的俱乐部
        /// </summary>
        public int clubid;
        /// <summary>
        /// 服务器上存储的最大消息的ID
        /// </summary>
        public long maxid;
        /// <summary>
        /// 服务器上存储的最小消息的ID
        /// </summary>
        public long minid;
    }
    /// <summary>
    /// 写一条俱乐部的消息
    /// </summary>
    public class WriteMsg
    {
        /// <summary>
        /// 请求的俱乐部
        /// </summary>
        public int clubid;
        /// <summary>
        /// 发送消息的USERID
        /// </summary>
        public int userid;

        /// <summary>
        /// 消息的类型
        /// </summary>
        public int type;
        /// <summary>
        /// 消息的内容
        /// </summary>
        public string body;
    }

    /// <summary>
    /// 俱乐部玩家信息
    /// </summary>
    public class ClubPlayerInfo
    {
        /// <summary>
        /// 玩家编号
        /// </summary>
        public int userid;
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname;
        /// <summary>
        /// 性别
        /// </summary>
        public int sex;
        /// <summary>
        /// 头像
        /// </summary>
        public string touxiang;
    }
}
