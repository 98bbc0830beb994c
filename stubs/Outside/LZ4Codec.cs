// Stands in for lz4net's LZ4.LZ4Codec (not served by NuGet): the two calls LZ4Compress makes,
// handed on to K4os.Compression.LZ4. Both write and read raw LZ4 blocks.
using System;

namespace LZ4
{
    public static class LZ4Codec
    {
        // Compresses input[inputOffset, inputOffset + inputLength) into a block of its own length.
        public static byte[] Encode(byte[] input, int inputOffset, int inputLength)
        {
            byte[] output = new byte[K4os.Compression.LZ4.LZ4Codec.MaximumOutputSize(inputLength)];
            int length = K4os.Compression.LZ4.LZ4Codec.Encode(input, inputOffset, inputLength, output, 0, output.Length);
            Array.Resize(ref output, length);
            return output;
        }

        // Decodes a block into output and returns the decoded length, or -1 when the block is corrupt, does not
        // fit, or (knownOutputLength) does not fill outputLength exactly.
        public static int Decode(byte[] input, int inputOffset, int inputLength, byte[] output, int outputOffset, int outputLength, bool knownOutputLength)
        {
            int length = K4os.Compression.LZ4.LZ4Codec.Decode(input, inputOffset, inputLength, output, outputOffset, outputLength);
            return knownOutputLength && length != outputLength ? -1 : length;
        }
    }
}
