namespace GameData
{
	/// <summary>
	/// One input direction from the Misc value InputAngelDirectional ("min;max|min;max|..."):
	/// the range of stick angles, in degrees, that counts as this direction.
	/// </summary>
	public class InputDirectional
	{
		public int nMinAngle;
		public int nMaxAngle;

		/// <summary>
		/// "min;max". A part that is missing or not a number leaves its bound at 0.
		/// </summary>
		public InputDirectional(string strParam)
		{
			string[] angles = strParam.Split(';');
			if (angles.Length > 0)
				int.TryParse(angles[0], out nMinAngle);
			if (angles.Length > 1)
				int.TryParse(angles[1], out nMaxAngle);
		}
	}
}
