/*
 * Plain holder for one dialog line's display fields, with no serialization or behaviour of its
 * own.
 */
namespace GameData
{
    public class SUIDialog
    {
        public int type = 0;
        public bool bLeft = false;
        public string strHeadAtlas;
        public string strHead;
        public string strFeatureSpeaker;
        public string strSpeakerName;
        public string strDialog;
    }
}
