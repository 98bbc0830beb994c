/*
 * Builds and parses text packets made of a JSON header and a JSON or raw body. A packet is an
 * 8-digit zero-padded hex header length, an 8-digit hex body length, the header text, the body
 * text and, when md5 is set, 32 uppercase hex MD5 characters of header plus body. The Base64
 * variants wrap that whole packet as UTF-8 Base64. Writers go through GetJson, GetJsonByPack and
 * GetBase64. Readers reverse this with GetStringByBase64, GetPackByJson or GetPackHead, Str16ToInt
 * and GetData. Both sides must agree on the md5 flag, because the length fields never count the
 * hash.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Game.Pack
{
    /// <summary>
    /// 进入房间的DeskPack
    /// </summary>
    public class InDeskPack
    {
        /// <summary>
        /// GetJson leaves zero values out of the JSON, so a packed desk with roomid 0 has no roomid
        /// key; reading it back still yields 0.
        /// </summary>
        public int roomid = 0;
        public int tingid = 0;
        public int deskid = 0;

        public InDeskPack()
        {
        }

        public InDeskPack(int roomid, int tingid, int deskid)
        {
            this.roomid = roomid;
            this.tingid = tingid;
            this.deskid = deskid;
        }

        /// <summary>
        /// Each field goes on its own line as name:value, followed by Environment.NewLine; for
        /// (1,2,3) this gives roomid:1, tingid:2 and deskid:3, with a newline after the last one as
        /// well.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb = new StringBuilder();
            _sb.Append("roomid:");
            _sb.Append(roomid);
            _sb.Append(Environment.NewLine);
            _sb.Append("tingid:");
            _sb.Append(tingid);
            _sb.Append(Environment.NewLine);
            _sb.Append("deskid:");
            _sb.Append(deskid);
            _sb.Append(Environment.NewLine);

            return _sb.ToString();
        }
    }

    /// <summary>
    /// 进入游戏的信息
    /// </summary>
    public class InGameInfo
    {
        public int gameid = 0;
        public int moduleId = 0;
        public string mdTag;
        public InGameInfo()
        {
        }

        public InGameInfo(int gameid, int moduleId, string mdTag)
        {
            this.gameid = gameid;
            this.moduleId = moduleId;
            this.mdTag = mdTag;
        }

        /// <summary>
        /// Uses the same layout as InDeskPack.ToString; a null mdTag appends nothing, which leaves
        /// just mdTag: and the newline.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb = new StringBuilder();
            _sb.Append("gameid:");
            _sb.Append(gameid);
            _sb.Append(Environment.NewLine);
            _sb.Append("moduleid:");
            _sb.Append(moduleId);
            _sb.Append(Environment.NewLine);
            _sb.Append("mdTag:");
            _sb.Append(mdTag);
            _sb.Append(Environment.NewLine);
            return _sb.ToString();
        }
    }


    /// <summary>
    /// All three fields start at their defaults, and GetJson drops clubid 0 and a null wayid or
    /// deviceinfo from the output.
    /// </summary>
    public class JoinWayPack
    {
        /// <summary>
        /// 俱乐部id
        /// </summary>
        public int clubid = 0;
        /// <summary>
        /// 方式id,默认房主userid
        /// </summary>
        public string wayid = null;
        /// <summary>
        /// 玩家的手机信息
        /// </summary>
        public Game.Data.DeviceInfo deviceinfo = null;
        public JoinWayPack()
        {

        }
    }

    /// <summary>
    /// JSON封包类
    /// </summary>
    public static class JsonPack
    {
        /// <summary>
        /// MD5加密字符串
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ENCRYMD5(string text)
        {
            // Hashing the UTF-8 bytes means the same text gives the same digest whatever the
            // platform's default encoding is.
            var data = Encoding.UTF8.GetBytes(text);
            var md5 = new MD5CryptoServiceProvider(); //实例化加密类的实例  
            //开始加密  
            var result = md5.ComputeHash(data);
            // BitConverter produces uppercase byte pairs joined by dashes; removing the dashes
            // leaves exactly 32 uppercase hex characters, the fixed length that the packers and
            // CheckMD5 depend on.
            var str = BitConverter.ToString(result);
            return str.Replace("-", "");
        }
        /// <summary>
        /// 获取json字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetJson(object data)
        {
            JsonSerializerSettings jsetttings = new JsonSerializerSettings();
            // Members equal to their type default (0, false, null) are omitted, which shortens
            // packets; a receiver gets those defaults back when a key is missing.
            jsetttings.DefaultValueHandling=DefaultValueHandling.Ignore;

            return JsonConvert.SerializeObject(data,jsetttings);
        }
        /// <summary>
        /// 获取json数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static T GetData<T>(string jsonData)
        {
            // Any deserialization failure, such as malformed JSON, yields default(T) instead of
            // throwing, so callers cannot tell a bad payload from a literal null.
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonData);
            }
            catch (Exception)
            {
                return default(T);
            }

        }
        /// <summary>
        /// 通过数据对象获取json封包
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="head"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetJsonByPack<T>(T head,object data,bool md5=false) where T:PackHead
        {
            string head_json=string.Empty;
            string data_json=string.Empty;
            // A null head or data adds an empty string and a zero length field, so packing null
            // with null gives sixteen zeros.
            if (head != null)
                head_json = GetJson(head);
            if (data != null)
                data_json = GetJson(data);
            string pack = head_json + data_json;
            int head_len = head_json.Length;
            int data_len = data_json.Length;
            if (md5) {//加密
                // The hash covers header plus body and is appended after the body, so readers find
                // it as the last 32 characters.
                pack += ENCRYMD5(pack);
                data_len += 32;
            }
            // Lengths are UTF-16 character counts, which matches how the readers use Substring.
            // Example: head {"a":1} (7 chars) and body {} (2 chars) give
            // 0000000700000002{"a":1}{}.
            return IntToStr16(head_json.Length) + IntToStr16(data_json.Length) + pack;
        }

        /// <summary>
        /// 通过数据对象获取json封包
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="head"></param>
        /// <param name="messagedata"></param>
        /// <returns></returns>
        public static string GetJsonByPack_head<T>(T head, string messagedata, bool md5 = false) where T : PackHead
        {
            string head_json = string.Empty;
            // The message is inserted verbatim rather than serialized, so it must already be in
            // the form the reader expects; a null message becomes an empty body.
            string data_json = messagedata;
            if (head != null)
                head_json = GetJson(head);
            if (messagedata == null)
                data_json = string.Empty;
            string pack = head_json + data_json;
            int head_len = head_json.Length;
            int data_len = data_json.Length;
            if (md5)
            {//加密
                pack += ENCRYMD5(pack);
                data_len += 32;
            }
            return IntToStr16(head_json.Length) + IntToStr16(data_json.Length) + pack;
        }


        /// <summary>
        /// 通过数据对象获取json封包,并转换成base64格式
        /// </summary>
        /// <param name="head"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetJsonByPackBase64<T>(T head, object data, bool md5 = false) where T : PackHead
        {
            // Base64 lets the packet travel as ASCII; GetStringByBase64 reverses it before
            // parsing.
            string pack = GetJsonByPack<T>(head, data, md5);
            return GetBase64(pack);
        }

        /// <summary>
        /// 通过数据对象获取json封包,并转换成base64格式
        /// </summary>
        /// <param name="head"></param>
        /// <param name="messagedata"></param>
        /// <returns></returns>
        public static string GetJsonByPackBase64_head<T>(T head, string messagedata, bool md5 = false) where T : PackHead
        {
            string pack = GetJsonByPack_head<T>(head, messagedata, md5);
            return GetBase64(pack);
        }

        /// <summary>
        /// 获取Base64字符串
        /// </summary>
        /// <param name="jsonpack"></param>
        /// <returns></returns>
        public static string GetBase64(string jsonpack)
        {
            Byte[] bytes = Encoding.UTF8.GetBytes(jsonpack);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 通过base64字符串获取utf8字符串
        /// </summary>
        /// <param name="jsonpack64"></param>
        /// <returns></returns>
        public static string GetStringByBase64(string jsonpack64)
        {
            // Convert.FromBase64String throws FormatException on invalid Base64, and the parsing
            // methods that call this let that exception propagate.
            byte[] bytes = Convert.FromBase64String(jsonpack64);
            return Encoding.UTF8.GetString(bytes); //这样就可以得到Base64解码之后的字符串了
        }

        /// <summary>
        /// 检测MD5是否合法
        /// </summary>
        /// <param name="jsondata"></param>
        /// <returns></returns>
        private static bool CheckMD5(string jsondata) {
            if (jsondata == null)
                return false;
            // 48 is the 16 length-prefix characters plus the 32-character hash, the shortest
            // packet that can carry a hash.
            if (jsondata.Length <48)
                return false;
            int len = jsondata.Length;
            int md5start = len - 32;//md5起始位置
            string md5 = jsondata.Substring(md5start);
            string jsonpacktmp = jsondata.Substring(0, len-32);//去掉32的加密
            // Dropping the two length fields means the hash is recomputed over exactly header plus
            // body, as the packers hashed it; 0000000700000002{"a":1}{} followed by its hash
            // leaves {"a":1}{}.
            jsonpacktmp = jsonpacktmp.Substring(16);
            // String equality is case-sensitive, so a lowercase hex hash would not match.
            return md5 == ENCRYMD5(jsonpacktmp);
        }

        /// <summary>
        /// 通过json字符串获取包头与数据对象
        /// </summary>
        /// <param name="jsonstring"></param>
        /// <param name="head"></param>
        /// <param name="data"></param>
        public static bool GetPackByJson<T,K>(string jsonstring,out K head,out T data,bool md5=false) where K:PackHead
        {
            int _startIndex = 0;
            int _len = 8;
            // The first 16 characters must be the two hex lengths; a shorter string makes
            // Substring throw, and non-hex text makes Str16ToInt throw.
            string headLenStr = jsonstring.Substring(_startIndex, _len);
            _startIndex += _len;
            string datalenstr = jsonstring.Substring(_startIndex, _len);
            _startIndex += _len;

            _len = Str16ToInt(headLenStr);
            // Header and body are parsed before the hash check, so both out values are filled even
            // when the method returns false.
            head = GetData<K>(jsonstring.Substring(_startIndex, _len));
            _startIndex += _len;
            _len = Str16ToInt(datalenstr);
            data = GetData<T>(jsonstring.Substring(_startIndex, _len));
            _startIndex += _len;
            if (md5)
            {
                return CheckMD5(jsonstring);
            }

            // Without md5, success only means the lengths fit the string; a body that failed to
            // deserialize still returns true with data set to default, and any characters after
            // the body are ignored.
            return true;
        }

        /// <summary>
        /// 通过base64字符串获取包头与数据对象
        /// </summary>
        /// <param name="jsonstring"></param>
        /// <param name="head"></param>
        /// <param name="data"></param>
        public static bool GetPackByJsonBase64<T, K>(string jsonstring, out K head, out T data, bool md5 = false) where K : PackHead
        {
            // Expects Base64 of the UTF-8 packet text, as produced by GetJsonByPackBase64.
            jsonstring = GetStringByBase64(jsonstring);
            return GetPackByJson<T,K>(jsonstring, out head, out data, md5);
        }

        /// <summary>
        /// 通过json字符串获取数据对象
        /// </summary>
        /// <param name="jsonstring"></param>
        public static T GetPackData<T>(string jsonstring)
        {
            return GetData<T>(jsonstring);
        }

        /// <summary>
        /// 16进制字符串转int
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static int Str16ToInt(string strs) {
            // Hex parsing ignores case, so 0000001a gives 26; values above 7fffffff come back as
            // negative two's-complement ints, so ffffffff gives -1.
            return Convert.ToInt32(strs, 16);
        }

        /// <summary>
        /// Int转16进制字符串,并在前面补零
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string IntToStr16(int num) {
            // Produces lowercase hex without a sign; a negative number comes out as eight
            // two's-complement digits, so it gets no padding.
            string _ret = Convert.ToString(num, 16);
            string _addZero = "";
            // Left-pads to exactly 8 digits, since an int never needs more; 26 becomes 0000001a.
            for (int i = _ret.Length; i < 8; i++) {
                _addZero += "0";
            }
            return _addZero + _ret;
        }

        /// <summary>
        /// 截取json字符串的包头
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonpack"></param>
        /// <param name="head"></param>
        /// <returns>返回消息体</returns>
        public static string GetPackBase64Head<T>(string jsonpack,out T head,bool md5=false) where T: PackHead
        {
            jsonpack = GetStringByBase64(jsonpack);
            return GetPackHead<T>(jsonpack,out head,md5);
        }

        /// <summary>
        /// 获取包头,从完整包里面解析消息
        /// </summary>
        /// <param name="jsonpack"></param>
        /// <param name="head"></param>
        /// <returns></returns>
        public static string GetPackHead<T>(string jsonpack,out T head,bool md5=false) where T: PackHead
        {
            // Only the header is deserialized here, and the body is returned as raw text, so the
            // caller can pick the body type after reading the header.
            int _startIndex = 0;
            int _len = 8;
            string headLenStr = jsonpack.Substring(_startIndex, _len);
            _startIndex += _len;
            string datalenstr = jsonpack.Substring(_startIndex, _len);
            _startIndex += _len;

            _len = Str16ToInt(headLenStr);
            head = GetData<T>(jsonpack.Substring(_startIndex, _len));
            _startIndex += _len;
            _len = Str16ToInt(datalenstr);
            if (md5)
            {
                // On a hash mismatch the method returns null, but head has already been assigned
                // above.
                if (!CheckMD5(jsonpack))
                    return null;
            }
            // The returned body leaves out any trailing hash, because the body length field never
            // counts it.
            return jsonpack.Substring(_startIndex, _len);
        }
    }
}
