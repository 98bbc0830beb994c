/*
 * Defines plain data classes that are carried in game network packets: shop commodities and their
 * packs, shipping addresses, exchange records, friend-room dissolve votes and round records,
 * players at a table, last-round and fight-record requests, exchange verification data, and tip
 * messages. Most classes only hold public fields. Some override ToString to build a one-line
 * labelled summary for display or logging. TipInfo turns a numeric code into text through the
 * static tipInfos table, so that table's order defines what each code means.
 */
namespace Game.Pack
{
    using Game.Data;
    using System.Collections.Generic;

 
    //商品信息
    public class commodity
    {
        public int id;                         //商品所属玩家
        public int sty;                        //商品类型
        public int money;                      //商品单价
        public string name;                    //商品名称
        public int worth;                      //商品价值
        public string node;                    //商品描述
        public int state;                      //商品状态
        public int imgCount;                   //商品图片个数
        public int kuCun;                      //商品库存
        /// <summary>
        /// Parallel to keyValue: key[i] is the name of the attribute whose value is keyValue[i].
        /// </summary>
        public string[] key;                   //属性名
        public string[] keyValue;              //属性值

        /// <summary>
        /// Builds the summary by string concatenation, with comma-separated label:value pairs
        /// followed by one pair per attribute.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "玩家id:" + id;
            str += ",商品类型:" + sty;
            str += ",商品单价:" + money;
            str += ",商品名称:" + name;
            str += ",商品价值:" + worth;
            str += ",商品描述:" + node;
            str += ",商品状态:" + state;
            str += ",商品图片数量:" + imgCount;
            str += ",商品库存:" + kuCun;

            // A null key array skips the attributes. Otherwise keyValue must be at least as long
            // as key, or indexing it throws. Example: key {"颜色"} and keyValue {"红"} append
            // ",颜色:红".
            if (key != null)
            {
                int s = key.Length;
                for (int i = 0; i < s; i++)
                    str += "," + key[i] + ":" + keyValue[i];
            }

