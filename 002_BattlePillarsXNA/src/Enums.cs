/*
 * Shared enumerations and integer constants naming game modes, camera settings, damage and weather
 * kinds, currencies, unit and boss actions, weapon zones and projectiles, segments, teams,
 * purchases, rewards, tips and AI strategies. Most enums number their members from 0 in
 * declaration order, so inserting or reordering a member shifts the numeric value of every member
 * after it. NotificationId starts at 1. Tips and MessageTypes assign each value explicitly, and
 * both skip some numbers.
 */
using System;

namespace BattlePillars.XNA
{
	public enum GameMode
	{
		Campaign = 0,
		Endless,
		Multiplayer,
		TestZone,
		Title
	}
	
	public enum CameraMode
	{
		Free = 0,
		FollowPlayer,
		FollowAI
	}

	public enum CameraDistance
	{
		Sky = 0,
		Far,
		Normal,
		Near
	}

	public enum BattlefieldMode
	{
		Normal = 0,
		LeafChallenge
	}

	public enum DamageType
	{
		Normal = 0,
		Fire,
		Poison,
		Blast,
		Poop,
		Lightning,
		ToxicHoney,
		Mandatory,
		DeathRay
	}
	
	/// <summary>
	/// With [Flags], values are meant to be combined bitwise. NightmareSky's value of 3 equals Rain
	/// | Lightning, so HasFlag(Weather.Rain) and HasFlag(Weather.Lightning) are both true for it.
	/// </summary>
	[Flags]
	public enum Weather
	{
		None				= 0,
		Rain				= 1,
		Lightning			= 2,
		NightmareSky		= 3
	}

	public enum CurrencyType
	{
		Default = 0,
		Apples,
		StarFruit
	}

	public enum ExplosionType
	{
		None = 0,
		Cannon,
		MachineGun,
		Grenade,
		Napalm,
		Heal,
		Magma
	}

	public enum FruitType
	{
		Default = 0,
		Green,
		Gold,
		Posion,
		Health,
		Starfruit,
	}

	public enum PillarAction
	{
		Moving = 0,
		Stopped,
		Dying,
		Attacking
	}

	public enum BossAction
	{
		Moving = 0,
		Stopped,
		Dying,
		Biting,
		Roar,
		Hit,
		Attacking,
		Honey,
		Spiders,
		Magma,
		Missiles,
		Flying,
		Rising
	}

	public enum ZoneType
	{
		Napalm = 0,
		Honey,
		Raygun,
		Mines,
		Swarm_LV1,
		Swarm_LV2,
		Swarm_LV3,
		Flames_LV1,
		Flames_LV2,
		Flames_LV3,
		Air_LV1,
		Air_LV2,
		Air_LV3,
		Poop,
		ToxicHoney,
		Lightning,
		Beam,
		FinalBeam
	}

	public enum CollectibleType
	{
		Leaf = 0,
		Apple,
		Starfruit
	}

	public enum ProjectileType
	{
		None = 0,
		Grenades_LV1,
		Grenades_LV2,
		Grenades_LV3,
		Spikes_LV1,
		Honey,
		Missile_LV1,
		Missile_LV2,
		Missile_LV3,
		Poop,
		Cannonball,
		ToxicHoney,
		Boss_Spikes,
		Boss_MagmaBall,
		Boss_Missile
	}

	public enum SegmentType
	{
		BasicHead = 0,
		DevHead,
		Cannon,
		Armor,
		Feet,
		Gun,
		Grenade,
		Medic,
		Carapace,
		Spikes,
		Grub,
		Honey,
		Bellows,
		Mines,
		FlameThrower,
		Missile
	}

	public enum SegmentCategory
	{
		Upgrade = 0,
		Head,
		Weapon,
		ZoneWeapon,
		Special,
		PassiveOngoing
	}

	public enum SegmentRole
	{
		Defense = 0,
		Attack,
		Support
	}
	
	public enum Team
	{
		Player1 = 0,
		Player2,
		Garden,
		Robot,
		Junk,
		Jungle,
		Spooky,
		Endless
	}

	public enum ExpendableType
	{
		Squirrel = 0,
		Bird,
		Turtle
	}

	public enum UpgradeMenuTabType
	{
		Segments = 0,
		Base,
		Expendables,
		Skins,
		Apples
	}

	public enum BaseUpgradeType
	{
		Defense = 0,
		Gun,
		Production
	}

	public enum EffectType
	{
		Heal = 0,
		Damage,
		Slow,
		Explode,
		Blow
	}

	public enum TreeTopColor
	{
		Default = 0,
		Alternate1,
		Alternate2
	}

