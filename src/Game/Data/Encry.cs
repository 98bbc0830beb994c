/*
 * Packs the last six decimal digits of a user id into the low 24 bits, four bits per digit with
 * the lowest digit first, under a random top byte that also picks one extra bit change; Encrypt
 * builds such a value, and DeEncrypt rebuilds it from that top byte and a user id and compares.
 */
using System;

namespace Game.Data
{
    /// <summary>
    /// 11.9
    /// 加密用的数据ID
    /// </summary>
    public static class Encry
    {
        /// <summary>
        /// Only the top byte of each Encrypt result depends on this shared generator.
        /// </summary>
        public static readonly Random random = new Random();

        public static bool DeEncrypt(int jiami,int userid)
        {
            // Keeps only the top byte Encrypt drew; the low 24 bits are rebuilt from userid so
            // that the whole value can be compared.
            int jj = jiami >> 24;
            jj <<= 24;
            int jj1=10;
            int jj2 = 4;
            int jjCnt = 6;

            byte[] idb = new byte[jjCnt];
            idb[0] = (byte)(userid % jj1);
            for (int i = 1; i < jjCnt; i++)
            {
                userid /= jj1;
                idb[i] = (byte)(userid % jj1);
            }

            int jj3;
            for (int i = 0; i < jjCnt; i++)
            {
                for (int ii = 0; ii < jj2; ii++)
                {
                    jj3 = 1 << ii;
                    if ((idb[i] & jj3) == jj3)
                    {
                        jj |= 1 << (i * jj2 + ii);
                    }
                }
            }
           jj3= jiami >> 24;
           if (jj3 != 100)
           {
               int zzz = jj3 % 100;
               if (zzz > 24)
               {

                   // The loops have finished, so jj1 and jj2 can be reused as bit positions: zzz
                   // 37 sets bits 3 and 7.
                   jj1 = zzz / 10;
                   jj2 = zzz % 10;
                   jj |= 1 << jj1;
                   jj |= 1 << jj2;
               }else
               {
                   if (jj3 > 100)
                   {
                       jj |= 1 << zzz;
                   }else
                   {
                       jj &= ~(1<<zzz);
                   }
               }
           }

            return jj == jiami;
        }

        /// <summary>
        /// 加密信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static int Encrypt(int userId)
        {
            int result = 0;
            int jjCnt = 6;
            byte[] idb = new byte[jjCnt];
            idb[0] = (byte)(userId % 10);
            for (int i = 1; i < jjCnt; i++)
            {
                userId /= 10;
                idb[i] = (byte)(userId % 10);
            }
            // The largest draw, 123, shifted left by 24 still fits below the sign bit.
            result = random.Next(1, 124);
            byte cc= (byte)result;
            result <<= 24;
            for (int i = 0; i < jjCnt; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int yu = 1 << j;
                    if((idb[i]&yu)==yu)
                    {
                        // Example: userId 123456 gives digits 6,5,4,3,2,1, and digit 6 (binary
                        // 0110) in slot 0 sets bits 1 and 2.
                        result |= 1 << (i * 4 + j);
                    }
                }
            }

            if (cc != 100)
            {
                int ssss = cc % 100;
                if (ssss > 24)
                {
                    int ii = ssss / 10;
                    int jj = ssss % 10;
                    result |= 1 << ii;
                    if (ii != jj)
                        result |= 1 << jj;
                }
                else
                {
                    // cc 101 to 123 sets bit cc-100, and cc 1 to 24 clears bit cc, so cc 12 clears
                    // bit 12.
                    if (cc > 100)
                        result |= 1 << ssss;
                    else
                        result &= ~(1 << ssss);
                }
            }

            return result;
        }

    }
}