            return str;
        }
    }

    //收货信息
    public class PlayerInfo
    {
        public int userid;                      //玩家id
        public ShippingAddress info;            //兑换商品信息

        /// <summary>
        /// Reads info's fields directly, so info must be non-null. Unlike commodity, the labelled
        /// values are joined with no separator.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "玩家id:" + userid;
            str += "用户电话:" + info.phone;
            str += "用户名字:" + info.name;
            str += "用户邮编:" + info.postalcode;
            str += "用户地址:" + info.Address;
            return str;
        }
    }

    //收货地址
    public class ShippingAddress
    {
        public string phone;		            //手机号
        public string name;		                //名字
        public string postalcode;    	        //邮编
        public string Address;                  //地址
    }

    //兑换记录信息
    public class convertRecord
    {
        public int userid;                      //玩家ID
        public int mallCount;                   //玩家总兑换次数
        public string shipTime;                 //兑换时间
        public ShippingAddress address;         //收货信息
        public int count;                       //购买数量
        public int commnid;                     //商品编号
        public string commname;                 //商品名称
        public int sty;                         //商品类型
        public int worth;                       //商品价值
        public int moeny;                       //商品单价
        public string code;                     //商品描述
        public int state;                       //订单状态
        public string kuaididang;               //快递单号

        /// <summary>
        /// Dereferences address for four fields, so a record with a null address throws here.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "玩家userid:" + userid;
            str += "玩家兑换次数:" + mallCount;
            str += "兑换时间:" + shipTime;
            str += "玩家电话:" + address.phone;
            str += "玩家名字:" + address.name;
            str += "玩家邮编:" + address.postalcode;
            str += "玩家地址:" + address.Address;
            str += "购买数量:" + count;
            str += "商品id:" + commnid;
            str += "商品名称:" + commname;
            str += "商品类型:" + sty;
            str += "商品价值:" + worth;
            str += "商品单价:" + moeny;
            str += "商品描述:" + code;
            str += "商品状态:" + state;
            str += "快递单号:" + kuaididang;

            return str;
        }
    }

    //商城商品包
    public class commoditysPack{
        public commodity[] commoditys;          //所有的商品
    }

    //兑换记录包
    public class mallrecords
    {
        public convertRecord[] records;         //所有的兑换记录
    }

    //朋友房中的解散信息
    public class DisInfo
    {
        public int style;                       //消息类型
        public int userid;                      //玩家编号
        public string nickname;                 //玩家昵称
        public int count;                       //投票数
        public bool isDising;                   //是否正在解散牌局
    }

    //记录牌局信息
    public class BurInfo
    {
        public int style;                       //消息类型
        /// <summary>
        /// Starts as an empty list, so records can be added without a null check.
        /// </summary>
        public List<DeskInfo.Bureau> burs = new List<DeskInfo.Bureau>();         //牌局信息
    }

    //同一桌上的玩家返回
    public class FriendPlayersInfo
    {
        public int style;
        public int userid;
        public string nickname;
        public DeskInfo.PlayerData[] players;               //玩家数据
        public int[] seat;                                  //座位位置
        public int[] plsDis;                                //解散次数0:来过 1：没来过

        /// <summary>
        /// Linear scan that skips null seats and returns the first player with the matching userid.
        /// It returns null when players is null or no player matches.
        /// </summary>
        public DeskInfo.PlayerData GetPlayer(int userid)
        {
            if (players == null) return null;

            int len = players.Length;
            for (int i = 0; i < len; i++)
            {
                if (players[i] != null && players[i].userid == userid)
                    return players[i];
            }

            return null;
        }
    }

    //发送上局数据
    public class FriendLastInfo
    {
        public int index;                        //查看谁的微语
        public int gameid;                      //查看战绩的id
        public DeskInfo dskinfo;                //查看战绩的数据（只有来战绩时才用）
    }

    //战绩数据
    public class FightRecordData
    {
        public string weiyima;
        public int index;
        public FightData data;                      //战绩信息
    }

    //兑换信息包
    public class DuiHuangPack
    {
        public int yanzheng;            //验证码（通过短信，手机号，返回的消息）
        public string strCode;          //验证码（获取验证码时，从服务器返回）
        public DuiHuangPack() { }
        /// <summary>
        /// Sets both verification values in one step. The parameterless constructor leaves them at
        /// 0 and null.
        /// </summary>
        public DuiHuangPack(int yanzheng, string strCode)
        {
            this.yanzheng = yanzheng;
            this.strCode = strCode;
        }
    }

    //提示信息
    public class TipInfo
    {
        public int style;                       //0:单纯的提示信息 1:显示对话框，2，飘窗提示
        public int infoCode;                    //错误码

        public TipInfo() { }
        public TipInfo(int style, int errCode)
        {
            this.style = style;
            infoCode = errCode;
        }

        /// <summary>
        /// Uses infoCode as an index into tipInfos. Zero, negative or too large codes all give
        /// "null msg", so the empty entry at index 0 is never returned. Example: infoCode 4 returns
        /// the fifth entry, the wrong-room-number message.
        /// </summary>
        public override string ToString()
        {
            string msg = null;
            if (infoCode <= 0 || infoCode >= tipInfos.Length)
            {
                msg = "null msg";
            }
            else
            {
                msg = tipInfos[infoCode];
            }

            return msg;
        }

        /// <summary>
        /// Position is the error code. Inserting or removing an entry shifts the meaning of every
        /// later code, so new messages belong at the end.
        /// </summary>
        public static string[] tipInfos = new string[ ]{
		    "",
            "服务器维护中，请稍后再试!",
            "请求超时！请稍后再试!",
            "服务器爆满！请稍后再试!",
            "房间号错误,无此房间!",
            "进入失败!密码错误!",
            "房间已开战,进入失败!",
            "房间已满员,进入失败!",
            "检测到相同ip账号,进入失败!",
            "未获取到您的ip,进入失败!",
            "进入失败,必须微信登录或者微信绑定才能进入此房间!",
            "进入失败,必须是微信绑定的账号才能进入此房间!",
            "房卡不足，创建失败!",
            "数据错误,请重新登录!",
            "登录过期,请重新登录!",
            "用户名或密码为空!",
            "用户名或密码错误!",
            "对方不在线!",
            "您在朋友房中，不能重复创建!",
            "您已经在朋友房中了!",
            "朋友房规则错误!",
            "房卡不足创建失败!",
            "俱乐部名称必须是3-8个字符串组成!",
            "俱乐部名称非法!",
            "创建失败!请稍后再试!",
            "创建的俱乐部已达上限!",
            "俱乐部公告过长!",
            "俱乐部公告包含特殊字符!",
            "俱乐部名称已被使用!",
            "数据错误!",
            "您不在此俱乐部中!",
            "您的权限不足!",
            "修改失败,公告过长或有特殊字符！",
            "房卡不足，充值失败!",
            "充值失败！",
            "您被禁止进入!",
            "房卡不足加入失败！",
            "发生未知错误!",
            "俱乐部房间，无法手动加入!",
            "您在游戏中，无法进入仓库!",
            "仓库密码错误!",
            "您在游戏中无法进行存取金币操作",
            "金币操作数额过大。",
            "您的金币不足，取出失败!",
            "您的游戏币超过限额，无法取出!",
            "您的游戏币不足，存入失败!",
            "您的金币不足，赠送失败!",
            "操作失败,请稍后重新发起!",
            "赠送的金币必须大于1！",
            "金币不足，购买失败!",
            "操作失败,请稍后再试!",
            "卖出失败!",
            "不能卖出身上的物品!",
            "保存失败!",
            "玩法已被修改或者删除！",
            "防作弊检查,加入房间失败!",
            "创建失败,未检测到ip地址!",
            "暂时微信用户才可创建房间,绑定后再试!",
            "防作弊房间需开启定位才可创建!",
            "未获取到设备信息,请稍后再试!",
	    };
    }
}
