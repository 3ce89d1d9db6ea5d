/*
 * Runs a battle in which the player starts with a fixed leaf budget and faces a preset row of
 * defending enemy pillars, both chosen by level number. The constructor fills the per-level tables
 * and seeds the player's leaves, CreateComponents builds the menus and tooltip, and
 * SetupComponents then places the enemy pillars from those tables. Each frame, Update checks two
 * end conditions and latches _gameOver, so the victory or defeat handling runs at most once per
 * run. Spending goes through AddSegmentCheck, BattlepillarCostCheck and SpawnBattlepillar, and
 * SpawnBattlepillar latches _outOfLeaves once nothing more is affordable. Restart clears both
 * latches and rebuilds the menus.
 */
using System;
using System.Collections.Generic;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    /// <summary>
    /// An instance of this class represents a leaf challenge level.
    /// </summary>
    public class LeafChallengeGameState : BattlefieldGameState
    {
        // BattleMenu ElementComponent.
        BattleMenuComponent _battleMenu;

        // Paused menu component.
        PauseMenuComponent _pauseMenu;

        // VictoryDefeat menu component.
        VictoryDefeatMenuComponent _victoryDefeatMenu;

        // The cpu player's general profile.
        AIGeneralProfile _generalProfile;

        // True when the player has run out of leaves.
        bool _outOfLeaves;

        // True when the game is over.
        bool _gameOver;

        // The starting leaves.
        public int StartingLeaves;

        // A list of starting enemy pre-defined pillers
        public List<List<SegmentType>> Pillars;

        // The position of each starting pillar
        public List<float> PillarLocations;

        // Tooltip
        BattlefieldToolTipComponent _firstLeafChallengeTip;

        #region ~/ defines class LeafChallenge, implements inherited Initialization

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="game">Reference to BattlepillarGame class.</param>
        /// <param name="setupConditions">Level setup params.</param>
        public LeafChallengeGameState(BattlepillarsGame game, 
            BattlefieldSetupConditions setupConditions)
            : base(game, setupConditions)
        {
            // This runs after the base constructor, so SetupConditions is already available to
            // choose the level tables. It must also run before the next statement, because
            // StartingLeaves only holds the level's budget once it has run.
            SetupLeafChallengeConditions();
            Leaves[Team1] = StartingLeaves;
            // The as-cast yields null when Team2 is not an AIGeneralProfile.
            // CreateEnemyBattlepillar dereferences this field, so Team2 must be an
            // AIGeneralProfile before SetupComponents spawns the enemies.
            _generalProfile = setupConditions.Team2 as AIGeneralProfile;

            // The level start is reported under the same level name that the victory and defeat
            // handlers use later.
            _googleAnalytics.LevelStarted(Constants.GetLevelName(SetupConditions));
        }
        #endregion

        #region ~/ implements inherited Initialization and ContentManagement

        /// <summary>
        /// Creates and sets up all BaseGameComponent-derived components
        /// used during the game state.
        /// </summary>
        public override void CreateComponents()
        {
            // The base builds the shared components first, so _alwaysUpdateAndDraw and _popups
            // exist before the menus below are added to them.
            base.CreateComponents();

            // Battle menu.
            _battleMenu = new BattleMenuComponent(_battlepillarsGame, this);
            // The battle menu is not put into _alwaysUpdateAndDraw. DrawMenu draws it and
            // UpdatePausable updates it by hand, so it stops updating whenever pausable updates
            // stop.
            _battleMenu.ElementFile = @"battlemenu";

            // Pause menu.
            _pauseMenu = new PauseMenuComponent(_battlepillarsGame, this);
            _pauseMenu.ElementFile = @"pausemenu";
            // The pause menu goes into the always-updated list so it keeps responding while the
            // pausable part of the state is halted.
            _alwaysUpdateAndDraw.Add(_pauseMenu);

            // Victory defeat menu menu.
            _victoryDefeatMenu = new VictoryDefeatMenuComponent(_battlepillarsGame, this);
            _victoryDefeatMenu.ElementFile = @"victorydefeatmenu";
            // The victory/defeat menu is always updated and drawn so it keeps working after the
            // end-of-game handlers disable the pause menu.
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);

            // Tooltip
            _firstLeafChallengeTip = new BattlefieldToolTipComponent(_battlepillarsGame, this, null);
            _firstLeafChallengeTip.ElementFile = @"firstleafchallengeballoon";
            // The tooltip is registered as a popup but stays hidden until OnReady calls Show.
            _popups.Add(_firstLeafChallengeTip);
        }

        /// <summary>
        /// Set up all the gamestate's components.
        /// </summary>
        public override void SetupComponents()
        {
            // The base setup runs first, and the battle menu is set up before any enemy is
            // spawned.
            base.SetupComponents();
            _battleMenu.Setup();

            // Pillars and PillarLocations are parallel lists, so entry i of each describes one
            // enemy. PillarLocations must have at least as many entries as Pillars, or indexing it
            // throws.
            for (int i = 0; i < Pillars.Count; i++)
            {
                // Each enemy is built from its segment-type list and placed at the matching
                // location. An enemy that Lanes fails to add is skipped without any error.
                CreateEnemyBattlepillar(Pillars[i], PillarLocations[i]);
            }
        }
        #endregion

        #region ~/ implement inherited GameState methods

        /// <summary>
        /// Updates the state.
        /// </summary>
        public override void Update()
        {
            // The game-over latch makes each end handler fire only once, even though the end
            // conditions stay true on every later frame.
            if (!_gameOver)
            {
                // Defeat needs both conditions: the player can no longer afford any non-head
                // segment, and Team1Units is empty. A player who is broke but still has units
                // keeps playing.
                if (_outOfLeaves && Team1Units.Count == 0)
                {
                    NoMoreLeaves();
                    _gameOver = true;
                }

                // This check is not an else branch. If defeat and victory conditions both hold in
                // one frame, NoMoreLeaves runs first and EnemiesDestroyed runs after it.
                if (Team2Units.Count == 0)
                {
                    EnemiesDestroyed();
                    _gameOver = true;
                }
            }

            // The base update runs every frame, whether or not the game has ended.
            base.Update();
        }

        /// <summary>
        /// Updates the pausable portion of the state.
        /// </summary>
        public override void UpdatePausable()
        {
            base.UpdatePausable();

            // When the camera controller reports free movement while a follow mode is still set,
            // the state switches to Free mode. It also resets the menu's camera button and stops
            // the horizontal move so the follow target no longer pulls the camera.
            if (CameraControl.MoveFreely && CameraControlMode != CameraMode.Free)
            {
                CameraControlMode = CameraMode.Free;
                _battleMenu.ResetCameraButton();
                CameraControl.StopMoveX();
            }

            switch (CameraControlMode)
            {
                case CameraMode.FollowPlayer:
                    // The camera leads the player's front unit by FrontLineBuffer. Once the player
                    // is out of leaves and the nearest own unit is the city, the camera stops
                    // tracking it and stays where it is.
                    if (!_outOfLeaves || !(ClosestTeam1Unit is BaseCityComponent))
                    {
                        CameraControl.MoveX(ClosestTeam1Unit.FaceX + Constants.FrontLineBuffer,
                            0.6f, false);
                    }
                    break;
                case CameraMode.FollowAI:
                    if (!_outOfLeaves || !(ClosestTeam2Unit is BaseCityComponent))
                    {
                        // When following the AI, the offset is subtracted, so the camera sits on
                        // the player's side of the enemy front.
                        CameraControl.MoveX(ClosestTeam2Unit.FaceX - Constants.FrontLineBuffer,
                            0.6f, false);
                    }
                    break;
            }

            // The red warning state on the leaf counter is cleared on every pausable update. Any
            // red text set elsewhere therefore lasts until the next such update at most.
            if (_battleMenu.LeafCounter != null && _battleMenu.LeafCounter.RedText)
                _battleMenu.LeafCounter.RedText = false;

            // The battle menu is updated here, after the camera logic, because it is not in the
            // always-updated list.
            _battleMenu.Update();
        }

        /// <summary>
        /// Draws the only elements in the level that the player can interact with.
        /// </summary>
        public override void DrawMenu()
        {
            // The battle menu is drawn before the base menu drawing, so anything the base draws
            // appears on top of it.
            _battleMenu.Draw();
            base.DrawMenu();
        }

        public override void OnReady()
        {
            // The tooltip is shown only after the base has finished its ready handling. The null
            // check covers the case where CreateComponents has not run.
            base.OnReady();

            if (_firstLeafChallengeTip != null)
            {
                _firstLeafChallengeTip.Show();
            }
        }
        #endregion

        #region ~/ implement abstract BattlefieldState methods

        /// <summary>
        /// Returns the starting leaf value of the level.
        /// </summary>
        /// <param name="team">Unused.</param>
        /// <returns>The max leaves.</returns>
        public override int GetMaxLeaves(Team team)
        {
            // The team argument is ignored, so both teams report the same maximum: the level's
            // starting leaves.
            return StartingLeaves;
        }
        #endregion

        #region ~/ implement GameState methods

        /// <summary>
        /// Starts the state over.
        /// </summary>
        public override void Restart()
        {
            // Both latches are cleared so the end checks in Update and the defeat condition start
            // fresh. _outOfLeaves is set only by SpawnBattlepillar and cleared only here.
            _gameOver = false;
            _outOfLeaves = false;

            // Restart builds fresh menus and calls Setup on each directly, and the new pause and
            // victory/defeat menus take the old ones' places in the always-update list.
            _battleMenu = new BattleMenuComponent(_battlepillarsGame, this);
            _battleMenu.ElementFile = @"battlemenu";
            _battleMenu.Setup();

            // The old menu is removed before its field is replaced. Otherwise the stale instance
            // would stay in the always-updated list next to the new one.
            _alwaysUpdateAndDraw.Remove(_pauseMenu);
            _pauseMenu = new PauseMenuComponent(_battlepillarsGame, this);
            _pauseMenu.ElementFile = @"pausemenu";
            _pauseMenu.Setup();
            _alwaysUpdateAndDraw.Add(_pauseMenu);

            _alwaysUpdateAndDraw.Remove(_victoryDefeatMenu);
            _victoryDefeatMenu = new VictoryDefeatMenuComponent(_battlepillarsGame, this);
            _victoryDefeatMenu.ElementFile = @"victorydefeatmenu";
            _victoryDefeatMenu.Setup();
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);

            // The base restart runs last, after the fresh menus are in place. The tooltip and the
            // level tables are not rebuilt here.
            base.Restart();
        }

        /// <summary>
        /// Fills StartingLeaves and the parallel Pillars and PillarLocations tables for
        /// SetupConditions.Level. Each case adds a segment list, then its location, so equal
        /// indices always pair up.
        /// </summary>
        public void SetupLeafChallengeConditions()
        {
            // New lists are created on every call, so calling this again replaces the tables
            // instead of adding to them.
            Pillars = new List<List<SegmentType>>();
            PillarLocations = new List<float>();

            // Only the listed level numbers have their own layouts. Every other level number gets
            // the default layout.
            switch (SetupConditions.Level)
            {
                //meadows 3 leaves  
                case 7:
                    //Write Starting Parameters 
                    StartingLeaves = 1300;
                    // Each segment list ends with BasicHead. For this first enemy,
                    // CreateEnemyBattlepillar would load full_caterpillar_3_segments, as long as
                    // StatsFromTypeList keeps one entry per type in the list of four.
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                            SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
                    PillarLocations.Add(1250);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                            SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
                    PillarLocations.Add(1175);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                            SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(2000);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                            SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(2050);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                            SegmentType.Armor, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(1950);


                    // The two rear enemies are the longest of this layout, with six segments each.
                    Pillars.Add(new List<SegmentType>{SegmentType.Feet, SegmentType.Armor, 
                            SegmentType.Cannon,  SegmentType.Cannon, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(2750);

                    Pillars.Add(new List<SegmentType>{SegmentType.Feet, SegmentType.Armor, 
                            SegmentType.Cannon,  SegmentType.Cannon, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(2700);
                    break;
                //meadows 5 leaves 
                case 14:
                    //Write Starting Parameters 
                    StartingLeaves = 1000;
                    // This layout has a smaller budget of 1000 leaves and places its seven enemies
                    // at the same distances as the first layout.
                    Pillars.Add(new List<SegmentType>{ SegmentType.Feet, 
                        SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(1250);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Feet,
                        SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(1175);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Carapace, 
                        SegmentType.Spikes, SegmentType.Spikes,SegmentType.BasicHead });
                    PillarLocations.Add(2000);
                    Pillars.Add(new List<SegmentType>{SegmentType.Medic, 
                        SegmentType.Carapace, SegmentType.Spikes,SegmentType.Spikes,SegmentType.BasicHead });
                    PillarLocations.Add(2050);
                    Pillars.Add(new List<SegmentType>{SegmentType.Feet, 
                        SegmentType.Carapace, SegmentType.Spikes,SegmentType.Spikes,SegmentType.BasicHead });
                    PillarLocations.Add(1950);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Feet, SegmentType.Feet, SegmentType.Medic, 
                        SegmentType.Carapace, SegmentType.Spikes,SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(2750);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Feet, SegmentType.Feet, SegmentType.Medic, 
                        SegmentType.Carapace, SegmentType.Spikes,SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(2700);
                   
                    break;
                //meadows 7 leaves 
                case 28:
                    //Write Starting Parameters 
                    StartingLeaves = 900;
                    // In this layout the front enemies sit closer (950 and 875) and the rear ones
                    // at 2250 and 2200, against a budget of 900.
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                        SegmentType.Cannon,  SegmentType.Cannon,  SegmentType.BasicHead });
                     PillarLocations.Add(950);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                        SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
                     PillarLocations.Add(875);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Honey, SegmentType.Spikes, SegmentType.BasicHead });
                    PillarLocations.Add(1600);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
                     PillarLocations.Add(1650);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Cannon,  SegmentType.Cannon, SegmentType.BasicHead });
                     PillarLocations.Add(1650);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });
                    PillarLocations.Add(2250);
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor, 
                        SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });
                    PillarLocations.Add(2200);
                    break;
                case 32:
                    //Write Starting Parameters 
                    StartingLeaves = 1000;


                    // This layout again uses the 1250, 1175, 2000, 2050, 1950, 2750 and 2700
                    // spacing with a budget of 1000.
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                        SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(1250);

                   Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(1175);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Grenade, SegmentType.Bellows, SegmentType.BasicHead });
                    PillarLocations.Add(2000);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Carapace, SegmentType.Gun, SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(2050);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Carapace, SegmentType.Gun, SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(1950);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor, SegmentType.Carapace, 
                        SegmentType.Grenade, SegmentType.Grenade,SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(2750);
                    
                      Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor, 
                        SegmentType.Carapace, SegmentType.Grenade, SegmentType.Grenade,
                          SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(2700);
                    break;
                case 45:
                    //Write Starting Parameters 
                    StartingLeaves = 800;

                    // This layout has the smallest budget among the listed levels, 800 leaves,
                    // with the same spacing as the first layout.
                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, 
                        SegmentType.Missile, SegmentType.Missile, SegmentType.BasicHead });

                   PillarLocations.Add(1250);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Cannon, SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(1175);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Gun, SegmentType.Grenade, SegmentType.BasicHead });
                    PillarLocations.Add(2000);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
                    PillarLocations.Add(2050);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Gun, SegmentType.Grenade,SegmentType.BasicHead });
                     PillarLocations.Add(1950);
                    
                      Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Missile, SegmentType.Cannon,SegmentType.Gun,
                          SegmentType.FlameThrower, SegmentType.BasicHead });
                      PillarLocations.Add(2750);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor,
                        SegmentType.Missile, SegmentType.Cannon,SegmentType.Gun,
                          SegmentType.FlameThrower, SegmentType.BasicHead });
                    PillarLocations.Add(2700);
                        break;
               default:
                    // The default layout has six enemies, from 1000 out to 3250, and a budget of
                    // 1000.
                    StartingLeaves = 1000;
                    Pillars.Add(new List<SegmentType>{ SegmentType.Grenade, SegmentType.Armor, SegmentType.Gun,
                        SegmentType.BasicHead });
                    PillarLocations.Add(1000);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor, SegmentType.Armor, SegmentType.Gun,
                        SegmentType.Gun,SegmentType.BasicHead });
                    PillarLocations.Add(1500);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Gun, SegmentType.Armor, SegmentType.Gun,
                        SegmentType.BasicHead });
                    PillarLocations.Add(1500);
                    
                      Pillars.Add(new List<SegmentType>{ SegmentType.Grenade, SegmentType.Armor,
                        SegmentType.Gun, SegmentType.Gun, SegmentType.Cannon,SegmentType.BasicHead });
                    PillarLocations.Add(2250);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Gun, SegmentType.Gun, SegmentType.Gun,
                        SegmentType.BasicHead });
                    PillarLocations.Add(2750);

                    Pillars.Add(new List<SegmentType>{ SegmentType.Armor,
                        SegmentType.Cannon, SegmentType.Cannon, SegmentType.Gun,SegmentType.Gun,
                          SegmentType.Gun,SegmentType.BasicHead });
                    PillarLocations.Add(3250);
                        break;
            }
        }
        #endregion

        #region ~ temp handlers.
        /// <summary>
        /// The team argument is ignored and the check always uses Team1's leaves. For example, a
        /// builder cost of 300 plus a segment cost of 150 against 400 leaves gives 450 &gt; 400, so
        /// the error sound plays and false is returned. A total exactly equal to the leaves is
        /// allowed.
        /// </summary>
        public override bool AddSegmentCheck(SegmentStats segment, Team team)
        {
            if (_battleMenu.PillarBuilder.PillarCost + segment.Cost
                > Leaves[Team1])
            {
                NotEnoughLeaves();
                return false;
            }

            return true;
        }


        /// <summary>
        /// Plays the "error" sound if the active Team tries to buy a segment
        /// that is too expensive for them.
        /// </summary>
        public void NotEnoughLeaves()
        {
            // This only gives audible feedback. The caller decides whether the purchase is
            // refused.
            _soundManager.PlaySound("clickerror");
        }
        /// <summary>
        /// Checks whether the team has enough leaves to buy a pillar.
        /// </summary>
        /// <param name="cost">Pillar cost.</param>
        /// <param name="team">Team whose leaves are checked.</param>
        /// <returns>True when the team can afford the pillar.</returns>
        public override bool BattlepillarCostCheck(int cost, Team team)
        {
            //if team has just enough leaves or more than needed - return "true"
            if (cost <= Leaves[team])
            {
                // For example, a cost of 500 with 500 leaves passes, but a cost of 501 fails.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Displays a box.
        /// </summary>
        public void EnemiesDestroyed()
        {
            // The battle duration is taken from the current UTC time, so it is measured from this
            // moment.
            BattleStats.CalculateBattleDuration(DateTime.UtcNow);

            // The pause menu is disabled so it cannot be opened over the result screen.
            _pauseMenu.Enabled = false;

            BattleStats.Winner = Team1;
            BattleStats.Loser = Team2;

            _soundManager.PlaySound("victory");

            // Nightmare runs and normal runs each have their own save path and their own currency
            // labels for analytics.
            if (SetupConditions.NightmareMode)
            {
                _saveGameManager.OnNightmareLevelDefeated(BattleStats,
                    SetupConditions.Level, 0);
                _googleAnalytics.RewardCurrency(_collectedApples, "Nightmare Collected Apples");
                _googleAnalytics.RewardCurrency(_collectedStarfruit, "Nightmare Collected Starfruit");
            }
            else
            {
                _saveGameManager.OnLevelDefeated(BattleStats,
                    SetupConditions.Level, 0);
                _googleAnalytics.RewardCurrency(_collectedApples, "Campaign Collected Apples");
                _googleAnalytics.RewardCurrency(_collectedStarfruit, "Campaign Collected Starfruit");
            }

            // The result screen is shown before the save and the analytics calls below.
            _victoryDefeatMenu.Victory();

            LevelState state;

            // The level state is read after the defeat-recording call above has run, so whatever
            // that call stored decides whether this counts as a replay victory or a first victory.
            if (_saveGameManager.LevelStates.TryGetValue(SetupConditions.Level, out state) && state == LevelState.Completed)
            {
                _googleAnalytics.TrackEvent("Campaign", "Victory Replay", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
            }
            else
            {
                _googleAnalytics.TrackEvent("Campaign", "Victory", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
            }

            // Victory is the only end path in this class that calls Save.
            _saveGameManager.Save();
            
        }

        /// <summary>
        /// Displays a box.
        /// </summary>
        public void NoMoreLeaves()
        {
            // Unlike the victory path, this does not compute the battle duration. It records the
            // save manager's current apples and starfruit as the ending totals.
            BattleStats.Winner = Team2;
            BattleStats.Loser = Team1;
            BattleStats.EndingApples = _saveGameManager.PlayerApples;
            BattleStats.EndingStarfruit = _saveGameManager.PlayerStarFruit;

            _pauseMenu.Enabled = false;

            _soundManager.PlaySound("defeat");

            _victoryDefeatMenu.Defeat();

            LevelState state;

            // Replay and first-attempt defeats are reported under separate event names, but the
            // failure reason is the same in both.
            if (_saveGameManager.LevelStates.TryGetValue(SetupConditions.Level, out state) && state == LevelState.Completed)
            {
                _googleAnalytics.TrackEvent("Campaign", "Defeat Replay", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                _googleAnalytics.LevelFailed(Constants.GetLevelName(SetupConditions), "No More Leaves");
            }
            else
            {
                _googleAnalytics.TrackEvent("Campaign", "Defeat", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                _googleAnalytics.LevelFailed(Constants.GetLevelName(SetupConditions), "No More Leaves");
            }
        }

        /// <summary>
        /// Overrides battlefieldgamestate's
        /// SpawnBattlepillar so that it records when the player runs
        /// out of leaves.
        /// </summary>
        /// <returns>The result of the base method.</returns>
        public override int SpawnBattlepillar(List<SegmentStats> segments, 
            Team team, byte? lane)
        {
            // The base spawn runs first, so the affordability check below sees the leaf count left
            // after the spawn.
            int result = base.SpawnBattlepillar(segments, team, lane);

            // The flag only ever goes from false to true here. Once set, it stays set even if
            // leaves are gained later, until Restart clears it.
            if (OutOfLeaves())
                _outOfLeaves = true;

            return result;
        }

        /// <summary>
        /// Checks if the player runs
        /// out of leaves.
        /// </summary>
        /// <returns></returns>
        public bool OutOfLeaves()
        {
            // The check returns as soon as any non-head segment is affordable. For example, with
            // 40 leaves and non-head costs of 50 and 60, nothing qualifies and it returns true. An
            // empty AvailableSegments list also gives true.
            foreach (var stat in SetupConditions.Team1.AvailableSegments)
            {
                if (stat.Type != SegmentType.BasicHead && Leaves[Team.Player1] >= stat.Cost)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates enemy "caterpillar" with predefined parameters and add 
        /// it to the level at designated location.
        /// </summary>
        /// <param name="segments">Battlepillars segments.</param>
        /// <param name="position">Battlepillar's position.</param>
        public void CreateEnemyBattlepillar(List<SegmentType> segments, float position)
        {
            // The segment types are turned into stats through the AI general profile, so
            // _generalProfile must be set, which the constructor does.
            List<SegmentStats> newSegments = _generalProfile.StatsFromTypeList(segments);

            // The element file depends on the number of stats minus one. For example, 5 stats
            // loads full_caterpillar_4_segments.
            String elemFileName = "full_caterpillar_" +
                (newSegments.Count - 1) +
                "_segments";

            Element element = _binaryLoader.LoadElement(elemFileName);
            BattlepillarComponent battlepillar =
                Lanes.AddBattlepillar(element, newSegments, SetupConditions.Team2.Team, position);

            // Lanes can return null. In that case the enemy is not counted in Team2Units, and so
            // it does not delay the victory check in Update.
            if (battlepillar != null)
            {
                // Preset enemies are marked as defending before they are added to Team2Units,
                // whose count drives the victory condition.
                battlepillar.Defending = true;
                Team2Units.Add(battlepillar);
                // The enemy profile is given these segments so it is aware of what the preset
                // pillars carry.
                Team2Profile.AddSegments(newSegments);
            }
        }

        public override void ShowLeafGain(int amount)
        {
            // Leaf gains are shown through the battle menu, so this needs the battle menu to
            // exist, which CreateComponents and Restart both ensure.
            _battleMenu.ShowLeafGain(amount);
        }
        #endregion
    }
}
