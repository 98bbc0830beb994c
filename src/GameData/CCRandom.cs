/*
 * Generates pseudo-random numbers with the MT19937 Mersenne Twister. DoSeed fills the 624-word
 * state mt_. NextInt tempers one state word per call and regenerates the whole state when mti_
 * reaches N. The other overloads scale NextInt output. Overwrite copies state and cursor from
 * another instance so both continue with the same sequence, and VerifyOverwrite reports where two
 * instances differ.
 */
using System;
using GFramework;

namespace GameData
{
	public class CCRandom : GFramework.ISnapshotData
	{

		/* Period parameters */
		private const int N = 624;
		private const int M = 397;
		private const uint MATRIX_A = 0x9908b0dfU;   /* constant vector a */
		private const uint UPPER_MASK = 0x80000000U; /* most significant w-r bits */
		private const uint LOWER_MASK = 0x7fffffffU; /* least significant r bits */
		/// <summary>
		/// Index of the next state word to use. DoSeed leaves it at N, so the first NextInt
		/// regenerates the state.
		/// </summary>
		private int mti_;
		[IgnoreSnapshotAttribute]
		private DateTime time;




		private uint[] mt_ = new uint[N];



		public CCRandom()
		{
			time = DateTime.Now;
			// An odd second makes the millisecond term negative and the cast wraps it. For
			// example, second 5 and millisecond 10 give 5 - 864000 = -863995, which seeds as
			// 4294103301.
			uint seconds = (uint)(time.Second + (time.Second % 2 != 0 ? -1:1) * time.Millisecond * 60 * 60 * 24);
			DoSeed(seconds);
		}

		public CCRandom(uint seed)
		{
			// Only the default constructor sets time, so the overflow log here reports time's
			// default fields.
			DoSeed(seed);
		}

		public void DoSeed(uint s)
		{
			mt_[0] = s;
			for (mti_ = 1; mti_ < N; mti_++)
			{
                // An int times a uint is computed as long, so this detects a value above 32 bits.
                // The cast on the next assignment keeps only the low 32 bits.
                if (1812433253 * (mt_[mti_ - 1] ^ (mt_[mti_ - 1] >> 30)) + mti_ > uint.MaxValue)
                {
                    LSLog.LogErrorFormat("CCRandom Overflow value:{0} s:{1} time.Second:{2} time.Millisecond:{3}", ( 1812433253 * (mt_[mti_ - 1] ^ (mt_[mti_ - 1] >> 30)) + mti_), s, time.Second, time.Millisecond);
                }

                mt_[mti_] = (uint)(1812433253 * (mt_[mti_ - 1] ^ (mt_[mti_ - 1] >> 30)) + mti_);
			}

		}

		public uint NextInt()
		{
			uint[] mag01 = new uint[] { 0x0U, MATRIX_A };
			//mag01[x] = x * MATRIX_A  for x=0,1

			uint y;
			if(false == (mti_ < N))
			{
				int kk;
		
				for (kk = 0; kk < N - M; kk++)
				{
					y = (mt_[kk] & UPPER_MASK) | (mt_[kk + 1] & LOWER_MASK);
					mt_[kk] = mt_[kk + M] ^ (y >> 1) ^ mag01[y & 0x1];
				}
				for (; kk < N - 1; kk++)
				{
					y = (mt_[kk] & UPPER_MASK) | (mt_[kk + 1] & LOWER_MASK);
					mt_[kk] = mt_[kk + (M - N)] ^ (y >> 1) ^ mag01[y & 0x1];
				}
				y = (mt_[N - 1] & UPPER_MASK) | (mt_[0] & LOWER_MASK);
				mt_[N - 1] = mt_[M - 1] ^ (y >> 1) ^ mag01[y & 0x1];

				mti_ = 0;
			}

			y = mt_[mti_++];
			y ^= y >> 11;
			y ^= (y << 7) & (uint)2636928640; // 0x9d2c5680;
			y ^= (y << 15) & (uint)4022730752; // 0xefc60000;
			y ^= y >> 18;
			return (y);
		}

		public int NextInt(int max)
		{
			return (int)(NextDouble() * max);
		}

		public uint NextInt(uint max)
		{
			return (uint)(NextDouble() * max);
		}

		public int NextInt(int min, int max)
		{
			if (!(min < max))
			{
				return min;
			}
			return min + NextInt(max - min);
		}

		public double NextDouble()
		{
			uint a = NextInt() >> 5, b = NextInt() >> 6;
			// a keeps 27 bits and b keeps 26 bits, so a*2^26+b is a 53-bit integer and dividing by
			// 2^53 gives [0,1). For example, a=b=0 returns 0.
			return (a * 67108864.0 + b) * (1.0 / 9007199254740992.0);
		}

		public override void Overwrite_Custom(GFramework.ISnapshotData other)
		{
			base.Overwrite_Custom(other);

			if (other is CCRandom)
			{
				// time is marked to be ignored by snapshots, so it is copied here instead.
				time = (other as CCRandom).time;
			}
		}

		public virtual void Overwrite(CCRandom other)
		{
			if (OverwriteManager.HasOverwrite(this))
				return ;
			if (other.mt_ == null)
			{
				this.mt_ = null;
			}
			else
			{
				if (this.mt_ == null || !(this.mt_.Length == other.mt_.Length))
					this.mt_ = new uint[other.mt_.Length];
				GameDataExtension.Overwrite(this.mt_, other.mt_);
			}
			this.mti_ = other.mti_;
			this.Overwrite_Custom(other);
		}
		

		public virtual void VerifyOverwrite(string path,CCRandom other)
		{
			if (this.mt_ == null)
			{
				if (other.mt_ != null)
					OverwriteManager.PushErrorOverwrite(string.Format("{0}-mt_", path), "null", "not null");
			}
			else
			{
				GameDataEx_Verify.VerifyOverwrite(this.mt_,string.Format("{0}-mt_", path), other.mt_);
			}
			if (!(this.mti_ == other.mti_))
			{
				OverwriteManager.PushErrorOverwrite(string.Format("{0}-mti_", path), this.mti_.ToString(), other.mti_.ToString());
			}
		}
		
	}

}
