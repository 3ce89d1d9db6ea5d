/*
 * Feeds the endless mode's enemy team: it picks a group of pillar blueprints from a fixed table by
 * score, turns each blueprint's segment types into segment stats, and spawns them one after
 * another on a timer, mixed with timed boss waves. The constructor builds the table and calls
 * SetDifficulty, which derives the group index, launch count, delays and boss timing from the
 * score. Each Update counts the timers down by _game.Elapsed and calls LaunchBattlepillar, which
 * spawns the prepared pillar and then calls NewBattlepillar. NewBattlepillar dequeues the next
 * blueprint (QueueNewList refills the queue when it is empty) and resets the delay before the next
 * launch. While any boss is on the field, pillar launches and the boss countdown stop, and a
 * breather period is armed for afterwards.
 */
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	/// <summary>
	/// Runs as a game component, so the engine drives Update every frame; all spawning goes through
	/// the EndlessGameState passed to the constructor.
	/// </summary>
	public class EndlessPillarBuilderComponent : BaseGameComponent
	{
		SegmentStatManager _segmentStatManager;
		/// <summary>
		/// Segment stats for team 2 taken from the battle's setup conditions; StatsFromTypeList
		/// looks up each segment type and level here.
		/// </summary>
		public List<SegmentStats> AvailableSegments;
		
		/// <summary>
		/// Blueprints still waiting in the current group, in table order; it is rebuilt from
		/// Pillars[_pillarList] once it runs dry.
		/// </summary>
		protected Queue<List<SegmentType>> _pillarsToBuild;
		/// <summary>
		/// Stats of the pillar that will be spawned on the next launch; null until the first
		/// NewBattlepillar call.
		/// </summary>
		protected List<SegmentStats> _currentPillarStats;
		/// <summary>
		/// Time left before the next launch; LaunchBattlepillar runs once it is zero or below.
		/// </summary>
		float _hesitationCounter;

		/// <summary>
		/// Base delay per pillar, set by SetDifficulty, never below 0.75.
		/// </summary>
		float _buildHesitation;
		/// <summary>
		/// Extra delay for each segment of the next pillar, so longer pillars wait longer.
		/// </summary>
		float _segmentHesitation;

		readonly EndlessGameState _battlefield;

		/// <summary>
		/// Lowest group index used once the score has wrapped past the end of the table; it grows
		/// with the loop count and is capped at 5.
		/// </summary>
		int _minimumListIndex;
		/// <summary>
		/// Index into Pillars of the group currently being queued.
		/// </summary>
		int _pillarList;
		/// <summary>
		/// Number of times the score has run past the table, capped at 2; it is added to
		/// _pillarsToLaunch.
		/// </summary>
		int _pillarLoopMod;
		/// <summary>
		/// Total bosses spawned so far; it picks the next boss type (modulo 5) and scales boss time
		/// and the boss multiplier.
		/// </summary>
		int _bossCount;
		/// <summary>
		/// Countdown length that _bossCounter is reset to after each boss wave.
		/// </summary>
		int _bossTime;

		/// <summary>
		/// Set to 10 while bosses are alive; while it is above zero, each launch sends a single
		/// pillar instead of _pillarsToLaunch.
		/// </summary>
		float _breatherCounter;

		/// <summary>
		/// Pillars sent per launch once no breather is running; ranges from 1 to 5 (3 from the
		/// score plus up to 2 from _pillarLoopMod).
		/// </summary>
		int _pillarsToLaunch = 1;

		/// <summary>
		/// Table of groups, each a list of pillar blueprints, each an ordered list of segment
		/// types.
		/// </summary>
		public List<List<List<SegmentType>>> Pillars;

		/// <summary>
		/// Countdown to the next boss wave; starts at 60 and ticks only while no boss is alive.
		/// </summary>
		float _bossCounter = 60;

		/// <summary>
		/// Set once the score passes 200000, so the paired Garden bosses are spawned only one time.
		/// </summary>
		bool _doubleBoss;
		/// <summary>
		/// Delay between the first and second Garden boss of that pair; while above zero, Update
		/// does nothing else.
		/// </summary>
		float _doubleBossCounter;
		/// <summary>
		/// Bosses spawned per wave, ceiling of _bossCount / 5 and at least 1.
		/// </summary>
		int _bossMultiplier;

		/// <summary>
		/// Value of _timeUntilNextBoss at the start of the frame, used to send UpdateBossTime only
		/// when the whole number changes.
		/// </summary>
		int _lastBossTime;
		/// <summary>
		/// Whole-unit countdown shown for the next boss, clamped to zero or above.
		/// </summary>
		int _timeUntilNextBoss;

		Skin _skin;
		/// <summary>
		/// Level for non-head segments, recomputed from the score in StatsFromTypeList.
		/// </summary>
		int _segmentLevel;

		public EndlessPillarBuilderComponent (JalrezaGame game, EndlessGameState battlefield) : base(game)
		{
			_battlefield = battlefield;

			// The stat manager service is used only by MakeStats.
			_segmentStatManager = _game.Services.GetService<SegmentStatManager> ();
			
			_skin = Skin.Red;
			
			AvailableSegments = battlefield.SetupConditions.Team2.AvailableSegments;
			
			// The group index is _pillarList, which SetDifficulty derives from score / 25000; each
			// inner list is one pillar, and every blueprint here ends with a BasicHead.
			Pillars = new List<List<List<SegmentType>>> { 
					new List<List<SegmentType>> { 
						new List<SegmentType>() {
							// Group 0 uses only Armor, Feet, Gun and the head.
							SegmentType.Armor, // 0
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() {
							SegmentType.Feet, // 1
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() {
							SegmentType.Feet, // 2
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() {
							SegmentType.Armor, // 3
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() {
							SegmentType.Feet, // 4
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() {
							SegmentType.Feet, // 5
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>> {
						new List<SegmentType>() { // 6
							// Group 1 adds Cannon to the armored pillars; its entries come in
							// identical pairs.
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 7
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 8
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 9
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 10
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 11
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 12
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 13
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() { // 18
						new List<SegmentType>() {
							// Group 2 repeats the blueprints of group 1.
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 19
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 20
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 21
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 22
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 23
							SegmentType.Armor,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 24
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 25
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>> { 
						new List<SegmentType>() { // 26
							// Group 3 moves to Carapace-based pillars carrying Medic, Spikes and
							// Honey.
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Medic,
							SegmentType.Spikes,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 27
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 28
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 29
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Medic,
							SegmentType.Spikes,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 30
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 31
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Honey,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>> { 
						new List<SegmentType>() { // 32
							// Group 4 mixes Carapace pillars with Grenade, Spikes, Honey and
							// Medic.
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Carapace,
							SegmentType.Honey,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 33
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Carapace,
							SegmentType.Spikes,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 34
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 35
							SegmentType.Carapace,
							SegmentType.Feet,
							SegmentType.Grenade,
							SegmentType.Grenade,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 36
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Spikes,
							SegmentType.Grenade,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 37
							SegmentType.Carapace,
							SegmentType.Medic,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 38
							SegmentType.Feet,
							SegmentType.Carapace,
							SegmentType.Grenade,
							SegmentType.Grenade,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 39
							SegmentType.Carapace,
							SegmentType.Medic,
							SegmentType.Honey,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 40
							// Group 5 puts Mines at the bottom of every pillar.
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 41
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 42
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Grub,
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 43
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 44
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 45
							// Group 6 repeats group 5 and then adds seven short pillars made of
							// one Grub and a head.
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 46
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 47
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Grub,
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 48
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 49
							SegmentType.Mines,
							SegmentType.Armor,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 50
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 51
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 52
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 53
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 54
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 55
							SegmentType.Grub,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 56
							SegmentType.Grub,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() { 
						new List<SegmentType>() { // 57
							// Group 7 uses double Armor pillars with Mines, Cannon, Honey, Spikes
							// and Bellows.
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Honey,
							SegmentType.Cannon,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 58
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Cannon,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 59
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 60
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 61
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Cannon,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 62
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Mines,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 63
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Spikes,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 64
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Honey,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 65
							// Group 8 stacks Carapace and Armor under Gun or Grenade tops.
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 66
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 67
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 68
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 69
							SegmentType.Carapace,
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Grenade,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 70
							// Group 9 brings in FlameThrower and Bellows on short pillars.
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.Grenade,
							SegmentType.Bellows,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 71
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.Gun,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 72
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 73
							SegmentType.Armor,
							SegmentType.Carapace,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 74
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 75
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 76
							SegmentType.Carapace,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 77
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 78
							// Group 10 uses Missile-heavy pillars, followed by two twin-Gun
							// pillars.
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 79
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 80
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 81
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 82
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 83
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.Gun,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 84
							// Group 11 combines Missile, Cannon, Medic and FlameThrower
							// blueprints.
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.Missile,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 85
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Cannon,
							SegmentType.Cannon,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 86
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 87
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 88
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Missile,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 89
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Missile,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 90
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Missile,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 91
							SegmentType.Armor,
							SegmentType.Grenade,
							SegmentType.Missile,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 92
							SegmentType.Armor,
							SegmentType.Gun,
							SegmentType.Missile,
							SegmentType.BasicHead
						}
					},
					new List<List<SegmentType>>() {
						new List<SegmentType>() { // 93
							// Group 12 is the last group: Feet and Medic bases under paired
							// FlameThrower, Honey or Bellows tops.
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.FlameThrower,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 94
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 95
							SegmentType.Feet,
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Bellows,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 96
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.FlameThrower,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 97
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 98
							SegmentType.Feet,
							SegmentType.Medic,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Bellows,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 99
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.FlameThrower,
							SegmentType.FlameThrower,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 100
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Honey,
							SegmentType.Honey,
							SegmentType.BasicHead
						}, new List<SegmentType>() { // 101
							SegmentType.Feet,
							SegmentType.Armor,
							SegmentType.Armor,
							SegmentType.Medic,
							SegmentType.Bellows,
							SegmentType.Bellows,
							SegmentType.BasicHead
						}
					}
			};
			
			// Sets the group index, launch count, delays and boss timing from the score at
			// construction; _bossTime is still zero here, so it becomes 60.
			SetDifficulty();
		}

		/// <summary>
		/// Prepares the next pillar and the delay before it is launched; LaunchBattlepillar calls
		/// it after each spawn.
		/// </summary>
		public void NewBattlepillar ()
		{
			// An empty or missing queue is refilled from the current group, so blueprints cycle
			// through the group without end.
			if (_pillarsToBuild == null || _pillarsToBuild.Count <= 0)
			{
				QueueNewList ();
			}
			// Types with no matching stats are dropped during conversion, so the stored pillar can
			// be shorter than its blueprint.
			_currentPillarStats = StatsFromTypeList (_pillarsToBuild.Dequeue ());
			// Delay = base delay + segment delay × resolved segments; for example 4 + 1 × 6 = 10
			// for a six-segment pillar at score 0.
			_hesitationCounter = _buildHesitation;
			
			foreach (SegmentStats segment in _currentPillarStats)
			{
				_hesitationCounter += _segmentHesitation;
			}
		}

		/// <summary>
		/// Per-frame driver: it runs either the second-boss delay, the normal launch and boss
		/// timers (only when no boss is alive), or arms the breather while bosses fight, and then
		/// reports the boss countdown.
		/// </summary>
		public override void Update ()
		{
			base.Update ();

			// Remembers last frame's countdown so the report at the end is sent only on change.
			_lastBossTime = _timeUntilNextBoss;

			// While the second Garden boss is pending, no pillar or boss timers run.
			if (_doubleBossCounter > 0)
			{
				_doubleBossCounter -= _game.Elapsed;
				if (_doubleBossCounter <= 0)
				{
					// The second Garden boss appears 50 screen units above the boss start point so
					// it does not overlap the first.
					Vector2 spawnSpot = new Vector2(_battlefield.BossStart.X, _battlefield.BossStart.Y - (float)new ScreenUnit(50));
					_battlefield.AddBoss (BossType.Garden, spawnSpot);
				}
				// The countdown shows the truncated time left before that second boss.
				_timeUntilNextBoss = (int)_doubleBossCounter;
			}
			else if (_battlefield.Bosses.Count <= 0)
			{
				// The breather only counts down while the field is clear of bosses.
				if (_breatherCounter > 0)
				{
					_breatherCounter -= _game.Elapsed;
				}
				// The first time the score passes 200000, one Garden boss spawns now and a second
				// follows 5 units of elapsed time later through _doubleBossCounter.
				if (_battlefield.Score > 200000 && ! _doubleBoss)
				{
					_doubleBoss = true;
					_doubleBossCounter = 5;
					_battlefield.AddBoss (BossType.Garden);
				}

				// Launches wait until the delay set by the last NewBattlepillar has run out.
				if (_hesitationCounter > 0)
				{
					_hesitationCounter -= _game.Elapsed;
				}
				else
				{
					// Right after a boss fight only one pillar goes out per launch, until the
					// 10-unit breather has elapsed.
					if (_breatherCounter > 0)
					{
						LaunchBattlepillar ();
					}
					else
					{
						// Each LaunchBattlepillar call spawns the prepared pillar and prepares the
						// next, so n calls send n different pillars. On the first launch no pillar
						// is prepared yet, so the first call only prepares one.
						for (int i = 0; i < _pillarsToLaunch; i++)
						{
							LaunchBattlepillar ();
						}
					}
				}
				
				// The boss countdown is paused while any boss is alive, because this whole branch
				// is skipped then.
				if (_bossCounter > 0)
				{
					_bossCounter -= _game.Elapsed;
					_timeUntilNextBoss = (int)_bossCounter;
				}
				else
				{
					// Restarts the countdown from the current _bossTime for the next wave.
					_bossCounter = _bossTime;

					// With _bossMultiplier 2, two bosses spawn, stacked 0 and 50 screen units
					// above the boss start point.
					for (int i = 0; i < _bossMultiplier; i++)
					{
						Vector2 spawnSpot = new Vector2(_battlefield.BossStart.X, _battlefield.BossStart.Y - (float)new ScreenUnit(i * 50));
						// Boss types cycle Garden, Jungle, Spooky, Junk, Robot1 by total bosses
						// spawned; for example the seventh boss (_bossCount 6) is a Jungle boss.
						switch (_bossCount % 5)
						{
							case 0:
								_battlefield.AddBoss (BossType.Garden, spawnSpot);
								break;
							case 1:
								_battlefield.AddBoss (BossType.Jungle, spawnSpot);
								break;
							case 2:
								_battlefield.AddBoss (BossType.Spooky, spawnSpot);
								break;
							case 3:
								_battlefield.AddBoss (BossType.Junk, spawnSpot);
								break;
							case 4:
								_battlefield.AddBoss (BossType.Robot1, spawnSpot);
								break;
							default:
								break;
						}
						_bossCount++;
					}
				}
			}
			else if (_breatherCounter < 10)
			{
				// Bosses are present: arm a 10-unit breather that starts counting once they are
				// gone.
				_breatherCounter = 10;
			}

			// Floating countdowns can go below zero before the reset, so the shown value is
			// clamped.
			if (_timeUntilNextBoss < 0)
			{
				_timeUntilNextBoss = 0;
			}
			// Because the value is an int, the battlefield is notified about once per whole unit
			// rather than every frame.
			if (_lastBossTime != _timeUntilNextBoss)
			{
				_battlefield.UpdateBossTime (_timeUntilNextBoss);
			}
		}

		/// <summary>
		/// Spawns the prepared pillar if team 2 has fewer than 30 units; otherwise it may force an
		/// early boss.
		/// </summary>
		public void LaunchBattlepillar ()
		{
			// At 30 or more team 2 units nothing is spawned, and the launch delay stays at or
			// below zero, so the attempt repeats on the next frame.
			if (_battlefield.Team2Units.Count < 30)
			{
				// Null only before the first pillar is prepared; that call just prepares one.
				if (_currentPillarStats != null)
					_battlefield.SpawnBattlepillar (_currentPillarStats, Team.Endless);
				
				// Prepares the next blueprint and resets _hesitationCounter, which also sets the
				// delay between pillars launched in the same frame loop.
				NewBattlepillar ();
			}
			else if (_battlefield.Bosses.Count < 3)
				_bossCounter = 0;
		}

		/// <summary>
		/// Loads every blueprint of group _pillarList, in table order, as the new queue.
		/// </summary>
		public void QueueNewList ()
		{
			_pillarsToBuild = new Queue<List<SegmentType>> (Pillars [_pillarList]);
		}
		
		/// <summary>
		/// Derives the group index, pillars per launch, both launch delays, boss time and boss
		/// multiplier from the current score and boss count.
		/// </summary>
		public void SetDifficulty ()
		{
			int score = _battlefield.Score;
			// One group per 25000 points, rounded with Math.Round's default to-even rule; for
			// example 60000 gives 2.4, so group 2, and 37500 gives 1.5, so group 2.
			_pillarList = (int)Math.Round (score / 25000f);

			// Past the last of the 13 groups, the index wraps, and each full pass over the table
			// adds one pillar per launch.
			if (_pillarList >= Pillars.Count)
			{
				_pillarLoopMod = _pillarList / Pillars.Count;
				// The modulo and offset use _minimumListIndex from an earlier call; for example
				// score 400000 gives index 16, loop 1, and 16 % 13 = 3, so group 3.
				_pillarList %= (Pillars.Count - _minimumListIndex);
				_pillarList += _minimumListIndex;

				// From the third pass on (index 39 and up, about score 962500), the loop bonus
				// stays at 2 and the excess raises the lowest group used, up to group 5.
				if (_pillarLoopMod > 2)
				{
					_minimumListIndex = _pillarLoopMod - 2;
					
					if (_minimumListIndex > 5)
						_minimumListIndex = 5;

					_pillarLoopMod = 2;
				}
			}

			// Base pillars per launch: 1 up to score 500000, 2 up to 1000000, 3 above.
			if (score > 1000000)
			{
				_pillarsToLaunch = 3;
			}
			else if (score > 500000)
			{
				_pillarsToLaunch = 2;
			}
			else
			{
				_pillarsToLaunch = 1;
			}

			// For example score 600000 gives index 24, loop 1, group 11 and 2 + 1 = 3 pillars per
			// launch.
			_pillarsToLaunch += _pillarLoopMod;
			
			// Score / 25000 is integer division, so the per-segment delay drops 0.05 for each full
			// 25000 points: 60000 gives 0.9, and from 500000 it is 0.
			_segmentHesitation = 1 - ((_battlefield.Score / 25000) * 0.05f);

			if (_segmentHesitation < 0)
				_segmentHesitation = 0;
			
			// The division is done on ints before the float conversion, so scoreSteps is always a
			// whole number of 50000-point steps.
			float scoreSteps = score / (50000);

			// Base delay falls from 4 in steps that get smaller: 0.1 per step to 3 at step 10,
			// 0.05 to 2.5 at step 20, 0.025 to 2.25 at step 30, then 0.01 per step.
			if (scoreSteps <= 10)
			{
				_buildHesitation = 4 - scoreSteps * 0.1f;
			}
			else if (scoreSteps <= 20)
			{
				_buildHesitation = 3 - (scoreSteps - 10) * 0.05f;
			}
			else if (scoreSteps <= 30)
			{
				_buildHesitation = 2.5f - (scoreSteps - 20) * 0.025f;
			}
			else
			{
				_buildHesitation = 2.25f - (scoreSteps - 30) * 0.01f;
			}

			// Multi-pillar launches stretch the delay by count / 2; for example score 600000 gives
			// step 12, so 2.9 × 3 / 2 = 4.35.
			if (_pillarsToLaunch > 1)
			{
				_buildHesitation *= _pillarsToLaunch / 2f;
			}

			// The floor keeps at least 0.75 between launches however high the score gets.
			if (_buildHesitation < 0.75f)
				_buildHesitation = 0.75f;

			// _bossTime starts at zero, so the first call sets 60; later calls shorten it as
			// _bossCount grows, down to 10 from 35 bosses on.
			if (_bossTime < 1)
			{
				_bossTime = 60;
			}
			else if (_bossCount < 5)
			{
				_bossTime = 45;
			}
			else if (_bossCount < 8)
			{
				_bossTime = 30;
			}
			else if (_bossCount < 20)
			{
				_bossTime = 20;
			}
			else if (_bossCount < 35)
			{
				_bossTime = 15;
			}
			else
			{
				_bossTime = 10;
			}

			// For example 7 bosses spawned gives ceiling(1.4) = 2 bosses per wave.
			_bossMultiplier = (int)Math.Ceiling (_bossCount / 5f);

			if (_bossMultiplier < 1)
				_bossMultiplier = 1;
		}

		/// <summary>
		/// Turns a blueprint into segment stats by finding, for each type in order, the entry in
		/// AvailableSegments with the needed level.
		/// </summary>
		public List<SegmentStats> StatsFromTypeList (List<SegmentType> segmentTypes)
		{
			int score = _battlefield.Score;
			// Score bands set the body segment level: 3 below 200000, 4 below 400000, 5 below
			// 700000, 6 above.
			if (score < 200000)
			{
				_segmentLevel = 3;
			}
			else if (score < 400000)
			{
				_segmentLevel = 4;
			}
			else if (score < 700000)
			{
				_segmentLevel = 5;
			}
			else
			{
				_segmentLevel = 6;
			}
			
			var newSegmentStats = new List<SegmentStats> ();
			SegmentStats segment;

			for (byte i = 0; i < segmentTypes.Count; i++)
			{
				var segType = segmentTypes[i];

				// The head's level depends on the pillar length, not the score; the count includes
				// the head itself.
				if (segType == SegmentType.BasicHead)
				{
					// Fewer segments than Constants.Level2HeadSegmentCount gives a level 1 head,
					// fewer than Level3HeadSegmentCount a level 2 head, and anything longer a
					// level 3 head.
					if (segmentTypes.Count < Constants.Level2HeadSegmentCount)
						segment = AvailableSegments.Find (delegate(SegmentStats s) {
							return s.Type == segType && s.Level == 1;
						});
					else if (segmentTypes.Count < Constants.Level3HeadSegmentCount)
						segment = AvailableSegments.Find (delegate(SegmentStats s) {
							return s.Type == segType && s.Level == 2;
						});
					else
						segment = AvailableSegments.Find (delegate(SegmentStats s) {
							return s.Type == segType && s.Level == 3;
						});
				}
				else
					segment = AvailableSegments.Find (delegate(SegmentStats s) {
						// Every other segment uses the score-based level set above.
						return s.Type == segType && s.Level == _segmentLevel;
					});

				// List.Find returns the default value when nothing matches, so a type or level
				// missing from AvailableSegments is skipped rather than added.
				if (segment != null)
					newSegmentStats.Add (segment);
			}

			return newSegmentStats;
		}

		/// <summary>
		/// Builds stats for a single segment type through the stat manager, for the Endless team
		/// with the red skin, at the same score-based level as StatsFromTypeList.
		/// </summary>
		public SegmentStats MakeStats (SegmentType segmentType)
		{
			// Same thresholds as _segmentLevel: level 3 below 200000, 4 below 400000, 5 below
			// 700000, otherwise 6.
			int score = _battlefield.Score;
			if (score < 200000)
			{
				return _segmentStatManager.MakeStats(segmentType, Team.Endless, 3, true, _skin);
			}
			else if (score < 400000)
			{
				return _segmentStatManager.MakeStats(segmentType, Team.Endless, 4, true, _skin);
			}
			else if (score < 700000)
			{
				return _segmentStatManager.MakeStats(segmentType, Team.Endless, 5, true, _skin);
			}
			return _segmentStatManager.MakeStats(segmentType, Team.Endless, 6, true, _skin);
		}
	}
}
