/*
 * Holds one attribute entry as an ID, a value and a ratio. It is built either from explicit
 * arguments or by parsing a semicolon-separated table string, and GetAttrCube copies the three
 * fields into an AttrCube.
 */
namespace GameData
{
    public struct AttrStruct
    {
        public  AttrID attrID;
        public int value;
        public int ratio;

        public AttrStruct(AttrID attrID,int value,int ratio = 1)
        {
            this.attrID = attrID;
            this.value = value;
            this.ratio = ratio;
        }
        /// <summary>
        /// 类型，值 enum；value （
        /// </summary>
        /// <param name="str"></param>
        public AttrStruct(string str)
        {
            // Ratio starts at 0 here, while the other constructor defaults it to 1. With fewer
            // than two fields the ID, value and ratio all stay 0. For example, "5;200" gives ID 5,
            // value 200 and ratio 0, and "5;200;3" also sets ratio 3. A non-numeric field makes
            // int.Parse throw.
            ratio = 0;
            string[] splits = str.Split(';');
            AttrID attrID = (AttrID)0;
            int attrValue = 0;
            if (splits.Length >= 2)
            {
                attrID = (AttrID)int.Parse(splits[0]);
                attrValue = int.Parse(splits[1]);
                if (splits.Length >= 3)
                {
                    ratio = int.Parse(splits[2]);
                }
            }
            this.attrID = attrID;
            this.value = attrValue;
        }

        public AttrCube GetAttrCube()
        {
            AttrCube cube = new AttrCube();
            cube.nAttrID = this.attrID;
            cube.nAttrValue = this.value;
            cube.nRatio = ratio;
            return cube;
        }
    }
}
