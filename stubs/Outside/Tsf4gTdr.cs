// Stands in for the tsf4g TDR runtime (tsf4g_tdr_csharp), the outside packing library that
// RankingMatchHero, RankingMatchHeroScore and RankingMatchSettlementData pack and unpack through.
// Only the members they call are here: ints go into a fixed buffer in network (big-endian) order,
// and a buffer that is too short gives an error instead of an exception.
using System;
using System.Diagnostics;

namespace tsf4g_tdr_csharp
{
    public class TdrError
    {
        public enum ErrorType
        {
            TDR_NO_ERROR = 0,
            TDR_ERR_SHORT_BUF_FOR_WRITE = -1,
            TDR_ERR_SHORT_BUF_FOR_READ = -2,
        }
    }

    public class TdrWriteBuf
    {
        private byte[] beginPtr;
        private int position;
        private int length;

        public TdrWriteBuf(byte[] buf, int size)
        {
            beginPtr = buf;
            length = Math.Min(size, buf.Length);
        }

        public TdrError.ErrorType writeInt32(int src)
        {
            if (length - position < 4)
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            beginPtr[position++] = (byte)(src >> 24);
            beginPtr[position++] = (byte)(src >> 16);
            beginPtr[position++] = (byte)(src >> 8);
            beginPtr[position++] = (byte)src;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }

    public class TdrReadBuf
    {
        private byte[] beginPtr;
        private int position;
        private int length;

        public TdrReadBuf(byte[] buf, int len)
        {
            beginPtr = buf;
            length = Math.Min(len, buf.Length);
        }

        public TdrError.ErrorType readInt32(ref int dest)
        {
            if (length - position < 4)
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            dest = (beginPtr[position] << 24) | (beginPtr[position + 1] << 16) | (beginPtr[position + 2] << 8) | beginPtr[position + 3];
            position += 4;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }

    public static class TdrDebug
    {
        // Notes where a pack or unpack stopped: the caller's frame goes to the trace listeners.
        public static void tdrTrace()
        {
            Trace.WriteLine("tdr error at " + new StackTrace(1, true).GetFrame(0));
        }
    }
}
