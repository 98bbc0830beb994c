/*
 * Implements a threshold trigger: Start copies contiditon_param into nHpLeft, and CheckBuffTrigger
 * fires whenever the passed value is at or below it, so a threshold of 50 fires for 50 but not 51.
 */
namespace GameData
{
	public class BuffTrigger_hp : BuffTrigger
	{
		public int nHpLeft;

	    public override void Overwrite(BuffTrigger other)
		{
			if (HasOverwrite(this))
				return;
		    if (other is BuffTrigger_hp)
		    {
		        var buffTriggerHp = other as BuffTrigger_hp;
		        nHpLeft = buffTriggerHp.nHpLeft;
		    }

		    base.Overwrite(other);
			Overwrite_Custom(other);
		}

		public override bool CheckBuffTrigger(int param = 0)
		{
			if (param <= nHpLeft)
				return true;

			return false;
		}

		public override void Start(int frameIndex = 0)
		{
			nHpLeft = contiditon_param;
			base.Start();
		}
	}
}
