namespace BattlePillars.XNA
{
	public enum ApplePurchase
	{
		/// <summary>
		/// BeldaRexApp stays fixed at 0 and the rest count up from it, so inserting or reordering
		/// members shifts their values.
		/// </summary>
		BeldaRexApp = 0,
		BeldaRexVid,
		Apples1,
		Apples2,
		Apples3,
		Apples4,
		Apples5,
		Apples6
	}
}
