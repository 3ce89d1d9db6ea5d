/*
 * Configures a computer opponent for Team.Spooky, tuned by the inherited _level and the Nightmare
 * flag. The constructor picks traits and a strategy for each situation for levels 22 through 30.
 * The overrides then supply build and segment hesitation, the segment types on offer, upgrade
 * levels for segments and the base, and the template pillars for each strategy. Each Set* override
 * stores its result in an inherited field and also returns it. Most tables branch on level
 * thresholds, so a level outside 22–30 gets the switch defaults plus whichever threshold branch it
 * happens to satisfy.
 */
using Jalreza.Core;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	/// <summary>
	/// Subclass of AIGeneralProfile that only fills in data; all decision logic that uses these
	/// values lives in the base class.
	/// </summary>
	public class SpookyGeneralProfile : AIGeneralProfile
	{
		/// <summary>
		/// The base constructor runs before this body, so the switch below reads the inherited
		/// _level rather than the level parameter.
		/// </summary>
		public SpookyGeneralProfile(BattlepillarsGame game, short level, bool nightmare = false) : base(game,Team.Spooky,level,nightmare)
		{
			// Five base flags are combined with bitwise OR. Cases that use |= add to this set,
			// while levels 27, 24, 23 and 22 leave it as is.
			this.AITraits = AITraits.Comeback | AITraits.ComeOutSwinging | AITraits.Arrogant | AITraits.Smart | AITraits.Defensive;
			this.StrategyDefault = AIStrategies.Preferred;

			// Every case from 22 to 30 maps StrategyBaseMobbed to BaseDefense. Any strategy field
			// a case leaves unassigned keeps the value it had when this body started, apart from
			// StrategyDefault, which is Preferred at this point.
			switch (_level)
			{
			// Levels with no case, such as 21 or 31, keep the five base traits and a Preferred
			// default strategy.
			default:
				break;
			// Smart is already in the base set, so this OR only adds LastStand. This is the only
			// case that sets an opening of BigPillars together with a TankRush default.
			case 30:	//Like Venus
				this.AITraits |= AITraits.LastStand | AITraits.Smart;
				this.StrategyOpening = AIStrategies.BigPillars;
				this.StrategyDefault = AIStrategies.TankRush;
				this.StrategyPlayerBloodied = AIStrategies.Rush;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Levels 29 and 28 differ only in StrategyBloodied, Rush here and BigPillars below.
			// Neither sets StrategyDefault, so both keep Preferred.
			case 29:	//Like Jupiter
				this.AITraits |= AITraits.LastStand;
				this.StrategyPlayerBloodied = AIStrategies.Rush;
				this.StrategyBloodied = AIStrategies.Rush;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			case 28:	//Like Mars
				this.AITraits |= AITraits.LastStand;
				this.StrategyPlayerBloodied = AIStrategies.Rush;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Assigning the trait set to itself leaves it unchanged, so level 27 has the same five
			// traits as the default.
			case 27:
				this.AITraits = this.AITraits;
				this.StrategyDefault = AIStrategies.TankRush;
				this.StrategyPlayerBloodied = AIStrategies.Preferred;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Level 26 sets StrategyOutnumbered, which levels 23 and 22 also set. It does not set
			// StrategyBloodied.
			case 26:
				this.AITraits |= AITraits.LastStand;
				this.StrategyDefault = AIStrategies.TankRush;
				this.StrategyOutnumbered = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Opening and default are both TankRush here, and level 25 adds no traits.
			case 25:
				this.StrategyDefault = AIStrategies.TankRush;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyOpening = AIStrategies.TankRush;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			case 24:
				this.AITraits = this.AITraits;
				this.StrategyDefault = AIStrategies.BigPillars;
				this.StrategyBloodied = AIStrategies.Rush;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Level 23 opens with BigPillars and keeps the Preferred default, switching to Rush
			// when outnumbered.
			case 23:
				this.AITraits = this.AITraits;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyOutnumbered = AIStrategies.Rush;
				this.StrategyOpening = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			// Level 22 uses BigPillars both when bloodied and when outnumbered.
			case 22:
				this.AITraits = this.AITraits;
				this.StrategyBloodied = AIStrategies.BigPillars;
				this.StrategyOutnumbered = AIStrategies.BigPillars;
				this.StrategyBaseMobbed = AIStrategies.BaseDefense;
				break;
			}
		}

		/// <summary>
		/// Chooses a delay value from Nightmare first and then from the level table, writes it to
		/// BuildHesitation, and returns it. Higher levels get smaller values.
		/// </summary>
		public override float SetBuildHesitation()
		{
			// Nightmare skips the level table entirely, so every level gets 0.5 in that mode.
			if (this.Nightmare)
				BuildHesitation = 0.5f;
			else
			{
				// Worked case: a non-nightmare level 26 falls into the shared 25/26/27 branch and
				// gets 1.25. A level 28 gets 1.0.
				switch (_level)
				{
				case 24:
					BuildHesitation = 1.5f;
					break;
				case 25:
				case 26:
				case 27:
					BuildHesitation = 1.25f;
					break;
				case 28:
				case 29:
					BuildHesitation = 1.0f;
					break;
				case 30:
					BuildHesitation = 0.75f;
					break;
				// Levels 22 and 23 land here, as does any level outside 24–30, so they get the
				// largest value, 1.75.
				default:
					BuildHesitation = 1.75f;
					break;
				}
			}

			// Keeps the stored value non-negative regardless of which branch set it.
			if (BuildHesitation < 0)
				BuildHesitation = 0;

			return BuildHesitation;
		}

		/// <summary>
		/// Sets SegmentHesitation from the same kind of Nightmare-then-level rule and returns it.
		/// </summary>
		public override float SetSegmentHesitation()
		{
			// Nightmare yields 0. Otherwise 175/1400 = 0.125 for levels 13, 15 and 20, and
			// 210/1400 = 0.15 for every other level. The arithmetic is done in double and cast to
			// float.
			if (this.Nightmare)
				SegmentHesitation = 0;
			else if ((_level == 13) || (_level == 15) || (_level == 20))
				SegmentHesitation = (float)(175.0 / 1400.0);
			else
				SegmentHesitation = (float)(210.0 / 1400.0);

			return SegmentHesitation;
		}

		/// <summary>
		/// Builds the set of segment types this profile may use.
		/// </summary>
		public override List<SegmentStats> SetAvailableSegments()
		{
			// A new list is created on each call, so calling this again replaces the previous set
			// rather than appending to it.
			AvailableSegments = new List<SegmentStats>();

			// Seven types are added in this order. BasicHead, which ends each pillar template
			// below, is not added here.
			AddToAvailableSegments(SegmentType.Armor);
			AddToAvailableSegments(SegmentType.Spikes);
			AddToAvailableSegments(SegmentType.Grub);
			AddToAvailableSegments(SegmentType.Honey);
			AddToAvailableSegments(SegmentType.Mines);
			AddToAvailableSegments(SegmentType.Cannon);
			AddToAvailableSegments(SegmentType.Bellows);

			return AvailableSegments;
		}


		/// <summary>
		/// Returns the upgrade level for one segment type, picked by type and level thresholds and
		/// then raised by 3 in Nightmare mode.
		/// </summary>
		public override byte GetSegmentLevel(SegmentType segmentType)
		{
			// Every switch branch overwrites this starting value.
			byte segmentLevel = 1;
			switch (segmentType)
			{
			// Example: level 25 or higher gives 2, level 24 gives 1.
			case SegmentType.Bellows:
				if (_level >= 25)
					segmentLevel = 2;
				else
					segmentLevel = 1;
				break;
			// Three tiers: level 26+ gives 3, 23–25 gives 2, and below 23 gives 1. For example,
			// Mines at level 24 gives 2, or 5 in Nightmare.
			case SegmentType.Mines:
				if (_level >= 26)
					segmentLevel = 3;
				else if (_level >= 23)
					segmentLevel = 2;
				else
					segmentLevel = 1;
				break;
			// Spikes are fixed at 3 regardless of level.
			case SegmentType.Spikes:
				segmentLevel = 3;
				break;
			// Level 28 or higher gives 3, anything lower gives 2.
			case SegmentType.Honey:
				if (_level >= 28)
					segmentLevel = 3;
				else
					segmentLevel = 2;
				break;
			// Same split at 23 as Mines uses for its middle tier, but the two outcomes are 3 and
			// 2.
			case SegmentType.Grub:
				if (_level >= 23)
					segmentLevel = 3;
				else
					segmentLevel = 2;
				break;
			// Cannon is fixed at 3 like Spikes.
			case SegmentType.Cannon:
				segmentLevel = 3;
				break;
			// Armor and any other unlisted type, including BasicHead, get 2.
			default:
				segmentLevel = 2;
				break;
			}
			// The compound += keeps the byte type without an explicit cast. With the values above,
			// the Nightmare result is between 4 and 6.
			if (Nightmare)
				segmentLevel += 3;

			return segmentLevel;

		}

		/// <summary>
		/// Returns the base upgrade level for one upgrade type. Unlike GetSegmentLevel, Nightmare
		/// replaces the table instead of adding to it.
		/// </summary>
		public override byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
		{
			// Early return: in Nightmare mode every upgrade type is 3, the same as a non-nightmare
			// Gun at level 25 or higher.
			if (Nightmare)
				return 3;

			// Upgrade types with no case below keep this value of 1.
			byte baseUpgradeLevel = 1;
			switch (upgradeType)
			{
			// Production is 2 at every level.
			case BaseUpgradeType.Production: //Honey
				baseUpgradeLevel = 2;
				break;
			case BaseUpgradeType.Defense: //Grub
				// Below level 22, Defense stays at 1. At 22 or higher it becomes 2.
				if (_level >= 22)
					baseUpgradeLevel = 2;
				break;
			// The threshold at 25 matches the upper tiers of the pillar tables below.
			case BaseUpgradeType.Gun: //Cannon
				if (_level >= 25)
					baseUpgradeLevel = 3;
				else
					baseUpgradeLevel = 2;
				break;
			}
			return baseUpgradeLevel;
		}

		/// <summary>
		/// Fills the template lists for each strategy. A template is an ordered list of segment
		/// types ending in BasicHead. Repeated entries are separate templates, so a pattern added
		/// twice appears twice in its list.
		/// </summary>
		public override void SetPillarLists()
		{
			// The base call comes before any Add, so everything below is appended after whatever
			// the base has set up.
			base.SetPillarLists();

			//first level
			DerpPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
			// These three DerpPillars entries are added at every level, with no level check.
			DerpPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
			DerpPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.Armor, SegmentType.Armor, SegmentType.BasicHead });

			//"Preferred" Strategy Pillars
			if (_level == 30) //Venus
			{
				// Level 30 alone gets eight Preferred templates, and the Armor, Bellows, Honey
				// pattern appears twice.
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Honey, SegmentType.Bellows, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Bellows, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Spikes, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Honey, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Spikes, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Honey, SegmentType.BasicHead });
			}
			else if (_level >= 25)	//Jupiter and Mars
			{
				// This branch covers levels 25 through 29. The first two templates are identical,
				// and every template starts with Mines then Armor.
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Grub, SegmentType.Grub, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Honey, SegmentType.Honey, SegmentType.BasicHead });
			}
			else if (_level >= 23)	//Earth
			{
				// This branch covers levels 23 and 24. Its four templates match the level 22
				// branch below exactly.
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Armor, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Armor, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else if (_level == 22)
			{
				// Level 22 is checked on its own, but it adds the same templates as the 23–24
				// tier.
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Armor, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Armor, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else
			{
				// Reached by levels below 22, and only the first template here lacks Mines.
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Bellows, SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
			}

			//"TankRush" Strategy Pillars
			if (_level == 30) //Venus
			{
				// Level 30 mixes eight short two-segment templates with two long ones of seven
				// segments.
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Armor, SegmentType.Bellows, SegmentType.Spikes, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Honey, SegmentType.Bellows, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 29) //Jupiter
			{
				// With level 30 handled above, this branch is effectively level 29 and up.
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Armor, SegmentType.Cannon, SegmentType.Spikes, SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Honey, SegmentType.Bellows, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
			}
			else if (_level >= 25) //Mars
			{
				// Covers levels 25 through 28. The sixth template is the longest in the file, with
				// eight segments.
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Mines, SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level > 22)	//Earth
			{
				// Covers levels 23 and 24. One five-segment template is followed by five Mines and
				// three Bellows single-segment templates.
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Bellows, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
			}
			else
			{
				// Levels 22 and below get one long template plus six copies of a single-Armor
				// template.
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Spikes, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
			}

			//"Rush" Strategy Pillars
			if (_level >= 24)
			{
				// For level 24 and up, Rush uses eight single-segment templates cycling through
				// Honey, Bellows and Grub.
				RushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
			}
			else
			{
				// Below 24, Rush is six copies of the same Mines, Cannon template.
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Cannon, SegmentType.BasicHead });
			}

			//"BigPillars" Strategy Pillars
			if (_level >= 28)	//Mars and above
			{
				// Tier for level 28 and up. The second and fourth templates are identical, with
				// eight segments.
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Mines, SegmentType.Honey, SegmentType.Bellows, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Mines, SegmentType.Mines, SegmentType.Cannon, SegmentType.Bellows, SegmentType.Cannon, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Mines, SegmentType.Mines, SegmentType.Armor, SegmentType.Bellows, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Mines, SegmentType.Mines, SegmentType.Cannon, SegmentType.Bellows, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else if (_level >= 25)
			{
				// Covers levels 25 through 27, with four six-segment templates that all start with
				// Armor, Bellows.
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Honey, SegmentType.Honey, SegmentType.Cannon, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Mines, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Honey, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Mines, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });
			}
			else
			{
				// Levels below 25 get only two BigPillars templates.
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Bellows, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });
			}

			// BaseDefense templates in four tiers: 28+, 26–27, 23–25 and below 23. Each tier ends
			// with a single template that starts with Armor and is followed by Cannons.
			if (_level >= 28) //Mars and above
			{
				// Nine templates: four Bellows, two Spikes, two Cannon, then the Armor and
				// triple-Cannon closer.
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else if (_level >= 26)
			{
				// Levels 26 and 27 use four Honey and four Spikes single-segment templates before
				// the Armor and Cannon closer.
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else if (_level >= 23)	//Earth
			{
				// Levels 23 through 25 use six Grub templates.
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
			}
			else
			{
				// Levels below 23 use three Bellows and three Cannon single-segment templates
				// before the same Armor and double-Cannon closer as the two tiers above.
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
				BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
			}
		}

	}

}
