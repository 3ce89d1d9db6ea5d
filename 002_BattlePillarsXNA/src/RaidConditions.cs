/*
 * Derives a raid's parameters from the upgrade level, the number of surviving battleflies and the
 * time of the last raid. These cover the spawn rate, the caps, the drop chance, the duration, the
 * fruit pool and two spawn-time estimates. Battleflies accumulate at the hourly rate since the
 * last raid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	[DataContract]
	public class RaidConditions
	{
		public float CurrentBattleflies;
		public int MaxBattleflies;
		public float BattlefliesPerHour;
		public float RareDropChance;
		public float RaidDuration;
		public DateTime NextBattlefly;
		public DateTime AllBattleflies;

		public int MaxStarfruit;

		public int UpgradeLevel = 1;

		public List<FruitType> AvailableFruit = new List<FruitType>();

		public float BattleflyHealth = 40;

		public RaidConditions(int upgradeLevel, int survivingBattleflies, DateTime lastRaid)
		{
			UpgradeLevel = upgradeLevel;

			// Integer division: level 8 gives 5 + 3 / 2 = 6, and level 14 gives 8 + 4 / 4 = 9.
			if (upgradeLevel <= 5)
			{
				MaxStarfruit = upgradeLevel;
			}
			else if (upgradeLevel <= 10)
			{
				//linear scaling
				MaxStarfruit = 5 + (upgradeLevel - 5) / 2;
			}
			else
			{
				MaxStarfruit = 8 + (upgradeLevel - 10) / 4;
			}

			// Level 6 and above reach the cap of 12.
			MaxBattleflies = MathHelper.Clamp(6 + upgradeLevel, 6, 12);

			if (upgradeLevel > 1)
			{
				// Level 3 gives 0.75 + 2.25 + 1.8 = 4.8 per hour; level 1 takes the branch without
				// the squared term and gets 1.5.
				BattlefliesPerHour = 0.75f + 0.75f * upgradeLevel + upgradeLevel * upgradeLevel * 0.2f;
			}
			else
			{
				BattlefliesPerHour = 0.75f + 0.75f * upgradeLevel;
			}
			BattlefliesPerHour = (float)Math.Round(BattlefliesPerHour, 1);

			// Level 2 gives a 0.07 chance; the duration is 30 seconds plus 10 per level, reaching
			// its 120 cap at level 9.
			RareDropChance = MathHelper.Clamp(0.03f + 0.02f * upgradeLevel, 0, 1);

			RaidDuration = MathHelper.Clamp(30 + upgradeLevel * 10, 30, 120); // Second

			// Elapsed hours times the rate, clamped to 0..12 before being added to survivors and
			// capped at MaxBattleflies.
			float spawnedBattleflies = (float)(DateTime.UtcNow - lastRaid).TotalHours * BattlefliesPerHour;
			spawnedBattleflies = MathHelper.Clamp(spawnedBattleflies, 0, 12);

			CurrentBattleflies = MathHelper.Clamp(survivingBattleflies + spawnedBattleflies, 0, MaxBattleflies);

			if (RareDropChance < 1f) AvailableFruit.Add(FruitType.Default);
			if (upgradeLevel < 25) AvailableFruit.Add(FruitType.Green);
			if (upgradeLevel > 0) AvailableFruit.Add(FruitType.Starfruit);
			if (upgradeLevel > 1) AvailableFruit.Add(FruitType.Gold);
			if (upgradeLevel > 2) AvailableFruit.Add(FruitType.Health);
			if (upgradeLevel <= 3) AvailableFruit.Add(FruitType.Posion);
			// Sorting orders the pool by enum value, whatever order the fruit were added in.
			AvailableFruit.Sort();

			// Time from lastRaid until the next whole battlefly: at 1.5 per hour with 0.4 spawned,
			// 1 / 1.5 is about 0.667 h, or about 40 minutes.
			float deltaHour = (float)Math.Floor(spawnedBattleflies + 1) / BattlefliesPerHour;
			float deltaMinutes = (deltaHour % 1) * 60;
			float deltaSeconds = (deltaMinutes % 1) * 60;
			NextBattlefly = lastRaid + new TimeSpan((int)deltaHour, (int)deltaMinutes, (int)deltaSeconds);

			// Time from now until the cap is reached: at level 1 with 4 of 7 battleflies, 3 / 1.5
			// gives 2 hours.
			deltaHour = (MaxBattleflies - CurrentBattleflies) / BattlefliesPerHour;
			deltaMinutes = (deltaHour % 1) * 60;
			deltaSeconds = (deltaMinutes % 1) * 60;
			AllBattleflies = DateTime.UtcNow + new TimeSpan((int)deltaHour, (int)deltaMinutes, (int)deltaSeconds);
			
		}
	}
}
