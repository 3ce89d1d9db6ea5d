/*
 * Configures a computer opponent for the Jungle team from a level number and a nightmare flag. The
 * constructor fixes the opponent's traits and the strategy to use in each game situation. The
 * overridden methods then derive, from the inherited _level and Nightmare values, the build and
 * segment delays, the segment types it may build, the upgrade level of each segment and base
 * upgrade, and the pillar designs used by each strategy. Each Set method stores its result in an
 * inherited member as well as returning it, so a method's result changes only when _level or
 * Nightmare changes. Levels 11 to 20 get individual tuning, and other levels fall into the default
 * or lowest bands of the range checks.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	public class JungleGeneralProfile : AIGeneralProfile
	{
		/// <summary>
		/// Team is always Jungle here; level and nightmare pass through to the base, which the
		/// methods below read back as _level and Nightmare.
		/// </summary>
		public JungleGeneralProfile(BattlepillarsGame game, short level, bool nightmare=false) : base(game, Team.Jungle, level, nightmare)
		{
			// Every level starts with these three traits and the Preferred default; each case
			// below ORs in extra traits, so a case can add traits but never remove these.
			AITraits = AITraits.Comeback | AITraits.Arrogant | AITraits.Smart;
			StrategyDefault = AIStrategies.Preferred;

			// Levels without a case, meaning anything below 11 or above 20, keep only the traits
			// and default set above. Any strategy field a case does not assign keeps whatever the
			// base constructor left in it.
			switch (_level)
			{
				// Level 20 opens with Preferred but falls back to TankRush by default, switching
				// to Rush when the player is bloodied and to BigPillars when it is bloodied
				// itself.
				case 20:
					AITraits = AITraits | AITraits.LastStand;
					StrategyOpening = AIStrategies.Preferred;
					StrategyDefault = AIStrategies.TankRush;
					StrategyPlayerBloodied = AIStrategies.Rush;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOutnumbered = AIStrategies.TankRush;
					break;
				case 19:
					AITraits = AITraits | AITraits.LastStand;
					StrategyPlayerBloodied = AIStrategies.Rush;
					StrategyBloodied = AIStrategies.TankRush;
					StrategyOutnumbered = AIStrategies.TankRush;
					break;
				case 18:
					AITraits = AITraits | AITraits.SaveForRush;
					StrategyPlayerBloodied = AIStrategies.Rush;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOutnumbered = AIStrategies.TankRush;
					break;
				// Level 17 is the only case that adds no trait; it changes only strategies, with
				// BigPillars as its default.
				case 17:
					StrategyDefault = AIStrategies.BigPillars;
					StrategyPlayerBloodied = AIStrategies.Preferred;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOutnumbered = AIStrategies.TankRush;
					break;
				case 16:
					AITraits = AITraits | AITraits.LastStand;
					StrategyDefault = AIStrategies.TankRush;
					StrategyOutnumbered = AIStrategies.TankRush;
					break;
				case 15:
					// Level 15 is the only level given two extra traits besides level 11, and it
					// opens with TankRush as well as using it by default.
					AITraits = AITraits | AITraits.LastStand | AITraits.ComeOutSwinging;
					StrategyDefault = AIStrategies.TankRush;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOpening = AIStrategies.TankRush;
					break;
				case 14:
					AITraits = AITraits | AITraits.LastStand;
					StrategyDefault = AIStrategies.BigPillars;
					StrategyBloodied = AIStrategies.BigPillars;
					break;
				case 13:
					AITraits = AITraits | AITraits.ComeOutSwinging;
					StrategyBloodied = AIStrategies.Rush;
					StrategyOutnumbered = AIStrategies.TankRush;
					StrategyOpening = AIStrategies.Rush;
					break;
				case 12:
					AITraits = AITraits | AITraits.LastStand;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOutnumbered = AIStrategies.Rush;
					StrategyOpening = AIStrategies.TankRush;
					break;
				// Level 11 assigns every situation strategy, so none of the base values survive at
				// this level.
				case 11:
					AITraits = AITraits | AITraits.LastStand | AITraits.SaveForRush;
					StrategyDefault = AIStrategies.Rush;
					StrategyBloodied = AIStrategies.BigPillars;
					StrategyOpening = AIStrategies.Preferred;
					StrategyPlayerBloodied = AIStrategies.BigPillars;
					StrategyOutnumbered = AIStrategies.BigPillars;
					break;
			}
		}

		/// <summary>
		/// The nightmare check comes first, so a nightmare opponent gets 1.75 at every level, the
		/// same as a normal level 20.
		/// </summary>
		public override float SetBuildHesitation()
		{
			if (Nightmare)
			{
				BuildHesitation = 1.75f;
			}
			else
			{
				// Non-nightmare values: levels 13 and 18 get the longest delay of 2.5, level 20
				// gets 1.75, and level 19 and every unlisted level get 2.25. For example, level 14
				// falls to the default and stores 2.25.
				switch (_level)
				{
					case 18:
						BuildHesitation = 2.5f;
						break;
					case 19:
						BuildHesitation = 2.25f;
						break;
					case 13:
						BuildHesitation = 2.5f;
						break;
					case 20:
						BuildHesitation = 1.75f;
						break;
					default:
						BuildHesitation = 2.25f;
						break;
				}
			}

			// The stored value is kept at zero or above before being returned.
			if (BuildHesitation < 0)
				BuildHesitation = 0;
			return BuildHesitation;
		}

		/// <summary>
		/// Same pattern as SetBuildHesitation: nightmare overrides the level, giving 0.1 regardless
		/// of _level.
		/// </summary>
		public override float SetSegmentHesitation()
		{
			if (Nightmare)
			{
				SegmentHesitation = 0.1f;
			}
			else
			{
				// Levels 15 and 20 get the shortest normal delay, level 13 the longest, and all
				// others 0.3.
				if (_level == 15 || _level == 20)
					SegmentHesitation = 0.25f;
				else if (_level == 13)
					SegmentHesitation = 0.33f;
				else
					SegmentHesitation = 0.3f;
			}
			return SegmentHesitation;
		}

		public override List<SegmentStats> SetAvailableSegments()
		{
			// A fresh list replaces any earlier one on each call, so calling this twice does not
			// duplicate entries.
			AvailableSegments = new List<SegmentStats>();
			// These four segment types are offered at every level.
			AddToAvailableSegments(SegmentType.Carapace);
			AddToAvailableSegments(SegmentType.Feet);
			AddToAvailableSegments(SegmentType.Medic);
			AddToAvailableSegments(SegmentType.Spikes);
			// Grub unlocks at level 13. For example, level 12 ends with Carapace, Feet, Medic,
			// Spikes, Grenade; level 14 adds Grub before Grenade.
			if (_level >= 13)
				AddToAvailableSegments(SegmentType.Grub);
			// Exactly one of Grenade or Honey is added: Grenade below level 15, Honey from 15
			// upward, so level 15 offers Carapace, Feet, Medic, Spikes, Grub, Honey.
			if (_level < 15)
				AddToAvailableSegments(SegmentType.Grenade);
			else
				AddToAvailableSegments(SegmentType.Honey);
			return AvailableSegments;
		}

		/// <summary>
		/// Returns a segment's upgrade level from a per-type tier table keyed on _level, then lifts
		/// it by 3 for nightmare. Normal results range from 1 to 3, and nightmare results from 4 to
		/// 6.
		/// </summary>
		public override byte GetSegmentLevel(SegmentType segmentType)
		{
			// Starts at 1 so that any type not matched below, including BasicHead, ends at level 1
			// before the nightmare bonus.
			byte level = 1;

			switch (segmentType)
			{
				// Feet and Grenade are fixed at 3 for every level.
				case SegmentType.Feet:
				case SegmentType.Grenade:
					level = 3;
					break;
				// Spikes reaches 3 only at exactly level 20. Levels above 20 stop at 2, since they
				// match the >= 14 branch instead.
				case SegmentType.Spikes:
					if (_level == 20)
						level = 3;
					else if (_level >= 14)
						level = 2;
					else
						level = 1;
					break;
				// Grub tiers: 19 and up give 3, 15 to 18 give 2, lower give 1.
				case SegmentType.Grub:
					if (_level >= 19)
						level = 3;
					else if (_level >= 15)
						level = 2;
					else
						level = 1;
					break;
				// Medic tiers: 16 and up give 3, 14 and 15 give 2, lower give 1.
				case SegmentType.Medic:
					if (_level >= 16)
						level = 3;
					else if (_level >= 14)
						level = 2;
					else
						level = 1;
					break;
				// Honey tiers: 17 and up give 3, 14 to 16 give 2, lower give 1.
				case SegmentType.Honey:
					if (_level >= 17)
						level = 3;
					else if (_level >= 14)
						level = 2;
					else
						level = 1;
					break;
				// Carapace tiers: 18 and up give 3, 15 to 17 give 2, lower give 1. For example,
				// level 16 gives 2, and 5 in nightmare.
				case SegmentType.Carapace:
					if (_level >= 18)
						level = 3;
					else if (_level >= 15)
						level = 2;
					else
						level = 1;
					break;
				default:
					level = 1;
					break;
			}

			// The nightmare bonus is applied after the tier choice, so Feet in nightmare is 3 + 3
			// = 6 at any level.
			if (Nightmare)
				level = (byte)(level + 3);
			return level;
		}

		/// <summary>
		/// Nightmare returns 3 for every upgrade type before the level is consulted.
		/// </summary>
		public override byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
		{
			if (Nightmare)
				return 3;

			byte level = 1;

			// Only Gun and Production scale with level; every other upgrade type stays at 1.
			switch (upgradeType)
			{
				// Gun reaches 2 from level 15, so level 14 still returns 1.
				case BaseUpgradeType.Gun:
					if (_level >= 15)
						return 2;
					break;
				// Production reaches 2 from level 13, two levels earlier than Gun.
				case BaseUpgradeType.Production:
					if (_level >= 13)
						return 2;
					break;
			}

			return level;
		}

		/// <summary>
		/// The base runs first, and every list below is only appended to, so each of the five
		/// pillar lists must already exist after the base call. Each design is a sequence of
		/// segment types that always ends with BasicHead.
		/// </summary>
		public override void SetPillarLists()
		{
			base.SetPillarLists();

			// The preferred designs fall into bands: exactly 20, 15 and up (which also catches
			// levels above 20), 14, 13, exactly 12, and everything else.
			if (_level == 20)
			{
				// Level 20 gets eight preferred designs. The two Carapace, Medic, Honey designs
				// are identical, so that build appears twice.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Honey,
					SegmentType.Honey,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Carapace,
					SegmentType.Feet,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Carapace,
					SegmentType.Feet,
					SegmentType.Grenade,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>() {
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>() {
					SegmentType.Carapace,
					SegmentType.Medic,
					SegmentType.Honey,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Grenade,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Carapace,
					SegmentType.Medic,
					SegmentType.Honey,
					SegmentType.BasicHead
				});
			}
			else if (_level >= 15)
			{
				// Levels 15 to 19 get six entries, which are three designs each added twice in the
				// same order.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Medic,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Feet,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Honey,
					SegmentType.Honey,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Medic,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Feet,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Honey,
					SegmentType.Honey,
					SegmentType.BasicHead
				});
			}
			else if (_level >= 14)
			{
				// Level 14 gets four entries, which are two designs each added twice.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
			}
			else if (_level >= 13)
			{
				// Level 13 is the only band whose four preferred designs are all different.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
			}
			else if (_level == 12)
			{
				// Level 12 mirrors level 14's layout with two designs each added twice, using
				// Carapace instead of plain Spikes in the first.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
			}
			else
			{
				// Levels below 12 get five entries: one Spikes design and two Feet-heavy designs,
				// each added twice.
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Feet,
					SegmentType.Medic,
					SegmentType.Carapace,
					SegmentType.Spikes,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
				PreferredPillars.Add(new List<SegmentType>()
				{
					SegmentType.Feet,
					SegmentType.Feet,
					SegmentType.Carapace,
					SegmentType.Grenade,
					SegmentType.Grenade,
					SegmentType.BasicHead
				});
			}

			// The same single Derp design is added at every level.
			DerpPillars.Add(new List<SegmentType>() {
				SegmentType.Spikes,
				SegmentType.Spikes,
				SegmentType.Feet,
				SegmentType.Feet,
				SegmentType.Feet,
				SegmentType.Feet,
				SegmentType.BasicHead
			});

			// Tank rush lists pair one or two long, heavy designs with runs of short
			// single-segment designs. Level 20 has ten entries: two Spikes, a Medic/Honey tank,
			// three Grub, a Medic/Spikes tank, and three more Grub.
			if (_level == 20)
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Medic, SegmentType.Medic, SegmentType.Honey, SegmentType.Honey, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Medic, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 19)
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Medic, SegmentType.Honey, SegmentType.Honey, SegmentType.Honey, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Medic, SegmentType.Honey, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 15)
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Carapace, SegmentType.Honey, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Carapace, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 14)
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Carapace, SegmentType.Medic, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 13)
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Carapace, SegmentType.Carapace, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else
			{
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Medic, SegmentType.Carapace, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
				TankRushPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.BasicHead });
			}

			// Rush uses only Grub designs from level 13 onward: eight entries at 14 and up, and
			// six at 13.
			if (_level >= 14)
			{
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else if (_level >= 13)
			{
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Grub, SegmentType.BasicHead });
			}
			else
			{
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
				RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
			}

			// From level 18, big pillars are four long designs of eight to ten segments, each
			// pairing Carapace with Medic.
			if (_level >= 18)
			{
				BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Medic, SegmentType.Carapace, SegmentType.Honey, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Carapace, SegmentType.Medic, SegmentType.Feet, SegmentType.Feet, SegmentType.Honey, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Medic, SegmentType.Carapace, SegmentType.Honey, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Carapace, SegmentType.Carapace, SegmentType.Medic, SegmentType.Feet, SegmentType.Feet, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
			}
			else if (_level >= 15)
			{
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Honey, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Feet, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Honey, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Feet, SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
			}
			else
			{
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
				BigPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Medic, SegmentType.Spikes, SegmentType.Spikes, SegmentType.Spikes, SegmentType.BasicHead });
			}
		}
	}
}
