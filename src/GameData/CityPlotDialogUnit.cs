/*
 * Holds one step of a plot dialog: its id and type, wait time, actor, text and media references,
 * camera follow setting, background, playback flags, and a list of choices that each pair a text
 * with an int. Serialize and Deserialize use one field order that differs from the declaration
 * order. The two methods, not the declarations, define the layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CityPlotDialogUnit : DataStructure
	{
        [PartialSection("Serialize")]
        public int nUnitID;
        [PartialSection("Serialize")]
        public DialogUnitType type;
        [PartialSection("Serialize")]
        public int waitNextTime;
        [PartialSection("Serialize")]
        public int actorType;
        [PartialSection("Serialize")]
        public int actorId;
        [PartialSection("Serialize")]
        public string strName = "";
        [PartialSection("Serialize")]
        public string strIcon = "";
        [PartialSection("Serialize")]
        public string strLabel = "";
        [PartialSection("Serialize")]
        public string strMusic = "";
        [PartialSection("Serialize")]
        public string strVoiceId = "";
        [PartialSection("Serialize")]
        public int camFollow;
        

        /// <summary>
        /// Choices are text-to-int pairs kept in order, and the same text may appear more than
        /// once, unlike in a dictionary.
        /// </summary>
        [PartialSection("Serialize")]
        public List<KeyValuePair<string, int>> choiceList = new List<KeyValuePair<string, int>>();

        // 设置背景
        [PartialSection("Serialize")]
        public string strDialogBg;

        // 对话结束后，是否继续播放BGM
        [PartialSection("Serialize")]
        public bool bReturnBgm;

        // 播放动画时，是否可以跳过
        [PartialSection("Serialize")]
        public bool bCanSkip;

        [PartialSection("Serialize")]
        public bool bIsSimple;
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nUnitID);
                    bw.Write((int)type);
        bw.Write(waitNextTime);
        bw.Write(actorType);
        bw.Write(actorId);
        // camFollow is written right after actorId, ahead of the strings, even though it is
        // declared after strVoiceId; Deserialize reads it at the same position.
        bw.Write(camFollow);
        DataUtil.Write(bw, strName);
        DataUtil.Write(bw, strIcon);
        DataUtil.Write(bw, strLabel);
        DataUtil.Write(bw, strMusic);
        DataUtil.Write(bw, strVoiceId);
            DataUtil.Write(bw, strDialogBg);
        
        bw.Write(bReturnBgm);
        bw.Write(bCanSkip);
        bw.Write(bIsSimple);
            // Choices layout: the count, or -1 for null, then for each pair its text via DataUtil
            // and its int value. No presence flag is written, because KeyValuePair is a struct and
            // an element cannot be null.
            if (choiceList != null)
        {
        bw.Write(choiceList.Count);
        for (int i = 0; i < choiceList.Count; i++)
        {
        {
        DataUtil.Write(bw, choiceList[i].Key);
        bw.Write(choiceList[i].Value);
        }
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
                nUnitID = br.ReadInt32();
                type = (DialogUnitType)br.ReadInt32();
                waitNextTime = br.ReadInt32();
                actorType = br.ReadInt32();
                actorId = br.ReadInt32();
                camFollow = br.ReadInt32();
                strName = DataUtil.ReadString(br);
                strIcon = DataUtil.ReadString(br);
                strLabel = DataUtil.ReadString(br);
                strMusic = DataUtil.ReadString(br);
                strVoiceId = DataUtil.ReadString(br);
                strDialogBg = DataUtil.ReadString(br);
                bReturnBgm = br.ReadBoolean();
                bCanSkip = br.ReadBoolean();
                bIsSimple = br.ReadBoolean();
            // A count of -1 leaves choiceList as it was, which on a new instance is the empty
            // initializer list. Otherwise a new list is built with the pairs in stored order.
            var choiceListLength = br.ReadInt32();
            if (choiceListLength != -1)
                {
                    choiceList = new List<KeyValuePair<string, int>>();
            for (int i = 0; i < choiceListLength; i++)
		    {
            KeyValuePair<string, int> temp;
            String choiceText = DataUtil.ReadString(br);
            Int32 choiceValue = br.ReadInt32();
            temp = new KeyValuePair<string, int>(choiceText,choiceValue);
            choiceList.Add(temp);
		    }
            }

            Deserialize_End();
        }
    }
}
