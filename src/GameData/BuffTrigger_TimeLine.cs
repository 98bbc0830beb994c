/*
 * Implements a frame-interval trigger: Start records the starting frame and copies
 * contiditon_param into the interval, then CheckBuffTrigger fires once per elapsed interval.
 */
namespace GameData
{
	public class BuffTrigger_TimeLine : BuffTrigger
	{
		public int nLastFrame;
		public int nIntervelFrame;

        public override void Overwrite(BuffTrigger other)
        {
            if (HasOverwrite(this))
                return;
            if (other is BuffTrigger_TimeLine)
            {
                var buffTriggerTimeLine = other as BuffTrigger_TimeLine;
                nLastFrame = buffTriggerTimeLine.nLastFrame;
                nIntervelFrame = buffTriggerTimeLine.nIntervelFrame;
            }
            base.Overwrite(other);
            Overwrite_Custom(other);
        }

        public override bool CheckBuffTrigger(int param = 0)
		{
			if (nIntervelFrame <= 0)
				return false;

			int now = param;
			// Example: Start(100) with an interval of 30 gives false at frame 129 and true at 130,
			// which moves nLastFrame to 130 for the next period.
			if (now - nLastFrame >= nIntervelFrame)
			{
				nLastFrame = now;
				return true;
			}
			return false;
		}

		public override void Start(int frameIndex = 0)
		{
			nLastFrame = frameIndex;
			nIntervelFrame = contiditon_param;
			base.Start();
		}
	}
}
