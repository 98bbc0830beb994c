using System;
using System.Globalization;

namespace GameData
{
    /// <summary>
    /// A table built once from the tables and XML files: Initialize makes its containers,
    /// LoadGameData fills them, Serialize writes them to the DataLayer's stream and Deserialize reads
    /// them back from it (ending with Deserialize_End). SerializeSingle writes the table's own
    /// per-item binaries under a folder.
    /// </summary>
    public class StaticData : DataBase
    {
        public virtual void LoadGameData()
        {
        }

        public virtual void Serialize()
        {
        }

        public virtual void Deserialize()
        {
        }

        /// <summary>
        /// Called last in Deserialize, to rebuild what the stream does not hold.
        /// </summary>
        public virtual void Deserialize_End()
        {
        }

        public virtual void SerializeSingle(string bineryDir)
        {
        }

        public virtual void Finalized()
        {
        }

        protected bool IntToBool(string strOne)
        {
            return ScenarioLanguage.IntToBool(strOne);
        }

        protected LVector3 ParseVec(string strVec, char splitMark)
        {
            return LSDefineBridge.ParseVec(strVec, splitMark);
        }

        /// <summary>
        /// "x,y,z,w"; fewer than four parts gives zero.
        /// </summary>
        protected LVector4 ParseVec4(string strVec, char splitMark)
        {
            LVector4 ret = new LVector4();
            if (string.IsNullOrEmpty(strVec))
                return ret;
            string[] tmp = strVec.Replace("\"", "").Split(splitMark);
            if (tmp.Length < 4)
                return ret;
            ret.x = float.Parse(tmp[0], CultureInfo.InvariantCulture);
            ret.y = float.Parse(tmp[1], CultureInfo.InvariantCulture);
            ret.z = float.Parse(tmp[2], CultureInfo.InvariantCulture);
            ret.w = float.Parse(tmp[3], CultureInfo.InvariantCulture);
            return ret;
        }

        /// <summary>
        /// "r,g,b" or "r,g,b,a" in 0..255 to a color in 0..1; alpha defaults to 255. An empty or short
        /// value gives white.
        /// </summary>
        protected LColor ParseColor255(string strColor)
        {
            if (string.IsNullOrEmpty(strColor))
                return LColor.white;
            string[] tmp = strColor.Replace("\"", "").Split(',');
            if (tmp.Length < 3)
                return LColor.white;
            float a = tmp.Length > 3 ? float.Parse(tmp[3], CultureInfo.InvariantCulture) : 255f;
            return new LColor(float.Parse(tmp[0], CultureInfo.InvariantCulture) / 255f, float.Parse(tmp[1], CultureInfo.InvariantCulture) / 255f,
                float.Parse(tmp[2], CultureInfo.InvariantCulture) / 255f, a / 255f);
        }
    }
}
