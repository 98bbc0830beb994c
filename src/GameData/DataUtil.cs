using System.IO;

namespace GameData
{
    // Reads and writes the values of the binary data streams (table rows, StaticData caches).
    // A string is written as BinaryWriter.Write(string) writes it, so either side may use either call.
    public static partial class DataUtil
    {
        public static void Write(BinaryWriter bw, string value)
        {
            bw.Write(value ?? string.Empty);
        }

        public static string ReadString(BinaryReader br)
        {
            return br.ReadString();
        }
    }
}
