/*
 * Builds the full stat block for one segment from its type, team, level and skin, then fills in
 * its localized details and buzz text. MakeStats does most of the work. It turns the level into a
 * 1–3 tier and a prestige flag, sets shared defaults and overrides them per segment type. It then
 * applies the skin's modifiers and unit scaling, and uses the Setup methods to push team, range,
 * damage and skin damage modifiers into any nested projectile, zone, explosion and ongoing-effect
 * stats. SetupDPSandText runs last because it reads the scaled values, while MakePlayerStats and
 * AddHeadsToAvailableState feed MakeStats from save data or from fixed head levels.
 */
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Keeps only the two services passed in at construction; each call to MakeStats builds a new
    /// SegmentStats and new nested stats objects, so the caller owns what is returned.
    /// </summary>
    public class SegmentStatManager
    {
        /// <summary>
        /// Base health for every segment before the type overrides; the Carapace buzz text also
        /// subtracts it to show health gained over this baseline.
        /// </summary>
        public const int DefaultHealth = 10;

        /// <summary>
        /// Source of unlock state, saved level and team skin, read only by MakePlayerStats.
        /// </summary>
        private SaveGameManager _saveGameManager;
        /// <summary>
        /// Supplies the localized templates whose &lt;AMOUNT&gt; placeholder SetupDPSandText
        /// replaces.
        /// </summary>
        LanguageService _languageService;

        public SegmentStatManager(SaveGameManager saveGameManager, LanguageService languageService)
        {
            _saveGameManager = saveGameManager;
            _languageService = languageService;
        }

        /// <summary>
        /// Appends three unlocked BasicHead entries at levels 1, 2 and 3 without reading save data;
        /// no level exceeds 3, so none is prestige. The list is changed in place and its existing
        /// entries are kept.
        /// </summary>
        public void AddHeadsToAvailableState(List<SegmentStats> availableSegments, Team team, Skin skin)
        {
            availableSegments.Add(MakeStats(SegmentType.BasicHead, team, 1, true, skin));
            availableSegments.Add(MakeStats(SegmentType.BasicHead, team, 2, true, skin));
            availableSegments.Add(MakeStats(SegmentType.BasicHead, team, 3, true, skin));
        }

        /// <summary>
        /// Reads the unlock status, the saved level and the team's skin (which also depends on
        /// multiplayer) from the save manager, then hands them to MakeStats; with the default
        /// arguments this builds Player1's single-player stats.
        /// </summary>
        public SegmentStats MakePlayerStats(SegmentType type, bool multiplayer = false, Team team = Team.Player1)
        {
            bool unlocked = _saveGameManager.UnlockedSegments.Contains(type);
            int level = _saveGameManager.GetPlayerSegmentLevel(type);
            Skin skin = _saveGameManager.GetTeamSkin(team, multiplayer);
            return MakeStats(type, team, level, unlocked, skin);        
        }

        /// <summary>
        /// Levels wrap every three: levels 1–3 are tiers 1–3, and levels 4–6 are the prestige
        /// versions of those tiers. The type cases work in raw units; only after the switch are
        /// skin modifiers applied and Speed and Range converted with SpeedUnit and SegmentSize. Any
        /// value derived from Range inside a case therefore uses the unscaled range.
        /// </summary>
        public SegmentStats MakeStats(SegmentType type, Team team, int level, bool unlocked, Skin skin)
        {
            SegmentStats stats = new SegmentStats();
            stats.Level = level;
            // Maps the level to a tier of 1..3. Level 5 gives 5 % 3 = 2, and level 6 gives 0,
            // which becomes 3. Level 0 also becomes 3, so a zero level lands on the top tier.
            stats.ModLevel = level % 3 == 0 ? 3 : level % 3;
            if (level > 3)
            {
                // Only levels 4 and up are prestige.
                stats.Prestige = true;
            }
            stats.Unlocked = unlocked;
            stats.Team = team;
            stats.Type = type;
            // Defaults shared by all types; each case below overrides only what differs, and every
            // field a case leaves alone keeps these values.
            stats.Cost = 50;
            stats.BiteDamage = 0.25f;
            stats.Health = DefaultHealth;

            if (stats.Prestige)
            {
                // A prestige segment gains health equal to its tier, e.g. level 5 gets 10 + 2 =
                // 12, but several cases overwrite Health outright.
                stats.Health += stats.ModLevel;
            }

            // Negative base speed slows the worm; after the skin bonus it is scaled by SpeedUnit
            // and later goes into the negative details text.
            stats.Speed = -0.5f;
            // The asset key uses the tier, so levels 2 and 5 share an element name; only Name
            // tells prestige apart.
            stats.ElementName = "segment_" + type.ToString().ToLower() +  "_lv" + stats.ModLevel;
            stats.Name = GetName(type, team, level);
            if (stats.Prestige)
            {
                // GetName wraps the level itself, and this suffix then marks prestige, e.g. Cannon
                // level 4 becomes cannon_lv1_prestige.
                stats.Name += "_prestige";
            }

            switch (type)
            {
                case SegmentType.Armor:
                    stats.Role = SegmentRole.Defense;
                    stats.Category = SegmentCategory.Upgrade;
                    stats.Armor = stats.Level;
                    break;
                // Heads have no health or cost of their own; zero health stays zero after the
                // skin's HealthMod, so no health line is added to their text.
                case SegmentType.BasicHead:
                case SegmentType.DevHead:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.Head;
                    stats.RechargeTime = 1.25f;
                    stats.Health = 0;
                    stats.Cost = 0;
                    break;
                case SegmentType.Cannon:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.Weapon;
                    // A non-prestige Cannon at level 2 gets range 10, damage 7.45 and recharge
                    // 4.5.
                    stats.Range = 8 + stats.Level;
                    stats.Damage = 5.45f + stats.Level;
                    stats.RechargeTime = 4.5f;

                    // Prestige trades damage per target for more targets. Level 6 (tier 3) gets
                    // range 14 + 4.5 = 18.5, recharge 1.5, three targets and (5.45 + 4.5) / 3 ≈
                    // 3.32 each. At level 4 Multitarget is 1, so the division leaves 6.95
                    // unchanged.
                    if (stats.Prestige)
                    {
                        stats.Range += stats.Level * 0.75f;
                        stats.RechargeTime = 4.5f - stats.ModLevel;
                        stats.Multitarget = stats.ModLevel;
                        stats.Damage = (5.45f + stats.ModLevel * 1.5f) / stats.Multitarget;
                    }

                    stats.HitGraphic = ExplosionType.Cannon;
                    stats.Cost = 65;
                    break;
                case SegmentType.Grenade:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.Weapon;
                    // Level 1 gives range 7, direct damage 4 and blast damage 0.7 + 0.75 = 1.45;
                    // SetupExplosionStats later scales the blast damage with the skin.
                    stats.Range = 6.25f + stats.Level * 0.75f;
                    stats.Damage = 3 + stats.Level;
                    stats.RechargeTime = 3.5f;
                    stats.ProjectileStartFrame = 13;
                    stats.Cost = 75;

                    stats.ProjectileStats = new ProjectileStats()
                    {
                        Time = 1f,
                        Arc = (float)new ScreenUnit(100f),
                        MustLand = true,
                        ExplosionStats = new ExplosionStats()
                        {
                            Type = ExplosionType.Grenade,
                            Damage = 0.7f + .75f * stats.Level,
                            Radius = (float)new ScreenUnit(100f),
                            DamageType = DamageType.Blast
                        }
                    };

                    // Tier 3 (levels 3 and 6) changes the blast to napalm and leaves a fire zone
                    // behind; because its damage type is Fire, SetupZoneStats applies both
                    // DamageMod and FireDamageMod to its Amount.
                    if (stats.ModLevel == 3)
                    {
                        stats.ProjectileStats.ExplosionStats.Type = ExplosionType.Napalm;
                        stats.ProjectileStats.ZoneStats = new ZoneStats()
                        {
                            Type = ZoneType.Napalm,
                            EffectType = EffectType.Damage,
                            DamageType = DamageType.Fire,
                            Amount = 1.75f,
                            ZoneDuration = 4f,
                            Interval = 1f,
                            EffectBehindOnly = true,
                        };
                    }

                    // Picks the projectile by tier, so prestige levels reuse the tier 1–3
                    // projectiles.
                    switch (stats.ModLevel)
                    {
                        case 1:
                            stats.ProjectileStats.Type = ProjectileType.Grenades_LV1;
                            break;
                        case 2:
                            stats.ProjectileStats.Type = ProjectileType.Grenades_LV2;
                            break;
                        // napalm type
                        case 3:
                            stats.ProjectileStats.Type = ProjectileType.Grenades_LV3;
                            break;
                    }                    
                    break;
                case SegmentType.Gun:
                    stats.Role = SegmentRole.Attack;

                    // Tiers 1 and 2 (levels 1, 2, 4 and 5) deal direct damage with the MachineGun
                    // hit graphic; tier 3 (levels 3 and 6) becomes a zone weapon.
                    if (stats.ModLevel != 3)
                    {
                        stats.Category = SegmentCategory.Weapon;
                        stats.HitGraphic = ExplosionType.MachineGun;

                        // damage increases by 0.7 each level
                        stats.Damage = 1.3f + stats.ModLevel * 0.7f;
                        // Recharge gets shorter with tier: 1.3 at tier 1 and 1.05 at tier 2.
                        stats.RechargeTime = 1.55f - stats.ModLevel * 0.25f;
                        stats.Range = 5.5f;

                        // Prestige levels 4 and 5 hit several targets for a flat damage each;
                        // Multitarget is clamped to Constants.MaxMultiTarget after the switch. The
                        // final branch recomputes the same damage as above for levels 1 and 2.
                        if (stats.Level == 4)
                        {
                            stats.Multitarget = 3;
                            stats.Damage = 2;
                        }
                        else if (stats.Level == 5)
                        {
                            stats.Multitarget = 4;
                            stats.Damage = 1.8f;
                        }
                        else
                        {
                            stats.Damage = 1.3f + stats.ModLevel * 0.7f;
                        }
                        
                        
                    }
                    else
                    {
                        // Tier 3 deals its damage through a short-lived zone that ticks every
                        // 0.1333 s.
                        stats.Category = SegmentCategory.ZoneWeapon;
                        stats.ZoneStats = new ZoneStats()
                        {
                            Type = ZoneType.Raygun,
                            Interval = 0.1333f,
                            Amount = .5f,
                            ZoneDuration = 1.5f,
                            EffectBehindOnly = false,
                            EffectType = EffectType.Damage
                        };

                        // Only level 6 gets the stronger death-ray tick and the 1.5 s recharge;
                        // level 3 keeps 0.5 per tick and a 3 s recharge.
                        if (stats.Level == 6)
                        {
                            stats.ZoneStats.Amount = .6f;
                            stats.ZoneStats.DamageType = DamageType.DeathRay;
                            stats.RechargeTime = 1.5f;
                        }
                        else
                        {
                            stats.RechargeTime = 3f;
                        }

                        // The summary damage is the zone's total damage over its lifetime: 0.5 ×
                        // (1.5 / 0.1333) ≈ 5.63 at level 3 and about 6.75 at level 6. It uses the
                        // tick amount before SetupZoneStats scales it; stats.Damage gets DamageMod
                        // separately after the switch.
                        stats.Damage = stats.ZoneStats.Amount * (stats.ZoneStats.ZoneDuration.Value / stats.ZoneStats.Interval);
                        stats.Range = 6;
                    }
                    break;
                case SegmentType.Carapace:
                    stats.Role = SegmentRole.Defense;
                    stats.Category = SegmentCategory.Upgrade;
                    // Replaces the default health, including any prestige bonus: level 1 gives 24
                    // and level 4 gives 36.
                    stats.Health = 20 + (4 * stats.Level);
                    // Overwrites the -0.5 base speed, so a non-prestige carapace is speed-neutral
                    // and a prestige one adds speed; prestige also adds 1 to bite damage.
                    stats.Speed = stats.Prestige ? 1 : 0;
                    stats.BiteDamage += stats.Prestige ? 1 : 0;
                    stats.Cost = 45;
                    break;
                case SegmentType.Feet:
                    stats.Role = SegmentRole.Support;
                    stats.Category = SegmentCategory.Upgrade;
                    // Speed equals the level and overwrites the base penalty; the resulting
                    // positive speed produces a speed line and the Feet buzz text.
                    stats.Speed = stats.Level;
                    stats.Health = 8;
                    stats.BiteDamage += stats.Prestige ? 1 : 0;
                    stats.Cost = 25;
                    break;
                case SegmentType.FlameThrower:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.ZoneWeapon;
                    // Each zone tick deals 1.25 + 0.25 × level and applies a burn whose duration
                    // grows by 0.25 s per level; both ZoneDuration and the burn's Duration are
                    // read with .Value further down.
                    stats.ZoneStats = new ZoneStats()
                    {
                        Team = stats.Team,
                        Type = ZoneType.Flames_LV1,
                        ZoneDuration = 1.1f,
                        Interval = 0.2f,
                        Amount = 1.25f + .25f * stats.Level,
                        EffectBehindOnly = false,
                        EffectType = EffectType.Damage,
                        DamageType = DamageType.Fire,
                        OngoingEffectStats = new OngoingEffectStats()
                        {
                            Amount = 0.1f,
                            Duration = 1 + stats.Level * .25f,
                            Interval = 0.1f,
                            Type = EffectType.Damage,
                            DamageType = DamageType.Fire                        
                        }
                    };

                    switch (stats.ModLevel)
                    {
                        default:
                            // base
                            break;
                        case 2:
                            stats.ZoneStats.Type = ZoneType.Flames_LV2;
                            break;
                        case 3:
                            stats.ZoneStats.Type = ZoneType.Flames_LV3;
                            break;
                    }                    
                    
                    // factor in both zone damage and dot
                    stats.Damage = stats.ZoneStats.Amount * (stats.ZoneStats.ZoneDuration.Value / stats.ZoneStats.Interval);
                    // Level 1: the zone deals 1.5 × (1.1 / 0.2) = 8.25, and the burn deals 0.1 ×
                    // (1.25 / 0.1) = 1.25, which rounds to 1, so Damage is about 9.25 before the
                    // skin's DamageMod.
                    var dot = stats.ZoneStats.OngoingEffectStats;
                    stats.Damage += (float)Math.Round(dot.Amount * (dot.Duration.Value / dot.Interval.Value));

                    stats.RechargeTime = 3f;
                    stats.Range = 5f;
                    stats.Cost = 100;
                    break;
                case SegmentType.Grub:
                    stats.Role = SegmentRole.Support;
                    stats.Category = SegmentCategory.Special;
                    // Prestige doubles the amount per tick; this case sets neither stats.Damage
                    // nor Range.
                    stats.ZoneStats = new ZoneStats()
                    {
                        Team = stats.Team,
                        EffectType = EffectType.Damage,
                        Interval = 0.1f,
                        Amount = stats.Prestige ? 0.22f : 0.11f,
                    };

                    // Duration follows the raw level, not the tier, so prestige grubs last longer:
                    // 10 s at level 1 up to 25 s at level 6, and any level matching no case falls
                    // to 10 s.
                    switch (stats.Level)
                    {
                        case 6:
                            stats.ZoneStats.ZoneDuration = 25;
                            break;
                        case 5:
                            stats.ZoneStats.ZoneDuration = 24;
                            break;
                        case 4:
                            stats.ZoneStats.ZoneDuration = 23;
                            break;
                        case 3:
                            stats.ZoneStats.ZoneDuration = 21.5f;
                            break;
                        case 2:
                            stats.ZoneStats.ZoneDuration = 15;
                            break;
                        default:
                            stats.ZoneStats.ZoneDuration = 10;
                            break;
                    }

                    switch (stats.ModLevel)
                    {
                        case 3:
                            stats.ZoneStats.Type = ZoneType.Swarm_LV3;
                            break;
                        case 2:
                            stats.ZoneStats.Type = ZoneType.Swarm_LV2;
                            break;
                            
                        default:
                            stats.ZoneStats.Type = ZoneType.Swarm_LV1;
                            break;
                    }
                    break;
                case SegmentType.Honey:
                    stats.Role = SegmentRole.Support;
                    stats.Category = SegmentCategory.Weapon;
                    // Honey deals no damage and slows instead; range is 8 + level in segments
                    // until it is scaled after the switch.
                    stats.Range = 8 + stats.Level;
                    stats.Damage = 0;
                    stats.ProjectileStartFrame = 8;
                    stats.ProjectileRechargeFrames = 6;
                    // A level outside 1–6 matches no case and leaves ProjectileCount and
                    // RechargeTime at their defaults.
                    switch (stats.Level)
                    {
                        case 1:
                            stats.ProjectileCount = 1;
                            stats.RechargeTime = 5f;
                            break;
                        case 2:
                            stats.ProjectileCount = 2;
                            stats.RechargeTime = 5f;
                            break;
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            stats.ProjectileCount = 2;
                            stats.RechargeTime = 3f;
                            break;                            
                    }

                    // The zone duration reads as Prestige ? 6 : (3 + Level), so level 2 lasts 5 s
                    // and every prestige level lasts 6 s. The Slow effect type is not changed by
                    // the damage modifiers in SetupZoneStats.
                    stats.ProjectileStats = new ProjectileStats()
                    {
                        Type = ProjectileType.Honey,
                        Time = 0.75f,
                        Arc = (float)new ScreenUnit(50f),
                        MustLand = true,
                        ZoneStats = new ZoneStats()
                        {
                            Type = ZoneType.Honey,
                            EffectType = EffectType.Slow,
                            Amount = stats.Prestige ? .5f : .75f,
                            ZoneDuration = stats.Prestige ? 6 : 3 + stats.Level,
                            Interval = 0.25f,
                            EffectBehindOnly = false,
                            AsOngoingEffect = true,
                            RandomFlip = true
                        }
                    };
                    break;
                case SegmentType.Medic:
                    stats.Role = SegmentRole.Defense;
                    // A lower PoisonResist means more resistance, shown later as (1 − value) × 100
                    // percent. Level 1 gives 0.8 (20%), level 3 gives 0.25 − 0.15 = 0.1 (90%), and
                    // level 4 gives 0.2 (80%).
                    if (stats.Level < 3)
                    {
                        stats.PoisonResist = 1f - stats.Level * .2f;
                    }
                    else
                    {
                        stats.PoisonResist = .25f - stats.ModLevel * .05f;
                    }
                    stats.Category = SegmentCategory.PassiveOngoing;
                    // A heal effect with no Duration. Prestige heals 1 + tier every 1.75 s;
                    // otherwise it heals 2 every 3.5 − 0.5 × level seconds (3 s at level 1, 2 s at
                    // level 3). SetupOngoingEffect skips heal effects when applying damage
                    // modifiers.
                    stats.OngoingEffect = new OngoingEffectStats()
                    {
                        Type = EffectType.Heal,
                        Duration = null,
                        Amount = stats.Prestige ? 1 + stats.ModLevel : 2,
                        Interval = stats.Prestige ? 1.75f : 3.5f - stats.Level * .5f 
                    };
                    break;
                case SegmentType.Missile:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.Weapon;
                    stats.ProjectileStartFrame = 25;
                    stats.Cost = 125;
                    
                    // Starts as the level-1 projectile and blast; the level switch below overrides
                    // the type, spawn offset, timing and damage.
                    stats.ProjectileStats = new ProjectileStats()
                    {
                        Type = ProjectileType.Missile_LV1,
                        Arc = (float)new ScreenUnit(130f),
                        ExplosionStats = new ExplosionStats()
                        {
                            Type = ExplosionType.Grenade,
                            Radius = (float)new ScreenUnit(200f),
                            DamageType = DamageType.Blast
                        }
                    };

                    // A table by raw level: levels 3 and 6 fire a salvo of 3 or 5 missiles, spaced
                    // by ProjectileRechargeFrames, with less damage each. Any other level sets no
                    // Range, Damage or blast damage.
                    switch (stats.Level)
                    {
                        case 1:                            
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-7f), 
                                (float)new ScreenUnit(-14f));
                            stats.RechargeTime = 5;
                            stats.Range = 12;
                            stats.Damage = 12;
                            stats.ProjectileStats.ExplosionStats.Damage = 2.5f;
                            break;
                        case 2:
                            stats.ProjectileStats.Type = ProjectileType.Missile_LV2;
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-7f), 
                                (float)new ScreenUnit(-14f));
                            stats.RechargeTime = 3;
                            stats.Range = 13.5f;
                            stats.Damage = 12;
                            stats.ProjectileStats.ExplosionStats.Damage = 2.5f;
                            break;
                        case 3:
                            stats.ProjectileStats.Type = ProjectileType.Missile_LV3;
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-5f), 
                                (float)new ScreenUnit(-9f));
                            stats.ProjectileCount = 3;
                            stats.ProjectileRechargeFrames = 5;
                            stats.RechargeTime = 5;
                            stats.Range = 15;
                            stats.Damage = 6;
                            stats.ProjectileStats.ExplosionStats.Damage = 2.5f;
                            break;
                        case 4:
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-7f), 
                                (float)new ScreenUnit(-14f));
                            stats.RechargeTime = 3;
                            stats.Range = 15;
                            stats.Damage = 16;
                            stats.ProjectileStats.ExplosionStats.Damage = 2.5f;
                            break;
                        case 5:
                            stats.ProjectileStats.Type = ProjectileType.Missile_LV2;
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-7f), 
                                (float)new ScreenUnit(-14f));
                            stats.RechargeTime = 2.75f;
                            stats.Range = 16;
                            stats.Damage = 18;
                            stats.ProjectileStats.ExplosionStats.Damage = 2.5f;
                            break;
                        case 6:
                            stats.ProjectileStats.Type = ProjectileType.Missile_LV3;
                            stats.ProjectileSpawnOffset = new Vector2(
                                (float)new ScreenUnit(-5f), 
                                (float)new ScreenUnit(-9f));
                            stats.ProjectileCount = 5;
                            stats.ProjectileRechargeFrames = 3;
                            stats.RechargeTime = 4;
                            stats.Range = 18;
                            stats.Damage = 5;
                            stats.ProjectileStats.ExplosionStats.Damage = 1.5f;
                            break;
                    }
                    // Runs before Range is multiplied by SegmentSize after the switch, so speed is
                    // half the range in SegmentSize units; level 1 gives 12 × SegmentSize / 2.
                    stats.ProjectileStats.Speed = stats.Range * Constants.SegmentSize / 2;
                    break;
                case SegmentType.Spikes:
                    stats.Role = SegmentRole.Attack;
                    stats.Category = SegmentCategory.Weapon;
                    // Level 1 gives range 6 and damage 0.6; tier 3 adds 0.2, so level 3 deals 2.0
                    // and level 6 deals 3.8.
                    stats.Range = 5 + stats.Level;
                    stats.Damage = stats.Level * .6f;
                    if (stats.ModLevel == 3)
                    {
                        stats.Damage += .2f;
                    }
                    stats.RechargeTime = stats.Prestige ? 2.25f :  3;
                    stats.ProjectileStartFrame = 13;
                    // Projectile speed is the full range in SegmentSize units. The poison deals
                    // 0.2 every 0.1 s for 2.5 + level seconds, and SetupDPSandText adds it into
                    // DPS.
                    stats.ProjectileStats = new ProjectileStats()
                    {
                        Type = ProjectileType.Spikes_LV1,
                        Arc = (float)new ScreenUnit(100f),
                        Speed = stats.Range * Constants.SegmentSize,
                        OngoingEffect = new OngoingEffectStats()
                        {
                            Amount = 0.2f,
                            Duration = 2.5f + stats.Level,
                            Interval = 0.1f,
                            Type = EffectType.Damage,
                            DamageType = DamageType.Poison
                            
                        },                     
                    };
                    break;
                case SegmentType.Mines:
                    stats.Role = SegmentRole.Defense;
                    stats.Category = SegmentCategory.Special;
                    stats.RechargeTime = 4;
                    // Prestige triples the zone amount and the explosion damage and widens the
                    // radius from 100 to 150 screen units.
                    stats.ZoneStats = new ZoneStats()
                    {
                        Type = ZoneType.Mines,
                        EffectType = EffectType.Explode,
                        DamageType = DamageType.Blast,
                        Interval = 0.1f,
                        Amount = stats.Prestige ? 36 : 12,
                        ExplosionStats = new ExplosionStats
                        {
                            Type = ExplosionType.Grenade,
                            Radius = (float)(stats.Prestige ? new ScreenUnit(150f) : new ScreenUnit(100f)),
                            Damage = stats.Prestige ? 24 : 8, 
                            DamageType = DamageType.Blast,
                        }

                    };
                    // Recharge follows the tier and overwrites the 4 set above: 8 s at levels 1
                    // and 4, 5 s at levels 2 and 5, and 4 s at levels 3 and 6.
                    switch(stats.ModLevel)
                    {
                        case 1:
                            stats.RechargeTime = 8;
                            break;
                        case 2:
                            stats.RechargeTime = 5;
                            break;
                        case 3:
                            stats.RechargeTime = 4;
                            break;
                    }
                    break;
                case SegmentType.Bellows:
                    stats.Role = SegmentRole.Support;
                    stats.Category = SegmentCategory.ZoneWeapon;
                    // Blow zones are not scaled by DamageMod in SetupZoneStats, so the skin does
                    // not change knockback; level 6 reaches 0.5 + 1.2 = 1.7.
                    stats.ZoneStats = new ZoneStats()
                    {
                        Type = ZoneType.Air_LV1,
                        ZoneDuration = 0.7f,
                        Interval = 0.2f,
                        // lv1: .7 max knockback
                        Amount = .5f + .2f * stats.Level,
                        EffectBehindOnly = false,
                        EffectType = EffectType.Blow,
                    };
                    // Picks the zone type by tier; tier 1 keeps Air_LV1.
                    switch (stats.ModLevel)
                    {
                        default:
                            break;
                        case 2:
                            stats.ZoneStats.Type = ZoneType.Air_LV2;
                            break;
                        case 3:
                            stats.ZoneStats.Type = ZoneType.Air_LV3;
                            break;
                    }
                    stats.RechargeTime = 3.5f;
                    stats.Range = 5;
                    break;
                default:
                    // An unknown type gets an error asset key but still goes through the skin and
                    // text steps with the shared defaults.
                    stats.ElementName = "segment_error";
                    break;
            }

            // The skin modifiers come after all type cases, so they act on the final per-type
            // values.
            var ss = Constants.GetSkinStats(skin);

            // Caps the target count for the types that set Multitarget, which are prestige Cannon
            // and Gun levels 4 and 5.
            if (stats.Multitarget > Constants.MaxMultiTarget)
            {
                stats.Multitarget = Constants.MaxMultiTarget;
            }

            // The flat speed bonus is added before the SpeedUnit conversion, so it is in the same
            // unit as the per-type values; SetupDPSandText divides by SpeedUnit again for display.
            stats.Armor += ss.ArmorBonus;
            stats.Health *= ss.HealthMod;
            stats.BiteDamage *= ss.BiteMod;
            stats.Speed += ss.SpeedBonus;
            stats.Speed *= Constants.SpeedUnit;        
            // From here on Range is in SegmentSize-scaled units; SetupProjectileStats copies this
            // scaled value, which is why it runs afterwards.
            stats.Range *= Constants.SegmentSize;
            stats.Damage *= ss.DamageMod;
            // Poison resist is multiplied, so a skin factor below 1 strengthens resistance under
            // the (1 − value) display rule.
            stats.PoisonResist *= ss.PoisonResist;
            
            // Nested stats are processed in projectile, zone, then ongoing-effect order, and each
            // Setup method also handles the stats nested inside its own object.
            if (stats.ProjectileStats != null)
            {
                SetupProjectileStats(stats, stats.ProjectileStats, ss);
            }

            if (stats.ZoneStats != null)
            {
                SetupZoneStats(stats, stats.ZoneStats, ss);
            }

            if (stats.OngoingEffect != null)
            {
                SetupOngoingEffect(stats, stats.OngoingEffect, ss);
            }

            // Must run last, because the DPS and text read the skin-scaled Damage, Speed, Armor
            // and Health.
            SetupDPSandText(stats);
            return stats;
        }

        /// <summary>
        /// Copies the segment's team, scaled range, scaled damage and prestige flag onto the
        /// projectile, then scales any explosion, landing zone or on-hit effect it carries. Called
        /// before MakeStats scales Range and Damage, it would copy unscaled values.
        /// </summary>
        public void SetupProjectileStats(SegmentStats stats, ProjectileStats projectileStats, SkinStats skinStats)
        {
            projectileStats.Team = stats.Team;
            projectileStats.Range = stats.Range;
            projectileStats.Damage = stats.Damage;
            projectileStats.Prestige = stats.Prestige;

            if (projectileStats.ExplosionStats != null)
            {
                SetupExplosionStats(stats, projectileStats.ExplosionStats, skinStats);
            }

            if (projectileStats.ZoneStats != null)
            {
                SetupZoneStats(stats, projectileStats.ZoneStats, skinStats);
            }

            if (projectileStats.OngoingEffect != null)
            {
                SetupOngoingEffect(stats, projectileStats.OngoingEffect, skinStats);
            }
        }

        /// <summary>
        /// Damage zones get DamageMod, and fire damage zones are multiplied again by FireDamageMod;
        /// other effect types keep their amounts, e.g. Honey's slow and the mines' explode zone.
        /// Explosion and damage-over-time stats inside the zone are scaled by their own Setup
        /// methods.
        /// </summary>
        public void SetupZoneStats(SegmentStats stats, ZoneStats zoneStats, SkinStats skinStats)
        {
            zoneStats.Team = stats.Team;
            zoneStats.Prestige = stats.Prestige;

            if (zoneStats.EffectType == EffectType.Damage)
            {
                zoneStats.Amount *= skinStats.DamageMod;
                if (zoneStats.DamageType == DamageType.Fire)
                {
                    zoneStats.Amount *= skinStats.FireDamageMod;
                }
            }

            if (zoneStats.ExplosionStats != null)
            {
                SetupExplosionStats(stats, zoneStats.ExplosionStats, skinStats);
            }


            if (zoneStats.OngoingEffectStats != null)
            {
                SetupOngoingEffect(stats, zoneStats.OngoingEffectStats, skinStats);
            }
        }

        /// <summary>
        /// Only damage effects are scaled, so the Medic heal keeps its amount; a fire effect such
        /// as the flamethrower burn gets both modifiers.
        /// </summary>
        public void SetupOngoingEffect(SegmentStats stats, OngoingEffectStats ongoingEffectStats, SkinStats skinStats)
        {
            if (ongoingEffectStats.Type == EffectType.Damage)
            {
                ongoingEffectStats.Amount *= skinStats.DamageMod;
                if (ongoingEffectStats.DamageType == DamageType.Fire)
                {
                    ongoingEffectStats.Amount *= skinStats.FireDamageMod;
                }
            }
        }

        /// <summary>
        /// Unlike zones and effects, every explosion is scaled by DamageMod whatever its effect;
        /// only fire explosions also take FireDamageMod.
        /// </summary>
        public void SetupExplosionStats(SegmentStats stats, ExplosionStats explosionStats, SkinStats skinStats)
        {
            explosionStats.Team = stats.Team;

            explosionStats.Damage *= skinStats.DamageMod;
            if (explosionStats.DamageType == DamageType.Fire)
            {
                explosionStats.Damage *= skinStats.FireDamageMod;
            }
        }

        /// <summary>
        /// Fills DamagePerSecond and the details and buzz strings from the finished stats, putting
        /// each amount into a localized template's &lt;AMOUNT&gt; placeholder. The per-type switch
        /// sets the first line. Speed, armor, health, poison resist and multitarget lines are then
        /// added to the positive or negative text, with a newline separator only when that text is
        /// not already empty.
        /// </summary>
        public void SetupDPSandText(SegmentStats stats)
        {
            switch (stats.Type)
            {
                case SegmentType.Bellows:
                    // Shows the raw level, not the knockback amount.
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_knockback", false).Replace("<AMOUNT>", stats.Level.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_knockback", false).Replace("<AMOUNT>", stats.Level.ToString());
                    break;

                case SegmentType.Cannon:
                    string locKey = (stats.Prestige) ? "buzz_longerrange" : "buzz_longrange";

                    // DPS is rounded to one decimal before it is multiplied by the target count:
                    // prestige level 6 with unit modifiers gives 3.32 / 1.5 ≈ 2.2, times 3 = 6.6.
                    stats.DamagePerSecond = (float)Math.Round(stats.Damage / stats.RechargeTime, 1);
                    if (stats.Multitarget > 1)
                    {
                        stats.DamagePerSecond *= stats.Multitarget;
                    }
                    stats.DetailsTextPositive = "+" + _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    stats.BuzzText = _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    break;

                case SegmentType.FlameThrower:
                    // Level 1 with a DamageMod of 1: 9.25 / 3 is shown as 3.1.
                    stats.DamagePerSecond = (float)Math.Round(stats.Damage / stats.RechargeTime, 1);
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_zone", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_zone", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    break;

                case SegmentType.Honey:
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_sloweffect", false).Replace("<AMOUNT>", stats.Level.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_sloweffect", false).Replace("<AMOUNT>", stats.Level.ToString());
                    break;
                    
                // Grenades always have ProjectileStats with an ExplosionStats, so the skin-scaled
                // blast damage can be added to the direct damage here.
                case SegmentType.Grenade:
                    // Level 1 with unit modifiers: (4 + 1.45) / 3.5 ≈ 1.56, shown as 1.6.
                    stats.DamagePerSecond = (float)Math.Round((stats.Damage + stats.ProjectileStats.ExplosionStats.Damage) / stats.RechargeTime, 1);
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_blast", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_blast", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    break;

                case SegmentType.Grub:
                    locKey = (stats.Prestige) ? "buzz_grubs_prestige" : "buzz_grubs";

                    // Grubs and mines show the tier, so prestige levels repeat 1–3 under a
                    // different template.
                    stats.DetailsTextPositive = "+" + _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.ModLevel.ToString());
                    stats.BuzzText = _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.ModLevel.ToString());
                    break;

                case SegmentType.Gun:
                    // Follows the same tier split as MakeStats: tiers 1 and 2 use the short-range
                    // template. Level 4 with unit modifiers gives 2 / 1.3 ≈ 1.5, times 3 targets =
                    // 4.5.
                    if (stats.ModLevel < 3)
                    {
                        stats.DamagePerSecond = (float)Math.Round(stats.Damage / stats.RechargeTime, 1);
                        if (stats.Multitarget > 1)
                        {
                            stats.DamagePerSecond *= stats.Multitarget;
                        }
                         
                        stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_shortrange", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                        stats.BuzzText = _languageService.GetString("buzz_shortrange", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    }
                    else
                    {
                        // Among tier-3 guns only level 6 is prestige, so only it gets the
                        // death-ray text.
                        locKey = (stats.Prestige) ? "buzz_deathray" : "buzz_zone";
                        stats.DamagePerSecond = (float)Math.Round(stats.Damage / stats.RechargeTime, 1);
                        stats.DetailsTextPositive = "+" + _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                        stats.BuzzText = _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    }
                    break;

                case SegmentType.Medic:
                    // Shows the level rather than the heal amount.
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_regeneration", false).Replace("<AMOUNT>", stats.Level.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_regeneration", false).Replace("<AMOUNT>", stats.Level.ToString());
                    break;

                case SegmentType.Mines:
                    locKey = (stats.Prestige) ? "buzz_mines_prestige" : "buzz_mines";

                    stats.DetailsTextPositive = "+" + _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.ModLevel.ToString());
                    stats.BuzzText = _languageService.GetString(locKey, false).Replace("<AMOUNT>", stats.ModLevel.ToString());
                    break;
                    
                case SegmentType.Missile:
                    // Each missile in a salvo counts in full: level 3 with unit modifiers gives (6
                    // + 2.5) × 3 / 5 = 5.1, and level 1 gives 14.5 / 5 = 2.9.
                    stats.DamagePerSecond = (float)Math.Round((stats.Damage + stats.ProjectileStats.ExplosionStats.Damage) * stats.ProjectileCount / stats.RechargeTime, 1);
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_blast", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_blast", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    break;
                    
                case SegmentType.Spikes:
                    // The total poison per hit is amount × (duration / interval), using the amount
                    // already scaled by SetupOngoingEffect; level 1 gives 0.2 × 35 = 7, so DPS is
                    // (0.6 + 7) / 3 ≈ 2.5.
                    var dotDamage = stats.ProjectileStats.OngoingEffect.Amount * (stats.ProjectileStats.OngoingEffect.Duration.Value / stats.ProjectileStats.OngoingEffect.Interval.Value);
                    stats.DamagePerSecond = (float)Math.Round((stats.Damage + dotDamage) / stats.RechargeTime, 1);
                    stats.DetailsTextPositive = "+" + _languageService.GetString("buzz_poison", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    stats.BuzzText = _languageService.GetString("buzz_poison", false).Replace("<AMOUNT>", stats.DamagePerSecond.ToString());
                    break;
            }

            // Speed is stored in SpeedUnit-scaled form, so it is divided back and shown with up to
            // two decimals; only Feet also show it as buzz text. Negative speed, such as the -0.5
            // default when the skin adds nothing, goes to the negative text without a plus sign.
            if (stats.Speed > 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextPositive))
                {
                    stats.DetailsTextPositive += '\n';
                }
                stats.DetailsTextPositive += "+" + _languageService.GetString("buzz_speed", false).Replace("<AMOUNT>", (stats.Speed / Constants.SpeedUnit).ToString("0.##"));
                if (stats.Type == SegmentType.Feet)
                {
                    stats.BuzzText = _languageService.GetString("buzz_speed", false).Replace("<AMOUNT>", (stats.Speed / Constants.SpeedUnit).ToString("0.##"));
                }
            }
            else if (stats.Speed < 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextNegative))
                {
                    stats.DetailsTextNegative += '\n';
                }
                stats.DetailsTextNegative += _languageService.GetString("buzz_speed", false).Replace("<AMOUNT>", (stats.Speed / Constants.SpeedUnit).ToString("0.##"));
            }

            // Armor comes from the Armor type's level plus any skin ArmorBonus, so a skin bonus
            // alone can add this line to other types.
            if (stats.Armor > 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextPositive))
                {
                    stats.DetailsTextPositive += '\n';
                }
                stats.DetailsTextPositive += "+" + _languageService.GetString("buzz_armor", false).Replace("<AMOUNT>", stats.Armor.ToString("0.##"));
                if (stats.Type == SegmentType.Armor)
                {
                    // Appends to BuzzText rather than assigning it; no case in the switch above
                    // sets buzz text for Armor.
                    stats.BuzzText += _languageService.GetString("buzz_armor", false).Replace("<AMOUNT>", stats.Armor.ToString("0.##"));
                }
            }
            else if (stats.Armor < 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextNegative))
                {
                    stats.DetailsTextNegative += '\n';
                }
                stats.DetailsTextNegative += _languageService.GetString("buzz_armor", false).Replace("<AMOUNT>", stats.Armor.ToString("0.##"));
            }

            // Shows full health, but the Carapace buzz text shows only the gain over
            // DefaultHealth: level 1 with a HealthMod of 1 shows 24 − 10 = 14. Heads have 0 health
            // and get no health line.
            if (stats.Health > 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextPositive))
                {
                    stats.DetailsTextPositive += '\n';
                }
                stats.DetailsTextPositive += _languageService.GetString("buzz_health", false).Replace("<AMOUNT>", stats.Health.ToString());
                if (stats.Type == SegmentType.Carapace)
                {
                    stats.BuzzText = "+" + _languageService.GetString("buzz_health", false).Replace("<AMOUNT>", (stats.Health - DefaultHealth).ToString());
                }
            }
            else if (stats.Health < 0)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextNegative))
                {
                    stats.DetailsTextNegative += '\n';
                }
                stats.DetailsTextNegative += _languageService.GetString("buzz_health", false).Replace("<AMOUNT>", stats.Health.ToString());
            }

            // Shown as a resist percentage: 0.8 becomes 20 and 0.1 becomes 90.
            if (stats.PoisonResist < 1)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextPositive))
                {
                    stats.DetailsTextPositive += '\n';
                }

                var res = ((int)Math.Round((1 - stats.PoisonResist) * 100f)).ToString();
                stats.DetailsTextPositive += "+" + _languageService.GetString("buzz_poisonresist", false).Replace("<AMOUNT>", res);
            }

            // Reported after clamping, so the count shown never exceeds Constants.MaxMultiTarget.
            if (stats.Multitarget > 1)
            {
                if (!string.IsNullOrEmpty(stats.DetailsTextPositive))
                {
                    stats.DetailsTextPositive += '\n';
                }
                stats.DetailsTextPositive += _languageService.GetString("buzz_multitarget", false).Replace("<AMOUNT>", stats.Multitarget.ToString());
            }
        }
        
        /// <summary>
        /// Builds the stat name from type and tier with the same wrap as MakeStats, e.g. Gun level
        /// 5 gives gun_lv2. DevHead has a single untiered name, unknown types return error_lv1, and
        /// the team argument is not used.
        /// </summary>
        public string GetName(SegmentType type, Team team, int level)
        {
            level = level % 3 == 0 ? 3 : level % 3;
            switch (type)
            {
                case SegmentType.Armor:
                    return "armor_lv" + level;
                case SegmentType.BasicHead:
                    return "basichead_lv" + level;
                case SegmentType.Cannon:
                    return "cannon_lv" + level;
                case SegmentType.Feet:
                    return "feet_lv" + level;
                case SegmentType.Carapace:
                    return "carapace_lv" + level;
                case SegmentType.Gun:
                    return "gun_lv" + level;
                case SegmentType.Grenade:
                    return "grenade_lv" + level;
                case SegmentType.Spikes:
                    return "spikes_lv" + level;
                case SegmentType.Grub:
                    return "grub_lv" + level;
                case SegmentType.Medic:
                    return "medic_lv" + level;
                case SegmentType.FlameThrower:
                    return "flamethrower_lv" + level;
                case SegmentType.Mines:
                    return "mines_lv" + level;
                case SegmentType.Honey:
                    return "honey_lv" + level;
                case SegmentType.Missile:
                    return "missile_lv" + level;
                case SegmentType.Bellows:
                    return "bellows_lv" + level;
                case SegmentType.DevHead:
                    return "devhead";
                default:
                    return "error_lv1";
            }
        }           
    }
}
