/*
 * Sets up a computer opponent for the Garden team, tuned by a difficulty level and a nightmare
 * flag. The constructor layers extra trait flags and situation strategies onto an arrogant,
 * Preferred-strategy baseline. The overrides then fill in the buildable segment types, the delays
 * between builds and between segments, the segment and base upgrade levels, and the segment
 * recipes for each strategy's pillar list. Each Set method stores its result in a profile member
 * and also returns it. SetPillarLists only appends, after the base class has run its own version.
 * Levels outside 1 to 10 fall to defaults or catch-all branches in each method.
 */
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Every level-dependent choice branches on the inherited _level and Nightmare members, so one
    /// instance describes exactly one difficulty setting.
    /// </summary>
    public class GardenGeneralProfile : AIGeneralProfile
    {
        /// <summary>
        /// Arrogant and Preferred are assigned before the switch, so every level starts from them,
        /// including levels the switch does not list. A case can then only add traits or override
        /// strategies.
        /// </summary>
        public GardenGeneralProfile(BattlepillarsGame game, short level, bool nightmare = false)
            : base(game, Team.Garden, level, nightmare)
        {
            AITraits = AITraits.Arrogant;
            StrategyDefault = AIStrategies.Preferred;
                        
            // Each case ORs new flags onto the current AITraits value, so Arrogant is kept rather
            // than replaced. For example, level 9 ends up with Arrogant, Comeback and LastStand.
            // Strategies a case does not assign keep the value they had after the base constructor
            // and the two assignments above.
            switch (_level)
            {
                // Level 10 opens with BigPillars, defaults to TankRush and switches to Rush or
                // BigPillars depending on which side is bloodied.
                case 10:
                    AITraits = AITraits | AITraits.Comeback | AITraits.LastStand;
                    StrategyOpening = AIStrategies.BigPillars;
                    StrategyDefault = AIStrategies.TankRush;                    
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.BigPillars;                        
                    break;                    
                case 9:
                    AITraits = AITraits | AITraits.Comeback | AITraits.LastStand;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.TankRush;
                    break;
                case 8:
                    // Level 8 combines Comeback with ComeOutSwinging, and uses TankRush both for
                    // the opening and when outnumbered.
                    AITraits = AITraits | AITraits.Comeback | AITraits.ComeOutSwinging;                    
                    StrategyDefault = AIStrategies.Preferred;                    
                    StrategyBloodied = AIStrategies.BigPillars;
                    StrategyOpening = AIStrategies.TankRush;
                    StrategyOutnumbered = AIStrategies.TankRush;
                    break;                               
                case 7:
                    AITraits = AITraits | AITraits.Comeback;
                    StrategyDefault = AIStrategies.BigPillars;
                    StrategyPlayerBloodied = AIStrategies.Preferred;
                    StrategyBloodied = AIStrategies.BigPillars;
                    break;    
                case 6:
                    // At level 6, the extra Comeback and ComeOutSwinging flags are added only in
                    // nightmare mode. The strategy assignments below apply in both modes.
                    if (Nightmare) AITraits = AITraits | AITraits.Comeback| AITraits.ComeOutSwinging;                    
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyBloodied = AIStrategies.BigPillars ;
                    StrategyOpening = AIStrategies.TankRush;
                    break;
                case 5:
                    // Level 5 is the only case that adds Smart, and it also keeps Comeback and
                    // ComeOutSwinging.
                    AITraits = AITraits | AITraits.Comeback | AITraits.ComeOutSwinging |AITraits.Smart ;
                    StrategyOutnumbered = AIStrategies.BigPillars;
                    break;
                case 4:
                    // Level 4 adds LastStand together with Dumb and uses BigPillars both by
                    // default and when bloodied.
                    AITraits = AITraits | AITraits.LastStand | AITraits.Dumb;
                    
                    StrategyDefault = AIStrategies.BigPillars;
                    StrategyBloodied = AIStrategies.BigPillars;
                    
                    break;
                case 3:
                    AITraits = AITraits | AITraits.Comeback | AITraits.ComeOutSwinging;
                    StrategyBloodied = AIStrategies.BigPillars ;
                    StrategyOutnumbered = AIStrategies.BigPillars;                    
                    StrategyOpening = AIStrategies.Rush;
                    break;
                case 2:
                    // The condition is inverted here. Pacifist and HoldBack are added only outside
                    // nightmare mode, so a nightmare level 2 keeps just Arrogant while still
                    // getting the strategy changes below.
                    if (!Nightmare) AITraits = AITraits | AITraits.Pacifist | AITraits.HoldBack;
                    StrategyBloodied = AIStrategies.BigPillars ;
                    StrategyOutnumbered = AIStrategies.Rush;
                    break;
                case 1:
                    // Like level 2, a nightmare level 1 skips these flags and is left with only
                    // Arrogant and the Preferred default.
                    if (!Nightmare) AITraits = AITraits | AITraits.Dumb | AITraits.Pacifist | AITraits.HoldBack;                    
                    break;
                default:
                    break;
            }
        }

    

        /// <summary>
        /// Replaces AvailableSegments with a new list on each call rather than adding to the old
        /// one, so repeated calls do not duplicate entries.
        /// </summary>
        public override List<SegmentStats> SetAvailableSegments()
        {
            AvailableSegments = new List<SegmentStats>();

            // Five segment types are registered, in this order, through the inherited
            // AddToAvailableSegments.
            AddToAvailableSegments(SegmentType.Armor);
            AddToAvailableSegments(SegmentType.Cannon);
            AddToAvailableSegments(SegmentType.Feet);
            AddToAvailableSegments(SegmentType.Gun);
            AddToAvailableSegments(SegmentType.Grenade);

            return AvailableSegments;
        }

        /// <summary>
        /// In nightmare mode the delay ignores the level table, except that level 10 gets 2.75
        /// instead of 2.5. Outside nightmare, the table runs from 5.0 at level 1 down to 2.5 at
        /// levels 9 and 10.
        /// </summary>
        public override float SetBuildHesitation()
        {
            if (Nightmare)
            {
                if (_level == 10)
                    BuildHesitation = 2.75f;
                else 
                    BuildHesitation = 2.5f;
            }
            else
            {    
                // The table is not strictly decreasing. Level 4 waits 3.75, which is longer than
                // level 3's 3.5, and levels 6 to 8 share 3.
                switch (_level)
                {
                    case 1:
                        BuildHesitation = 5.0f;
                        break;
                    case 2:
                        BuildHesitation = 4.0f;
                        break;
                    case 3:
                        BuildHesitation = 3.5f;
                        break;
                    case 4:
                        BuildHesitation = 3.75f;
                        break;
                    case 5:
                        BuildHesitation = 2.75f;
                        break;
                    case 6:
                        BuildHesitation = 3f;
                        break;
                    case 7:
                        BuildHesitation = 3f;
                        break;
                    case 8:
                        BuildHesitation = 3f;
                        break;
                    case 9:
                        BuildHesitation = 2.5f;
                        break;
                    case 10:
                        BuildHesitation = 2.5f;
                        break;
                    // A level outside 1 to 10 assigns nothing, so BuildHesitation keeps whatever
                    // value it held before this call.
                    default:
                        break;
                }
            }

            // Every value assigned above is positive, so this floor can only change a value
            // carried through the default branch. In that case a negative leftover becomes 0.
            if (BuildHesitation < 0 ) BuildHesitation = 0;
            return BuildHesitation;
        }

        /// <summary>
        /// The order of the checks decides the result. Nightmare wins first at 0.55. Level 10 is
        /// tested before the `_level &gt;= 7` branch so that it gets 0.55 rather than 0.65. For
        /// example, level 8 gives 0.65, level 6 gives 0.8, and levels 1, 2 and 4 fall through to
        /// 0.9.
        /// </summary>
        public override float SetSegmentHesitation()
        {
            if (Nightmare)
            {
                SegmentHesitation = .55f;
            }
            else if (_level == 10)
            {
                SegmentHesitation = .55f;
            }
            else if (_level == 5 ||  _level >= 7)
            {
                SegmentHesitation = .65f;
            }
            else if (_level == 3)
            {
                SegmentHesitation = .7f;
            }
            else if (_level == 6)
            {
                SegmentHesitation = .8f;
            }
            else
            {
                // The final branch covers levels 1, 2 and 4, and also any level of 0 or below.
                SegmentHesitation = .9f;
            }
            return SegmentHesitation;
        }

        /// <summary>
        /// Starts every segment at upgrade 1 and raises it by type and level. Armor and any type
        /// without a case stay at 1.
        /// </summary>
        public override byte GetSegmentLevel(SegmentType segmentType)
        {
            byte segmentUp = 1;

            switch (segmentType)
            {
                // Gun scales in two steps: 1 below level 5, 2 from level 5 to 9, and 3 only at
                // exactly level 10. The other types below have one threshold each.
                case SegmentType.Gun:
                    if ( _level == 10)
                        segmentUp = 3;
                    else if (_level >= 5)
                        segmentUp = 2;
                    else
                        segmentUp = 1;
                    break;

                // Cannon goes to 2 from level 7, Feet from level 6, and Grenade from level 9.
                case SegmentType.Cannon:
                    if (_level >= 7)
                        segmentUp = 2;
                    else
                        segmentUp = 1;
                    break;

                case SegmentType.Feet:
                    if (_level >= 6)
                        segmentUp = 2;
                    else
                        segmentUp = 1;
                    break;

                case SegmentType.Grenade:
                    
                    if (_level >= 9)
                        segmentUp = 2;
                    else
                        segmentUp = 1;
                    break;

                default:
                    segmentUp = 1;
                    break;
            }
            // Nightmare adds 3 after the type switch, so the nightmare range is 4 to 6. For
            // example, a level 10 Gun becomes 3 + 3 = 6 and a level 1 Armor becomes 1 + 3 = 4. The
            // cast is needed because byte arithmetic yields an int.
            if (Nightmare)
                segmentUp = (byte)(segmentUp + 3);

            return segmentUp;
        }

        /// <summary>
        /// Nightmare returns 3 for every upgrade type before the switch is reached.
        /// </summary>
        public override byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
        {

            if (Nightmare) return 3;

            // Outside nightmare the result is 0 for every upgrade type except Gun. Gun gets 1 when
            // the level is above 8, which means levels 9 and 10.
            byte upgradeUp = 0;

            switch (upgradeType)
            {                
                case BaseUpgradeType.Gun:
                    if (_level > 8) upgradeUp = 1;                    
                    break;
                default:                    
                    break;
            }
                     

             

            return upgradeUp;
        }

        /// <summary>
        /// The base implementation runs first, and every list here is only appended to with Add.
        /// Anything the base call leaves in these lists therefore stays ahead of the recipes below.
        /// Each recipe is an ordered list of segment types ending in BasicHead.
        /// </summary>
        public override void SetPillarLists()
        {

            base.SetPillarLists();

            //playing default

            if (_level == 10)
            {
                // At level 10 the four Preferred recipes each appear twice, giving eight entries.
                // The same recipe appearing several times means it takes more than one slot in the
                // list.
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Cannon, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Cannon, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
            }
            else if (_level >=5)
            {          

                // This branch covers levels 5 to 9 and also anything above 10, because exact level
                // 10 is handled first. It adds six recipes built mostly on Feet with Gun or
                // Grenade.
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.BasicHead });    
            }
            else if (_level >=3)
            {
                // Levels 3 and 4 get four recipes. Levels 0 and below fall past every branch of
                // this chain and add no Preferred recipes.
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });                
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Cannon, SegmentType.BasicHead });                                
            }
            else if (_level == 2 )
            {                
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
            }
            else if (_level == 1)
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Armor, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
            }

            //derping pillars
            if (_level >= 5)
            {
                // Levels 5 and above get three longer derp recipes, with six Feet, two Gun plus
                // two Feet, or three Armor. Lower levels get shorter versions of the same shapes
                // below.
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.BasicHead });
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.Gun, SegmentType.Feet, SegmentType.Feet, SegmentType.BasicHead });
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Armor, SegmentType.BasicHead });
            }
            else
            {
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.BasicHead });
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.Feet, SegmentType.Feet, SegmentType.BasicHead });
                DerpPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.BasicHead });
            }

            //tank rushing
            if (_level == 10)
            {
                // Level 10 mixes five copies of a bare Gun and head with a single eight-segment
                // recipe, placed third in the list.
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });  
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                
            }
            else if (_level >= 9)
            {
                // Because exact level 10 is caught first, this branch covers level 9 and any level
                // above 10. It adds ten entries: six bare Gun, two bare Cannon and two copies of a
                // Grenade-heavy recipe.
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead});
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead});
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
            }
            else if (_level >= 8)
            {
                // At level 8 one long Grenade and Gun recipe comes before four bare Cannon
                // entries.
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
            }
            else if (_level >= 6)
            {
                // Levels 6 and 7 get seven entries: a Feet-heavy Grenade recipe, then Cannon
                // recipes with or without one Feet.
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Grenade, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.Feet, SegmentType.BasicHead });                                
            }
            else if(_level > 2)
            {
                // Levels 3 to 5 get one mixed heavy recipe and four bare Feet entries. Levels 1
                // and 2 add no tank rush recipes, and none of their constructor cases name
                // TankRush.
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Cannon, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
            }


            //RUSH PILLARS
            if (_level >=3)
            {
                // Every level from 3 upward adds five copies of the same Feet, Gun and head
                // recipe.
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead });
                
            }                            
            else if (_level == 2 )
            {
                // Level 2 rushes with five bare Gun entries. Level 1 and below get four Feet-only
                // entries in the else branch.
                RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
            }
            else
            {
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
                RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.BasicHead });
            }


            //BIG PILLARS
            if (_level >= 8)
            {
                // Levels 8 and up build the tallest recipes: three Feet with three Gun, five
                // Grenade, or five Cannon, each topped with a head.
                BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.Gun,SegmentType.Gun, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });

            }
            else if (_level >= 5)
            {
                // Levels 5 to 7 add the same Feet and four-Grenade recipe twice.
                BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Feet, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                
            }
            else if (_level == 4)
            {
                // Level 4 has its own branch, so the `_level > 2` branch below covers only level
                // 3.
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });

            }
            else if (_level > 2)
            {
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Cannon, SegmentType.BasicHead });

            }         
            else
            {
                // Levels 1 and 2, and anything below, get three Armor and Gun recipes. Two of them
                // are identical three-Gun entries.
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
            }
            
        }
    }
}
