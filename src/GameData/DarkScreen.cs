/*
 * Describes a screen darkening or colour effect and round-trips it through a binary stream. The
 * effect is made of flags, a colour, timing values, start and end colour values, and a twinkle
 * setting. Clear supplies a ready-made default instance with every flag off.
 */
using System.IO;
namespace GameData
{
    public class DarkScreen : DataStructure
    {
        [PartialSection("Serialize")]
        public bool bAuto;
        [PartialSection("Serialize")]
        public bool bDark;
        [PartialSection("Serialize")]
        public bool bChangeColor;
        [PartialSection("Serialize")]
        public LColor useColor;
        [PartialSection("Serialize")]
        public float fStartDuration;
        [PartialSection("Serialize")]
        public float fEndDuration;
        [PartialSection("Serialize")]
        public float fWaitDuration;
        [PartialSection("Serialize")]
        public float fStartColour;
        [PartialSection("Serialize")]
        public float fEndColour;

        [PartialSection("Serialize")]
        public int nTwinkleID;
        [PartialSection("Serialize")]
        public float fBlinkInterval;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(bAuto);
            bw.Write(bDark);
            bw.Write(bChangeColor);
            DataUtil.Write(bw, useColor);
            bw.Write(fStartDuration);
            bw.Write(fEndDuration);
            bw.Write(fWaitDuration);
            bw.Write(fStartColour);
            bw.Write(fEndColour);
            bw.Write(nTwinkleID);
            bw.Write(fBlinkInterval);
        }
        /// <summary>
        /// Reads in the same order Serialize writes, with the colour going through
        /// DataUtil.ReadColor to match DataUtil.Write.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            bAuto = br.ReadBoolean();
            bDark = br.ReadBoolean();
            bChangeColor = br.ReadBoolean();
            useColor = DataUtil.ReadColor(br);
            fStartDuration = br.ReadSingle();
            fEndDuration = br.ReadSingle();
            fWaitDuration = br.ReadSingle();
            fStartColour = br.ReadSingle();
            fEndColour = br.ReadSingle();
            nTwinkleID = br.ReadInt32();
            fBlinkInterval = br.ReadSingle();
            Deserialize_End();
        }

        /// <summary>
        /// Builds a new instance on every access, so a caller may change the result without
        /// affecting later ones. All three flags are false and the colour is white. Timings are
        /// 0.8, 1.0 and 5.0, start and end colour values are 0.1 and -0.8, the twinkle ID is -1 and
        /// the blink interval is 0.
        /// </summary>
        public static DarkScreen Clear
        {
            get
            {
                DarkScreen kDarkScreen = new DarkScreen();
                kDarkScreen.bAuto = false;
                kDarkScreen.bDark = false;
                kDarkScreen.bChangeColor = false;
                kDarkScreen.useColor = UseColor.white;
                kDarkScreen.fStartDuration = 0.8f;
                kDarkScreen.fEndDuration = 1.0f;
                kDarkScreen.fWaitDuration = 5.0f;
                kDarkScreen.fStartColour = 0.1f;
                kDarkScreen.fEndColour = -0.8f;
                kDarkScreen.nTwinkleID = -1;
                kDarkScreen.fBlinkInterval = 0.0f;
                return kDarkScreen;
            }
        }
    }
}