	public enum Facing
	{
		Right = 0,
		Left
	}

	public enum PurchaseResult
	{
		Unlocked = 0,
		Success,
		MaxedOut,
		NotEnoughCurrency,
		Error,
		InvalidCurrency
	}

	public enum EnvironmentType
	{
		Garden = 0,
		Jungle,
		Spooky,
		Junk,
		Robot,
		Glitch
	}

	public enum LevelState
	{
		Locked = 0,
		JustUnlocked,
		Unlocked,
		Completed,
		JustCompleted
	}

	public enum NotificationId
	{
		DailyReward = 1,
		Hatch,
		Bundle,
		EndingSoon
	}

	public enum ChallengeType
	{
		Time = 0,
		Segment,
		Size,
		Leaf,
		Production,
		Collect
	}

	public enum AllowedUpgrades
	{
		Personal = 0,
		Minimum,
		Maximum
	}

	public enum Hat
	{
		None = 0,
		Wizard,
		TopHat,
		Shaman,
		CoolDude
	}

	/// <summary>
	/// These are integer constants rather than an enum, so they can be compared directly with plain
	/// int values. Request and response pairs take consecutive numbers, such as 3 and 4 for the
	/// segment stats pair. The numbers 9, 13 and 14 are not assigned.
	/// </summary>
	public static class MessageTypes
	{
		public const int RequestBattlefieldSetupConditions = 1,
		RespondBattlefieldSetupConditions = 2,
		
		RequestSelectedSegmentStats = 3,
		RespondSelectedSegmentStats = 4,

		QueuePillar = 5,
		JoinGame = 6,
		KillUnits = 7,
		SyncBaseHealth = 8,
		ExpendableUsed = 10,

		RequestMatchStart = 11,
		RespondMatchStart = 12,
		ReadyForRematchSetup = 15,

		RequestOpponentInfo = 16,
		RespondOpponentInfo = 17,

		TestMessage = 18;
	}

	/// <summary>
	/// Implicit numbering runs from FacebookShare at 0 to DisableAds at 16, with Apples1 through
	/// Apples6 at 3 to 8 and Starfruit1 through Starfruit6 at 9 to 14.
	/// </summary>
	public enum PurchaseType
	{
		FacebookShare = 0,
		BeldaRexApp,
		BeldaRexVid,
		Apples1,
		Apples2,
		Apples3,
		Apples4,
		Apples5,
		Apples6,
		Starfruit1,
		Starfruit2,
		Starfruit3,
		Starfruit4,
		Starfruit5,
		Starfruit6,
		Bundle,
		DisableAds
	}
	
	/// <summary>
	/// ApplesX5 through ApplesX50 take values 0 to 9 in steps of five apples, followed by Turtle at
	/// 10, Squirrel at 11, Bird at 12 and StarfruitX1 at 13.
	/// </summary>
	public enum DailyReward
	{
		ApplesX5 = 0,
		ApplesX10,
		ApplesX15,
		ApplesX20,
		ApplesX25,
		ApplesX30,
		ApplesX35,
		ApplesX40,
		ApplesX45,
		ApplesX50,
		Turtle,
		Squirrel,
		Bird,
		StarfruitX1
	}

	/// <summary>
	/// Because every member has an explicit value, adding a member in the middle leaves the
	/// existing numbers unchanged. The numbers 3 and 4 are not assigned.
	/// </summary>
	public enum Tips
	{
		Tutorial = 1,
		FirstBaseUpgrade = 2,
		SegmentSelect = 5,
		Store = 6,
		Slots = 7,
		Allies = 8,
		ProductionButton = 9,
		BonusChallenges = 10,
		TestZone = 11,
		Endless = 12,
		GoldSkin = 13,
		MoreGames = 14,
		Facebook = 15,
		ContestRules = 16,
		ContestGetReady = 17,
		ContestStarted = 18,
		BronzeSkin = 19,
		SilverSkin = 20,
		JungleUnlocked = 21,
		SpookyUnlocked = 22,
		JunkUnlocked = 23,
		RobotUnlocked = 24,
		FirstNightmare = 25,
		SkeletonSkin = 26,
		NightmareUnlocked = 27,
		RaidIntro = 28,
		RaidVisited = 29,
		FirstRaidVictory = 30,
		FirstRaidDefeat = 31,
		UpgradeFirstVisit = 32,
		FirstRaidAttempt = 33,
		BuyNightmare = 34
	}

	public enum AIStrategies
	{
		None = 0,
		Preferred,
		Derp,
		Rush,
		TankRush,
		BigPillars,
		CrowdControl,
		BaseDefense,
		FastPillars
	}
}
