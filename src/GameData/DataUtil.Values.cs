/*
 * Writes and reads the vector and color values of the binary streams, and parses table cells that
 * hold pairs or integer lists; it also shortens large numbers for display and draws random
 * doubles. Each Write has a matching Read that takes the components in the same order. LSVector
 * types go through LSBinaryHelper; the L-prefixed vectors and LColor are written component by
 * component and read back with ReadSingle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameData
{
    // The rest of DataUtil: the vector and color values of the streams, and the table cells of
    // number lists and pairs.
    public static partial class DataUtil
    {
        // LSVector and LSVector2 are written as LSBinaryHelper writes them (Int32 components).
        public static void Write(BinaryWriter bw, LSVector value)
        {
            LSBinaryHelper.Write(bw, value);
        }

        public static LSVector ReadLSVector(BinaryReader br)
        {
            return LSBinaryHelper.ReadLSVector(br);
        }

        public static void Write(BinaryWriter bw, LSVector2 value)
        {
            LSBinaryHelper.WriteLSVector2(bw, value);
        }

        public static LSVector2 ReadLSVector2(BinaryReader br)
        {
            return LSBinaryHelper.ReadLSVector2(br);
        }

        public static void Write(BinaryWriter bw, LVector2 value)
        {
            // x then y, the order ReadVector2 reads them; the two must stay in step.
            bw.Write(value.x);
            bw.Write(value.y);
        }

        public static LVector2 ReadVector2(BinaryReader br)
        {
            // Declared without new, so C# requires every field to be assigned before v is
            // returned.
            LVector2 v;
            v.x = br.ReadSingle();
            v.y = br.ReadSingle();
            return v;
        }

        public static void Write(BinaryWriter bw, LVector3 value)
        {
            bw.Write(value.x);
            bw.Write(value.y);
            bw.Write(value.z);
        }

        public static LVector3 ReadVector3(BinaryReader br)
        {
            LVector3 v;
            v.x = br.ReadSingle();
            v.y = br.ReadSingle();
            v.z = br.ReadSingle();
            return v;
        }

        public static void Write(BinaryWriter bw, LVector4 value)
        {
            bw.Write(value.x);
            bw.Write(value.y);
            bw.Write(value.z);
            bw.Write(value.w);
        }

        public static LVector4 ReadVector4(BinaryReader br)
        {
            LVector4 v;
            v.x = br.ReadSingle();
            v.y = br.ReadSingle();
            v.z = br.ReadSingle();
            v.w = br.ReadSingle();
            return v;
        }

        public static void Write(BinaryWriter bw, LColor value)
        {
            // Channels go r, g, b, a, the order ReadColor expects.
            bw.Write(value.r);
            bw.Write(value.g);
            bw.Write(value.b);
            bw.Write(value.a);
        }

        public static LColor ReadColor(BinaryReader br)
        {
            LColor c;
            c.r = br.ReadSingle();
            c.g = br.ReadSingle();
            c.b = br.ReadSingle();
            c.a = br.ReadSingle();
            return c;
        }

        // Table cells of pairs: "key;value|key;value" (a ',' between key and value reads the same).
        private static readonly char[] s_itemSplit = new char[] { '|' };
        /// <summary>
        /// Either separator splits a pair, so "3;5" and "3,5" give the same key and value.
        /// </summary>
        private static readonly char[] s_pairSplit = new char[] { ';', ',' };

        private static string[] SplitItems(string str)
        {
            if (string.IsNullOrEmpty(str))
                return new string[0];
            // Quotes are stripped first, and empty items between bars are dropped: "1;2||3;4"
            // gives two items.
            return str.Replace("\"", "").Split(s_itemSplit, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// "key;value"; a cell without both gives null.
        /// </summary>
        public static DoubleIntClass GetDoubleIntValue(string str)
        {
            string[] items = SplitItems(str);
            if (items.Length == 0)
                return null;
            // Only the first item is read and extra parts are ignored: "3;5;8|7;9" gives key 3,
            // value 5, and "3" gives null. Non-numeric parts make int.Parse throw.
            string[] kv = items[0].Split(s_pairSplit);
            if (kv.Length < 2)
                return null;
            DoubleIntClass data = new DoubleIntClass();
            data.nKey = int.Parse(kv[0]);
            data.nValue = int.Parse(kv[1]);
            return data;
        }

        public static List<DoubleIntClass> GetDoubleIntList(string str)
        {
            List<DoubleIntClass> list = new List<DoubleIntClass>();
            foreach (string item in SplitItems(str))
            {
                // The item has no '|' left, so only it is parsed; items without a pair are
                // skipped: "3;5|7|8;9" gives two entries.
                DoubleIntClass data = GetDoubleIntValue(item);
                if (data != null)
                    list.Add(data);
            }
            return list;
        }

        public static List<IntDoubleClass> GetIntDoubleList(string str)
        {
            List<IntDoubleClass> list = new List<IntDoubleClass>();
            foreach (string item in SplitItems(str))
            {
                string[] kv = item.Split(s_pairSplit);
                if (kv.Length < 2)
                    continue;
                IntDoubleClass data = new IntDoubleClass();
                data.nKey = int.Parse(kv[0]);
                // Parsed with the invariant culture, so "2.5" means two and a half on any locale.
                data.nValue = double.Parse(kv[1], CultureInfo.InvariantCulture);
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// "1|2|3" (or "1;2;3", "1,2,3").
        /// </summary>
        public static List<int> GetIntList(string str)
        {
            List<int> list = new List<int>();
            if (string.IsNullOrEmpty(str))
                return list;
            // All three separators split at once: "1;2,3|4" gives 1, 2, 3, 4, so a pair cell comes
            // out flattened.
            foreach (string item in str.Replace("\"", "").Split(new char[] { '|', ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(int.Parse(item));
            return list;
        }

        /// <summary>
        /// Large numbers shortened for display: 12345 gives "1.2万", 123456789 "1.2亿", 9999 "9999".
        /// </summary>
        public static string NumberParseToString(long num)
        {
            // Integer division truncates before the divide by 10.0: 123456789 gives 12, then 1.2
            // and "1.2亿"; 199999999 gives "1.9亿"; 100000000 gives "1亿", since "0.#" drops ".0".
            if (num >= 100000000L || num <= -100000000L)
                return ((num / 10000000L) / 10.0).ToString("0.#", CultureInfo.InvariantCulture) + "亿";
            // 12345 / 1000 is 12, giving "1.2万"; -12345 gives "-1.2万"; 99999999 gives "9999.9万".
            if (num >= 10000L || num <= -10000L)
                return ((num / 1000L) / 10.0).ToString("0.#", CultureInfo.InvariantCulture) + "万";
            return num.ToString();
        }

        /// <summary>
        /// One generator for the whole process, so repeated calls draw from a single sequence.
        /// </summary>
        private static readonly System.Random s_random = new System.Random();

        /// <summary>
        /// A value in [min, max).
        /// </summary>
        public static double Random(double min, double max)
        {
            // NextDouble is in [0, 1): Random(2, 5) with 0.5 gives 3.5, and equal bounds always
            // give min.
            return min + s_random.NextDouble() * (max - min);
        }
    }
}
