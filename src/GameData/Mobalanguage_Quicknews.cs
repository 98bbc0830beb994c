/*
 * Holds one block of quick-message settings (timing and count limits, a mute duration and prompt,
 * and the message list), and writes it to or reads it from a binary stream. Deserialize must read
 * the fields in exactly the order Serialize writes them, after the base class's own fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class Mobalanguage_Quicknews : DataStructure
    {
        //最大投票时间
        [PartialSection("Serialize")]
        public float lastTime;

        //发言间隔时间
        [PartialSection("Serialize")]
        public float limitedTime;

        //发言间限制次数
        [PartialSection("Serialize")]
        public int limitedCount;

        //禁言时间
        [PartialSection("Serialize")]
        public float shutupTime;
        //禁言提示
        [PartialSection("Serialize")]
        public string shutupTips;
        //发言内容
        [PartialSection("Serialize")]
        public List<string> lstNews;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(lastTime);
            bw.Write(limitedTime);
            bw.Write(limitedCount);
            bw.Write(shutupTime);
            DataUtil.Write(bw, shutupTips);
            // A count of -1 marks a null list, so an empty list (count 0) and a missing one stay
            // distinct after a round trip. For example, two messages write 2 and then the two
            // strings.
            if (lstNews != null)
            {
                bw.Write(lstNews.Count);
                for (int i = 0; i < lstNews.Count; i++)
                {
                    DataUtil.Write(bw, lstNews[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            lastTime = br.ReadSingle();
            limitedTime = br.ReadSingle();
            limitedCount = br.ReadInt32();
            shutupTime = br.ReadSingle();
            shutupTips = DataUtil.ReadString(br);
            int lstNewsCount = br.ReadInt32();
            // On -1, lstNews is left as it was, which is null on a freshly built instance.
            if (lstNewsCount == -1) { }
            else
            {
                lstNews = new List<string>();
                for (int i = 0; i < lstNewsCount; ++i)
                {
                    string news = DataUtil.ReadString(br);
                    lstNews.Add(news);
                }
            }
            Deserialize_End();
        }
    }
}
