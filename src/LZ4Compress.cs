/*
 * Wraps LZ4Codec: Compress encodes a whole array, and Decompress decodes into a buffer the caller
 * supplies and returns how many bytes it wrote.
 */
using LZ4;

public class LZ4Compress
{
    public static byte[] Compress(byte[] inputBytes)
    {
        return LZ4Codec.Encode(inputBytes, 0, inputBytes.Length);
    }

    public static int Decompress(byte[] inputBytes, byte[] compressBuffer)
    {
        int decompressLength = 0;
        if (inputBytes.Length != 0)
        {
            decompressLength = LZ4Codec.Decode(inputBytes, 0, inputBytes.Length, compressBuffer, 0, compressBuffer.Length, false);
            // Empty input returns 0 without decoding; a non-positive result is logged and still
            // returned, so callers must check it.
            if(!(decompressLength > 0))
            {
                LSLog.LogError("LZ4Codec.Decode() failed");
            }
        }

        return decompressLength;
    }
}
