namespace Game.Data
{
	/// <summary>
	/// 红包
	/// </summary>
	public class RedPack
	{
		/// <summary>
		/// 1领取成功,0你已经领取过红包,-1红包已经被领取完毕
		/// </summary>
		public int result;
		/// <summary>
		/// 金币
		/// </summary>
		public int money;
		/// <summary>
		/// 房卡
		/// </summary>
		public int card;
		/// <summary>
		/// 话费券
		/// </summary>
		public int coupon;
		/// <summary>
		/// 越狱砍刀
		/// </summary>
		public int ygtc;
		/// <summary>
		/// 二维码
		/// </summary>
		public string erurl;

		/// <summary>
		/// The four-argument constructor leaves ygtc at 0 and erurl null. For the meaning of
		/// result, see the result field.
		/// </summary>
		public RedPack()
		{
		}

		public RedPack(int result, int money, int card, int coupon)
		{
			this.result = result;
			this.money = money;
			this.card = card;
			this.coupon = coupon;
		}
	}
}
