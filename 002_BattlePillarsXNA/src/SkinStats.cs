/*
 * Holds a skin's stat modifiers. Multipliers default to 1 and bonuses to 0, so an unchanged
 * instance alters nothing.
 */
namespace BattlePillars.XNA
{
	public class SkinStats
	{
		public float DamageMod = 1;
		public float HealthMod = 1;
		public float SpeedBonus = 0;
		public float ArmorBonus = 0;
		public float FireDamageMod = 1;
		public float BiteMod = 1;
		public float PoisonResist = 1;
	
		public short PriceAdjust = 0;
	}
}
