/*
 * Splits an int into four bytes in either byte order.
 */
namespace GameData
{
	public class UseMethod
	{
		public static byte[] intToBytes(int value, bool bHigh)
		{
			byte[] byteRet = new byte[4];

			// With bHigh true, the least significant byte goes first. For example, 0x01020304
			// gives {04,03,02,01}, and with bHigh false it gives {01,02,03,04}.
			if (bHigh)
			{
				byteRet[3] = (byte)((value >> 24) & 0xFF);
				byteRet[2] = (byte)((value >> 16) & 0xFF);
				byteRet[1] = (byte)((value >> 8) & 0xFF);
				byteRet[0] = (byte)(value & 0xFF);
			}
			else
			{
				byteRet[0] = (byte)((value >> 24) & 0xFF);
				byteRet[1] = (byte)((value >> 16) & 0xFF);
				byteRet[2] = (byte)((value >> 8) & 0xFF);
				byteRet[3] = (byte)(value & 0xFF);
			}

			return byteRet;
		}
	}
}
