/*
 * Runs a single-player battle against an AI team on top of BattlefieldGameState. It builds the
 * leaf producers, the AI pillar builder, the menus and either the tutorial pieces or one-time
 * tips, and loads boss assets on levels that are multiples of 10. Each pausable update ticks those
 * components and then advances several timer-driven sequences: the boss launch keyed to wall-clock
 * time, the robot twin entrance, the final boss metamorph and the scripted tutorial. Destroying
 * the enemy base ends the battle on normal levels, but on boss levels it starts LaunchBoss, and
 * victory then comes through BossKilled and BossDeathFinished. The Letterbox flag swaps the battle
 * menu for black bars and hides base health bars, and EnableControl and DisableControl also switch
 * the pause and battle menus.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Screen = Jalreza.Core.Screen;
#endregion

namespace BattlePillars.XNA
{
    public partial class PlayerVsAIGameState : BattlefieldGameState
    {
        #region Fields
        /// <summary>
        /// Leaf producers for each side; GetMaxLeaves and AddSegmentCheck read their MaxLeaves,
        /// Restart resets them, and StartTutorial pauses both.
        /// </summary>
        public LeafProductionComponent Team1LeafProducer, Team2LeafProducer;
        protected AIPillarBuilderComponent _aiPillarBuilder;
        protected BattleMenuComponent _battleMenu;
        protected LeafRainerComponent _leafRainer;
        protected PauseMenuComponent _pauseMenu;
        protected VictoryDefeatMenuComponent _victoryDefeatMenu;
        
        /// <summary>
        /// Seconds for the white overlay to reach full opacity; with Elapsed in seconds, alpha
        /// gains 255 / 4 = 63.75 per second and caps at 255 after 4 seconds.
        /// </summary>
        private float _fadeTime = 4f;
        protected BattlefieldToolTipComponent _firstAlliesTip, _firstBaseUpgradeTip;
        public AIGeneralProfile AIGeneralProfile;
        public BossType Boss;
        /// <summary>
        /// BossLaunched becomes true when the boss is added 8 seconds into the launch sequence;
        /// BossDefeated is set by BossKilled and cleared again by AddBoss and SpawnRoboTwins.
        /// </summary>
        public bool BossLaunched = false, BossDefeated = false;
        
        /// <summary>
        /// Launch sequence state set by LaunchBoss: the start time in UTC and how many of the two
        /// pre-launch camera shakes have played (0 to 2).
        /// </summary>
        protected bool _launchStarted;
        protected DateTime _launchStartTime;
        protected byte _shakeCount;
        /// <summary>
        /// Black bars built in CreateAfterBases, 70 screen units at the top and 90 at the bottom.
        /// </summary>
        protected Rectangle _letterbox1, _letterbox2;
        /// <summary>
        /// While true, DrawMenu draws the black bars instead of the battle menu and DrawBattle
        /// skips both base health bars.
        /// </summary>
        public bool Letterbox = false;

        //Roboticized timers
        private float _roboTwinTimer;
        /// <summary>
        /// Number of robot twins raised so far (0 to 2); it selects which of the last two Bosses
        /// entries rises next.
        /// </summary>
        private int _robosSpawned;
        /// <summary>
        /// Marks that the camera has already pulled back to frame both twins, so the next timer
        /// expiry fires them instead.
        /// </summary>
        private bool _robosZoomedOut;

        //Roboticized final boss timers
        private float _finalLaunchTimer;
        /// <summary>
        /// Boss saved by StartFinalBoss whose Metamorph runs once _finalLaunchTimer runs out.
        /// </summary>
        private RobotBossComponent _finalLaunchBoss;

        //Freebie tip
        ElementComponent _tipDestroyBase;

        //Tutorial
        protected bool _tutorialIntroActive;
        /// <summary>
        /// The counter accumulates elapsed time and the cue is the counter value after which the
        /// next script step may run; a cue equal to the counter means run as soon as the camera
        /// stops and no unit is being followed.
        /// </summary>
        protected float _tutorialIntroCounter, _tutorialIntroCue;
        /// <summary>
        /// Index of the next tutorial script step, 0 to 13; step 13 ends the script.
        /// </summary>
        protected int _tutorialIntroStep;
        /// <summary>
        /// IDs returned by SpawnBattlepillar for each side's largest tutorial pillar; the Team1 one
        /// anchors the speech bubbles.
        /// </summary>
        protected int _tutorialTeam1GeneralID, _tutorialTeam2GeneralID;
        protected int _tutorialFollowId;
        /// <summary>
        /// Unit the camera tracks during the tutorial; while it is non-null the script does not
        /// advance.
        /// </summary>
        protected UnitComponent _tutorialFollowUnit;
        /// <summary>
        /// FaceX of the followed unit on the previous frame; an unchanged value means the unit
        /// stopped.
        /// </summary>
        protected float _tutorialFollowLastX;
        protected ElementComponent _tutorialSkip;
        /// <summary>
        /// Camera X that puts the right edge of the field, the enemy base, in view: max X minus
        /// half the viewport width, e.g. 3000 - 1280 / 2 = 2360.
        /// </summary>
        protected float _enemyBaseCameraX;

        //Final cutscene
        bool _fadeToWhite;
        /// <summary>
        /// Current white overlay opacity, 0 to 255, cast to a byte when drawn.
        /// </summary>
        float _fadeAlpha;
        public RobotFinalBossComponent FinalCutsceneBoss;

        //Nightmare
        public bool Tutorial;
        public SpeechBubble _speechBubble;
        /// <summary>
        /// _bossesKilled counts BossKilled calls and _bossesDefeated counts BossDeathFinished
        /// calls; a double boss needs both to reach 2.
        /// </summary>
        private int _bossesKilled, _bossesDefeated;
        /// <summary>
        /// DoubleBoss is chosen per level in CreateAfterBases; DoubleBossLaunched stops the second
        /// boss from being added more than once.
        /// </summary>
        public bool DoubleBoss, DoubleBossLaunched;
        /// <summary>
        /// Spider rush state for the nightmare Spooky boss; _spiderCounter counts down the seconds
        /// to the next pair of spiders.
        /// </summary>
        public bool _spiderRush;
        public float _spiderCounter;
        #endregion

        #region Constructors
        /// <summary>
        /// The tutorial runs when the setup forces it, or when its tip was never recorded and no
        /// level has been beaten yet.
        /// </summary>
        public PlayerVsAIGameState(BattlepillarsGame game, BattlefieldSetupConditions setupConditions) : base(game, setupConditions)
        {
            //Tutorial
            if (SetupConditions.Tutorial || (!_saveGameManager.TipsShown.Contains(Tips.Tutorial) && _saveGameManager.TotalLevelsDefeated < 1))
            {
                Tutorial = true;
            }
            // The debug texture is used as a solid fill for the letterbox bars and the white fade.
            _debug = _contentLoader.GetDebugTexture();

            //Analytics
            _googleAnalytics.LevelStarted(Constants.GetLevelName(SetupConditions));
        }
        #endregion

        #region Component Loading Methods
        /// <summary>
        /// Can PlayerVsAIGameState create all its components from what we just loaded? No.
        /// </summary>
        public override void CreateComponents()
        {
            // The base components are created first; the members below pass this state into their
            // constructors.
            base.CreateComponents();

            Team1LeafProducer = new LeafProductionComponent(_battlepillarsGame, this, SetupConditions.Team1.Team);
            Team2LeafProducer = new LeafProductionComponent(_battlepillarsGame, this, SetupConditions.Team2.Team);
            // The AI builder is driven by Team2's profile cast to AIGeneralProfile, the same cast
            // GetTeam2BaseStats uses.
            _aiPillarBuilder = new AIPillarBuilderComponent(_battlepillarsGame, SetupConditions.Team2 as AIGeneralProfile, this);

            _battleMenu = new BattleMenuComponent(_battlepillarsGame, this) { ElementFile = "battlemenu" };

            _pauseMenu = new PauseMenuComponent(_battlepillarsGame, this) { ElementFile = "pausemenu" };
            // The pause menu goes into _alwaysUpdateAndDraw; Restart removes this instance before
            // adding a fresh one so the list keeps only one.
            _alwaysUpdateAndDraw.Add(_pauseMenu);

            _victoryDefeatMenu = new VictoryDefeatMenuComponent(_battlepillarsGame, this) { ElementFile = "victorydefeatmenu" };
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);


            //Tutorial
            if (Tutorial)
            {
                // The speech bubble is added to Lanes, so it draws with Lanes.Draw in DrawBattle,
                // inside the battle view.
                _speechBubble = new SpeechBubble(_game) { ElementFile = "speechbubble" };
                Lanes.Add(_speechBubble);

                // Centered "destroy the base" tip, moved between its "appear" and "disappear"
                // states by tutorial steps 6 and 7 and disabled by TutorialSkip.
                _tipDestroyBase = new ElementComponent(_game) { ElementFile = "tipdestroybase", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Top = new ScreenUnit(-75) };
                _popups.Add(_tipDestroyBase);

                //Tutorial Skip
                _tutorialSkip = new ElementComponent(_game) { ElementFile = "skipbutton", Top = new ScreenUnit(-20), Right = new ScreenUnit(25), OriginX = 1, HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top, OnClickAction = TutorialSkip };
                // Top-right skip button whose click runs TutorialSkip; BaseDestroyed hides it once
                // the battle ends.
                _popups.Add(_tutorialSkip);

            }
            else
            {
                // After at least 4 levels beaten, the allies tip is shown once: it is recorded as
                // shown, a save is flagged and allies are allowed for this battle; OnReady
                // displays it.
                if (_saveGameManager.TotalLevelsDefeated >= 4 && !_saveGameManager.TipsShown.Contains(Tips.Allies))
                {
                    _firstAlliesTip = new BattlefieldToolTipComponent(_battlepillarsGame, this, null) { ElementFile = "firstalliesballoon" };
                    _popups.Add(_firstAlliesTip);
                    _saveGameManager.TipsShown.Add(Tips.Allies);
                    _saveGameManager.NeedsToSave = true;
                    SetupConditions.AllowAllies = true;
                }
                // The same one-time pattern after 8 levels beaten, for the first base upgrade tip,
                // without changing any setup condition.
                if (_saveGameManager.TotalLevelsDefeated >= 8 && !_saveGameManager.TipsShown.Contains(Tips.FirstBaseUpgrade))
                {
                    _firstBaseUpgradeTip = new BattlefieldToolTipComponent(_battlepillarsGame, this, null) { ElementFile = "firstbaseupgradeballoon" };
                    _popups.Add(_firstBaseUpgradeTip);
                    _saveGameManager.TipsShown.Add(Tips.FirstBaseUpgrade);
                    _saveGameManager.NeedsToSave = true;
                }
            }
        }

        public override void CreateAfterBases()
        {
            base.CreateAfterBases();
            // Levels 10, 20, 30, 40 and 50 choose a boss; any other multiple of 10 loads only the
            // eye texture and the boss music and leaves Boss as it was.
            if (SetupConditions.Level % 10 == 0)
            {
                _contentLoader.LoadTexture("boss_eye", false);

                switch (SetupConditions.Level)
                {
                    case 10:
                        Boss = BossType.Garden;
                        _binaryLoader.LoadElement("boss_garden");
                        DoubleBoss = false;
                        break;
                    case 20:
                        Boss = BossType.Jungle;
                        _binaryLoader.LoadElement("boss_jungle");
                        // The Jungle boss comes as a pair only in nightmare mode; UpdatePausable
                        // then adds the second one at 10 seconds.
                        DoubleBoss = SetupConditions.NightmareMode ? true : false;
                        break;
                    case 30:
                        Boss = BossType.Spooky;
                        _binaryLoader.LoadElement("boss_spooky");
                        DoubleBoss = false;
                        // Nightmare Spooky also starts the spider rush that UpdatePausable runs
                        // during and after the boss launch.
                        _spiderRush = SetupConditions.NightmareMode ? true : false;
                        break;
                    case 40:
                        Boss = BossType.Junk;
                        _binaryLoader.LoadElement("boss_junkyard");
                        DoubleBoss = false;
                        break;
                    case 50:
                        // The robot boss needs its own element files and a second music track,
                        // which the twin sequence switches to.
                        Boss = BossType.Robot1;
                        _binaryLoader.LoadElement("boss_robot");
                        _binaryLoader.LoadElement("boss_robot2_1");
                        _binaryLoader.LoadElement("boss_robot2_2");
                        _binaryLoader.LoadElement("boss_robot3");

                        _contentLoader.LoadMusic("robotboss");

                        DoubleBoss = false;
                        break;
                }

                // Every boss level loads this track; the first launch shake starts it.
                _contentLoader.LoadMusic("bosspillar1");
            
            }

            //Letterboxes
            _letterbox1 = new Rectangle(0, 0, (int)Screen.Width, (int)(new ScreenUnit(70)));
            // The bottom bar starts 90 screen units above the screen's bottom edge and runs to it.
            _letterbox2 = new Rectangle(0, (int)(Screen.Height - ((ScreenUnit)90f)), (int)Screen.Width, (int)((ScreenUnit)90f));
        }

        /// <summary>
        /// Haha wow most of these are Player vs. AI specific too.
        /// </summary>
        protected override void CreateManagers()
        {
            base.CreateManagers();

            // The leaf rainer is created with the managers and is set up in SetupComponents.
            _leafRainer = new LeafRainerComponent(_battlepillarsGame, this);
        }
        
        public override Dictionary<BaseUpgradeType, int> GetTeam1BaseStats()
        {
            // Player base stats come from the save game, one entry for every BaseUpgradeType
            // value.
            Dictionary<BaseUpgradeType, int> baseUpgradeStats = new Dictionary<BaseUpgradeType, int>();
            foreach (BaseUpgradeType t in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                baseUpgradeStats.Add(t, _saveGameManager.GetPlayerBaseUpgradeLevel(t));
            }
            return baseUpgradeStats;
        }

        public override Dictionary<BaseUpgradeType, int> GetTeam2BaseStats()
        {
            // AI base stats come from the Team2 profile, not the save game.
            return (SetupConditions.Team2 as AIGeneralProfile).GetBaseUpgradeStats();
        }

        public override void SetupComponents()
        {
            // Base setup runs first; the tutorial then starts only after the AI builder and leaf
            // rainer are set up, because it pauses or disables them.
            base.SetupComponents();
            _aiPillarBuilder.Setup();
            _battleMenu.Setup();
            _leafRainer.Setup();

            //Tutorial
            if (Tutorial)
            {
                StartTutorial();
            }
            // Computed here for LaunchBoss and recomputed by tutorial step 5 before its camera
            // pan.
            _enemyBaseCameraX = _bpCamera.MaxPosition.X - (_camera.Bounds.Width / 2);
        }
        #endregion

        #region Updating and drawing methods

        /// <summary>
        /// Runs before the base pop-up update so collected-item animations keep moving while the
        /// battle menu is disabled.
        /// </summary>
        public override void UpdatePopUps()
        {
            //Since the battle menu isn't updated when it's disabled, we'll update collectible anims here
            if (!_battleMenu.Enabled)
            {
                _battleMenu.UpdateCollectibleAnims();
            }

            base.UpdatePopUps();
        }
        /// <summary>
        /// Order per frame: base update, white fade, producers, rainer, AI builder, battle menu,
        /// pause key, tutorial, boss launch, camera follow, robot twins, final boss launch.
        /// </summary>
        public override void UpdatePausable()
        {
            base.UpdatePausable();

            //Fade to white
            if (_fadeToWhite && _fadeAlpha < 255)
            {
                // Alpha grows in proportion to elapsed time so the fade takes _fadeTime seconds
                // whatever the frame rate.
                _fadeAlpha += _game.Elapsed * 255 / _fadeTime;
                if (_fadeAlpha > 255)
                    _fadeAlpha = 255;
            }

          
            //Attached components outside of LaneGroupComponent
            Team1LeafProducer.Update();
            Team2LeafProducer.Update();
            _leafRainer.Update();
            _aiPillarBuilder.Update();

            _battleMenu.Update();

            // Holding Home calls ShowHide on the pause menu for each frame the key is down.
            if (_inputManager.IsKeyDown(Keys.Home))
            {
                _pauseMenu.ShowHide(_pauseMenu);
            }

            //Tutorial
            if (_tutorialIntroActive)
            {
                UpdateTutorial();
            }

            // Launch timeline measured from _launchStartTime: at 2 s the first shake plus boss
            // music, at 5 s the second shake, at 8 s the boss enters, at 10 s a second boss if
            // DoubleBoss. The else-if chain runs at most one step per frame, and the counters and
            // flags keep each step from repeating.
            if (_launchStarted)
            {
                if (_shakeCount < 1 && DateTime.UtcNow > _launchStartTime.AddSeconds(2))
                {
                    _shakeCount++;
                    _soundManager.PlaySound("explosion");
                    // The boss music starts with the first shake.
                    _soundManager.SetMusic("bosspillar1", true);
                    CameraControl.Shake(25f, .95f);
                }
                else if (_shakeCount < 2 && DateTime.UtcNow > _launchStartTime.AddSeconds(5))
                {
                    _shakeCount++;
                    _soundManager.PlaySound("explosion");
                    CameraControl.Shake(25f, .95f);
                }
                else if (!BossLaunched && (DateTime.UtcNow > _launchStartTime.AddSeconds(8)))
                {
                    //Add boss

                    if (SetupConditions.NightmareMode)
                    {
                        // In nightmare mode the first boss sits 15 screen units above BossStart
                        // and a double boss 15 below, so the pair is 30 units apart.
                        AddBoss(Boss, new Vector2(BossStart.X, BossStart.Y - (float)new ScreenUnit(15)));
                    }
                    else
                    {
                        AddBoss(Boss);
                    }

                    BossLaunched = true;
                    Letterbox = false;
                    // Entering the boss gives control back and removes the letterbox that
                    // LaunchBoss set.
                    EnableControl();
                    _soundManager.PlaySound("explosion");
                    CameraControl.Shake(50f, .95f);

                }
                else if (DoubleBoss && !DoubleBossLaunched && (DateTime.UtcNow > _launchStartTime.AddSeconds(10)))
                {
                    AddBoss(Boss, new Vector2(BossStart.X, BossStart.Y + (float)new ScreenUnit(15)));
                    DoubleBossLaunched = true;
                }

                // _spiderCounter starts at 0, so the first pair spawns on the first frame after
                // the launch starts; BossKilled clears _spiderRush.
                if (_spiderRush)
                {
                    if (_spiderCounter > 0)
                        _spiderCounter -= _game.Elapsed;
                    else
                    {
                        _spiderCounter = 10;    //Rush spiders every 10 seconds
                        for (int i = 0; i < 2; i++)
                        {
                            Vector2 position = new Vector2(Width, Lanes.Top);
                            // Next(0, 5) picks lane 0 to 4 and Next(-10, 11) a jiggle of -10 to
                            // 10; e.g. lane 3 with jiggle -4 gives Lanes.Top + 60 - 4 = Top + 56
                            // screen units.
                            position.Y += _random.Next(0, 5) * (ScreenUnit)20f + ((ScreenUnit)_random.Next(-10, 11));   //5 is number of total lanes here, 20 is lane spacing, add random jiggle between -10 and 10
                            // Each spider starts at the right edge of the field, x = Width, on
                            // Team2.
                            SpawnSpider(Team2, position, null);
                        }
                    }
                }

            }

            // The camera follows units only outside the 0 to 8 second launch cutscene, so the
            // cutscene framing is not overridden.
            if (BossLaunched || !_launchStarted)
            {
                //Camera control
                if (CameraControl.MoveFreely && CameraControlMode != CameraMode.Free)
                {
                    CameraControlMode = CameraMode.Free;
                    _battleMenu.ResetCameraButton();
                    CameraControl.StopMoveX();
                }

                switch (CameraControlMode)
                {
                    case CameraMode.FollowPlayer:
                        if (ClosestTeam1Unit != null)
                        {
                            // Following the player aims FrontLineBuffer ahead of the closest Team1
                            // unit; FollowAI aims the same distance behind the closest Team2 unit.
                            CameraControl.MoveX(ClosestTeam1Unit.FaceX + Constants.FrontLineBuffer, .6f, false);
                        }
                        break;
                    case CameraMode.FollowAI:
                        if (ClosestTeam2Unit != null)
                        {
                            CameraControl.MoveX(ClosestTeam2Unit.FaceX - Constants.FrontLineBuffer, .6f, false);
                        }
                        break;
                    default:
                        break;
                }
            }

            // Twin entrance, started by SpawnRoboTwins at 3 s: raise the twin at Count-2, wait 1.5
            // s, raise the twin at Count-1, wait 2 s, pull back to frame both and switch music,
            // wait 0.5 s, then fire. The firing step leaves the timer at or below 0, so this block
            // stops running after Fire is called once.
            if (_roboTwinTimer > 0)
            {
                _roboTwinTimer -= _game.Elapsed;
                if (_roboTwinTimer <= 0)
                {
                    //Spawn right bot
                    if (_robosSpawned < 2)
                    {
                        // With _robosSpawned at 0 this takes the second-to-last boss and with 1
                        // the last one, so the twins must be the last two Bosses entries; a
                        // non-twin there is skipped but still counted.
                        RobotTwinComponent robo = Bosses[Bosses.Count - 2 + _robosSpawned] as RobotTwinComponent;
                        if (robo != null)
                        {
                            robo.Rise();
                            
                            CameraControl.MoveX(robo.WorldRectangle.Center.X, .1f, 1.2f); 
                        }

                        _robosSpawned++;

                        if (_robosSpawned == 1)
                        {
                            _roboTwinTimer = 1.5f;  //After spawning the right bot, wait a little longer
                        }
                        else
                        {
                            _roboTwinTimer = 2f;    //Then do a slightly longer zoomout
                        }
                    }
                    else if (!_robosZoomedOut)  //Zoom out to let us see those bad boys coming in
                    {
                        try
                        {
                            // The camera aims at the midpoint of the two twins' left edges; any
                            // exception here is swallowed and the sequence still moves on.
                            CameraControl.MoveX((Bosses[Bosses.Count - 1].WorldRectangle.X + Bosses[Bosses.Count - 2].WorldRectangle.X) / 2, .1f, .8f);
                        }
                        catch (Exception) { }
                        _roboTwinTimer = .5f;   //Wait for the left bot to be done before starting fire continuously
                        _robosZoomedOut = true;

                        _soundManager.SetMusic("robotboss");
                    }
                    else
                    {
                        //Continue firing, timer is kept off
                        try
                        {
                            ((RobotTwinComponent)Bosses[Bosses.Count - 1]).Fire();
                            ((RobotTwinComponent)Bosses[Bosses.Count - 2]).Fire();
                        }
                        catch (Exception) { }
                    }
                }
            }

            //Final boss launch, only for roboticized
            if (_finalLaunchTimer > 0)
            {
                // Set to 3 s by StartFinalBoss; Metamorph runs once, on the frame the timer
                // crosses zero.
                _finalLaunchTimer -= _game.Elapsed;
                if (_finalLaunchTimer <= 0)
                {
                    _finalLaunchBoss.Metamorph();
                }
            }
        }

        /// <summary>
        /// Scripted intro: 0 pan to the field's midpoint, 1 wait 2 s, 2 kill the closest AI unit,
        /// 3-4 speech bubble for 2 s, 5 pan to the enemy base, 6 show the tip and spawn an enemy
        /// pillar, 7 follow it, 8 pan back, 9 kill the closest player unit, 10-11 second bubble, 12
        /// pan to the player base, 13 hand over control.
        /// </summary>
        public void UpdateTutorial()
        {
            _tutorialIntroCounter += _game.Elapsed;
            if (_tutorialIntroCounter > _tutorialIntroCue)
            {
                // A step runs only when its cue has passed, the camera is not moving in X and no
                // unit is being followed, so pans and follows finish before the next step.
                if (!CameraControl.MovingX && _tutorialFollowUnit == null)
                {
                    switch (_tutorialIntroStep)
                    {
                        case 0:
                            // The midpoint pan also passes CameraControl.MaxZoom; StartTutorial
                            // had set the zoom to MinZoom.
                            CameraControl.MoveX(_bpCamera.MaxPosition.X / 2, .04f, CameraControl.MaxZoom);
                            _tutorialIntroCue = _tutorialIntroCounter;
                            _tutorialIntroStep++;
                            break;
                        case 1:
                            // A cue two seconds past the counter makes this a 2 s pause before the
                            // next step.
                            _tutorialIntroCue = _tutorialIntroCounter + 2;
                            _tutorialIntroStep++;
                            break;
                        case 2:
                            //Kill AI's general
                            if (ClosestTeam2Unit != null)
                            {
                                ClosestTeam2Unit.Kill();
                            }

                            _tutorialIntroCue = _tutorialIntroCounter + .5f;
                            _tutorialIntroStep++;
                            break;
                        case 3:
                            // The player's largest tutorial pillar may be dead by now; then the
                            // bubble is skipped but the script still advances.
                            UnitComponent u = Team1Units.Find(unit => unit.ID == _tutorialTeam1GeneralID);
                            if (u != null)
                            {
                                _speechBubble.Show(u, "tutorialdestroy");
                            }
                            
                            _tutorialIntroCue = _tutorialIntroCounter + 2;
                            _tutorialIntroStep++;
                            break;
                        case 4:
                            _speechBubble.Hide();
                            _tutorialIntroCue = _tutorialIntroCounter + .5f;
                            _tutorialIntroStep++;
                            break;
                        case 5:
                            _enemyBaseCameraX = _bpCamera.MaxPosition.X - (_camera.Bounds.Width / 2);
                            CameraControl.MoveX(_enemyBaseCameraX, .05f, false);
                            _tutorialIntroCue = _tutorialIntroCounter;
                            _tutorialIntroStep++;
                            break;
                        case 6:
                            _tipDestroyBase.SetState("appear");
                            // The spawned ID is stored so step 7 can find this pillar among the
                            // Team2 units.
                            _tutorialFollowId = SpawnBattlepillar(
                                new List<SegmentType> { SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead },
                            Team2);
                            _tutorialIntroCue = _tutorialIntroCounter + 2;
                            _tutorialIntroStep++;
                            break;
                        case 7:
                            _tipDestroyBase.SetState("disappear");
 
                            // Find returns null if the pillar is already gone, and then no follow
                            // starts and the script continues.
                            _tutorialFollowUnit = Team2Units.Find(unit => unit.ID == _tutorialFollowId);

                            
                            _tutorialIntroCue = _tutorialIntroCounter;
                            _tutorialIntroStep++;
                            break;
                        case 8:
                            //Player base
                            CameraControl.MoveX(_bpCamera.MaxPosition.X / 2, .04f, false);
                            _tutorialIntroCue = _tutorialIntroCounter + 2;
                            _tutorialIntroStep++;
                            break;
                        case 9:
                            //Kill player's minion
                            if (ClosestTeam1Unit != null)
                            {
                                ClosestTeam1Unit.Kill();
                            }
                            _tutorialIntroCue = _tutorialIntroCounter + 1;
                            _tutorialIntroStep++;
                            break;
                        case 10:
                            u = Team1Units.Find(unit => unit.ID == _tutorialTeam1GeneralID);
                            if (u != null)
                            {
                                _speechBubble.Show(u, "tutorialreinforcements");
                            }

                            _tutorialIntroCue = _tutorialIntroCounter + 2;
                            _tutorialIntroStep++;
                            break;
                        case 11:
                            _speechBubble.Hide();


                            _tutorialIntroCue = _tutorialIntroCounter + 1;
                            _tutorialIntroStep++;
                            break;
                        case 12:
                            // Pans to the player's base at the left edge: min X plus half the
                            // viewport width.
                            CameraControl.MoveX(_bpCamera.MinPosition.X + (_camera.Bounds.Width / 2), .1f, false);
                            _tutorialIntroCue = _tutorialIntroCounter;
                            _tutorialIntroStep++;
                            break;
                        case 13:
                            // Final step: damage and free pillars are switched off, the letterbox
                            // toggled on by StartTutorial is toggled off and control returns, but
                            // the pause menu stays disabled.
                            _tutorialIntroActive = false;

                            //Tutorial ending, enable control
                            NoHurtMode = false;
                            SetupConditions.FreePillars = false;
                            ToggleLetterbox();
                            EnableControl();
                            _pauseMenu.Enabled = false;


                            break;
                    }
                }
            }

            //Tutorial camera control
            if (_tutorialFollowUnit != null && _tutorialFollowUnit.FaceX != 0)
            {
                // Identical FaceX on two consecutive frames ends the follow, which also lets the
                // script advance again.
                if (_tutorialFollowUnit.FaceX == _tutorialFollowLastX)   //The battlepillar stopped moving, stop following
                {
                    _tutorialFollowUnit = null;
                } 
                else
                {
                    // Player units are led by the buffer and enemy units trailed by it, matching
                    // the FollowPlayer and FollowAI camera modes.
                    if (_tutorialFollowUnit.Team == Team1)
                    {
                        CameraControl.MoveX(_tutorialFollowUnit.FaceX + Constants.FrontLineBuffer, .6f, false);
                    }
                    else
                    {
                        CameraControl.MoveX(_tutorialFollowUnit.FaceX - Constants.FrontLineBuffer, .6f, false);
                    }
                    _tutorialFollowLastX = _tutorialFollowUnit.FaceX;
                }
            }
        }

        public override void DrawMenu()
        {
            base.DrawMenu();
            // Under the letterbox the bars take the battle menu's place, so the menu is never
            // drawn during cutscenes.
            if (!Letterbox)
            {
                _battleMenu.Draw();
            }
            else
            {
                DrawLetterbox();
            }
          
        }

        public override void DrawPopUps()
        {
            //Since the battle menu isn't updated when it's disabled, we'll update collectible anims here
            if (!_battleMenu.Enabled)
            {
                // Mirrors UpdatePopUps so collectible animations still draw while the battle menu
                // is disabled.
                _battleMenu.DrawCollectibleAnims();
            }

            base.DrawPopUps();
        }

        public override void Draw()
        {
            // The white overlay is drawn after the whole base scene so it covers the battlefield
            // and menus.
            base.Draw();

            //Fade to white
            if (_fadeToWhite)
            {
                // Opacity comes from _fadeAlpha, which UpdatePausable raises toward 255.
                Color screenWhite = Color.White;
                ColorUtil.ApplyAlpha(ref screenWhite, (byte)_fadeAlpha);
                _spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, screenWhite);

                // The sprite batch is restarted with the camera matrix so the final cutscene boss
                // is drawn in world coordinates on top of the white.
                _game.SpriteBatchRestart(_bpCamera.Matrix);

                if(FinalCutsceneBoss != null)
                    FinalCutsceneBoss.Draw();
            }
        }
        public void DrawLetterbox()
        {
            // The debug texture is tinted black to fill both bar rectangles.
            _spriteBatch.Draw(_debug, _letterbox1, Color.Black);
            _spriteBatch.Draw(_debug, _letterbox2, Color.Black);
        }

        /// <summary>
        /// Draws lanes, then base health bars unless letterboxed, then projectiles on top.
        /// </summary>
        public override void DrawBattle()
        {
           
            Lanes.Draw();

            if (!Letterbox)
            {
                Team1Base.HealthBar.Draw();
                Team2Base.HealthBar.Draw();
            }
            
            
            ProjectileManager.Draw();
        }

        public override void OnReady()
        {
            // Tips created in CreateComponents are shown only once the state reports ready.
            base.OnReady();

            if (_firstAlliesTip != null)
            {
                _firstAlliesTip.Show();
            }
            if (_firstBaseUpgradeTip != null)
            {
                _firstBaseUpgradeTip.Show();
            }
        }
        #endregion

        #region BattlefieldGameState Implementation/Overrides

        /// <summary>
        /// Any team other than Team1's is answered with Team2's producer.
        /// </summary>
        public override int GetMaxLeaves(Team team)
        {
            if (team == SetupConditions.Team1.Team)
            {
                return Team1LeafProducer.MaxLeaves;
            }
            else //We can guarantee worst case
            {
                return Team2LeafProducer.MaxLeaves;
            }
        }
        /// <summary>
        /// Rebuilds the AI builder and all three menus, then calls the base restart last, so the
        /// base restart runs with the new components.
        /// </summary>
        public override void Restart()
        {
            //Reset leaf producer in case we added to it
            Team1LeafProducer.SetInitialProductionValues();
            Team2LeafProducer.SetInitialProductionValues();
            // A fresh AI builder restarts its plan from the Team2 profile.
            _aiPillarBuilder = new AIPillarBuilderComponent(_battlepillarsGame, SetupConditions.Team2 as AIGeneralProfile, this);
            _aiPillarBuilder.Setup();

            //Reset menu, in case player changed loadout
            _battleMenu = new BattleMenuComponent(_battlepillarsGame, this) { ElementFile = "battlemenu" };
            _battleMenu.Setup();
            
            //Reset Pause menu
            _alwaysUpdateAndDraw.Remove(_pauseMenu);
            _pauseMenu = new PauseMenuComponent(_battlepillarsGame, this) { ElementFile = "pausemenu" };
            _alwaysUpdateAndDraw.Add(_pauseMenu);
            _pauseMenu.Setup();

            //Reset Victory Defeat menu
            _alwaysUpdateAndDraw.Remove(_victoryDefeatMenu);
            _victoryDefeatMenu = new VictoryDefeatMenuComponent(_battlepillarsGame, this) { ElementFile = "victorydefeatmenu" };
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);
            _victoryDefeatMenu.Setup();

            base.Restart();
        }

        /// <summary>
        /// Only player segments are checked; AI segments are always allowed.
        /// </summary>
        public override bool AddSegmentCheck(SegmentStats segment, Team team)
        {
            if (team == Team1)
            {
                int totalCost = _battleMenu.PillarBuilder.PillarCost + segment.Cost;
                // Rejects only when the total passes both the production cap and the current
                // leaves; e.g. pillar 40 + segment 15 = 55 with MaxLeaves 50 is allowed at 60
                // leaves but alerts and fails at 30.
                if (totalCost > Team1LeafProducer.MaxLeaves && totalCost > Leaves[team])
                {
                    _battleMenu.ProductionAlert();
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns the base projectile list plus each boss's extras; Spooky adds no projectiles
        /// here.
        /// </summary>
        public override List<ProjectileType> GetRequiredProjectiles()
        {
            switch (Boss)
            {
                case BossType.None:
                    return base.GetRequiredProjectiles();
                default:
                    List<ProjectileType> reqList = base.GetRequiredProjectiles();
                    switch (Boss)
                    {
                        case BossType.Garden:
                            reqList.Add(ProjectileType.Cannonball);
                            break;
                        case BossType.Jungle:
                            reqList.Add(ProjectileType.ToxicHoney);
                            reqList.Add(ProjectileType.Boss_Spikes);
                            break;
                        case BossType.Junk:
                            reqList.Add(ProjectileType.Boss_MagmaBall);
                            break;
                        case BossType.Robot1:
                            reqList.Add(ProjectileType.Boss_Missile);
                            break;
                    }
                    return reqList;
            }
        }

        /// <summary>
        /// Returns the base zone list plus each boss's extras; Garden and Junk add no zones.
        /// </summary>
        public override List<ZoneType> GetRequiredZones()
        {
            switch (Boss)
            {
                case BossType.None:
                    return base.GetRequiredZones();
                default:
                    List<ZoneType> reqList = base.GetRequiredZones();
                    switch (Boss)
                    {
                        case BossType.Jungle:
                            reqList.Add(ZoneType.ToxicHoney);
                            break;
                        case BossType.Spooky:
                            reqList.Add(ZoneType.Lightning);
                            break;
                        case BossType.Robot1:
                            reqList.Add(ZoneType.Beam);
                            reqList.Add(ZoneType.FinalBeam);
                            break;
                    }
                    return reqList;
            }
        }

        public override bool BattlepillarCostCheck(int cost, Team team)
        {
            // A pillar is affordable when its cost does not exceed the team's current leaves,
            // equality included.
            if (cost <= Leaves[team])
                return true;
            else
                return false;
        }

        public override void BaseDestroyed(Team team)
        {
            // The battle ends here when the player's base falls or the level has no boss; an enemy
            // base on a boss level falls through to LaunchBoss instead.
            if (Boss == BossType.None || team == SetupConditions.Team1.Team)
            {
                base.BaseDestroyed(team);
                // The pause menu is disabled so the result screen cannot be paused over.
                _pauseMenu.Enabled = false;

                //Tutorial
                if (_tutorialSkip != null)
                {
                    HideTutorialSkip();
                }

                // Player victory: record winner and loser, save the result through the normal or
                // nightmare path, report currency and show the victory menu.
                if (team != SetupConditions.Team1.Team) //PLAYER WINS
                {
                    BattleStats.Winner = SetupConditions.Team1.Team;
                    BattleStats.Loser = SetupConditions.Team2.Team;
                    _soundManager.PlaySound("victory");
                    if (SetupConditions.NightmareMode)
                    {
                        _saveGameManager.OnNightmareLevelDefeated(BattleStats, SetupConditions.Level, 0);
                    }
                    else
                    {
                        _saveGameManager.OnLevelDefeated(BattleStats, SetupConditions.Level, 0);
                    }


                    CollectedCurrencyAnalytics();
                    _victoryDefeatMenu.Victory();

                    LevelState state;
                    // A level whose stored state is Completed is reported as a replay, otherwise
                    // as a first victory; both paths also report the level completed.
                    if (_saveGameManager.LevelStates.TryGetValue(SetupConditions.Level, out state) && state == LevelState.Completed)
                    {
                        _googleAnalytics.TrackEvent("Campaign", "Victory Replay", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                        _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
                    }
                    else
                    {
                        _googleAnalytics.TrackEvent("Campaign", "Victory", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);

                        //Analytics
                        _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
                    }

                    //Tutorial
                    if (SetupConditions.Tutorial && !_saveGameManager.TipsShown.Contains(Tips.Tutorial))
                    {
                        _saveGameManager.TipsShown.Add(Tips.Tutorial);
                    }

                    //Save
                    _saveGameManager.Save();
                }
                else //PLAYER LOSES
                {
                    // Player defeat records the ending apple and starfruit totals from the save
                    // game before showing the defeat menu.
                    BattleStats.Winner = SetupConditions.Team2.Team;
                    BattleStats.Loser = SetupConditions.Team1.Team;
                    BattleStats.EndingApples = _saveGameManager.PlayerApples;
                    BattleStats.EndingStarfruit = _saveGameManager.PlayerStarFruit;
                    _soundManager.PlaySound("defeat");
                    _victoryDefeatMenu.Defeat();

                    LevelState levelState;
                    if (_saveGameManager.LevelStates.TryGetValue(SetupConditions.Level, out levelState) && levelState == LevelState.Completed)
                    {
                        _googleAnalytics.TrackEvent("Campaign", "Defeat Replay", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                        //Analytics
                        _googleAnalytics.LevelFailed(Constants.GetLevelName(SetupConditions), "Base Destroyed");
                    }
                    else
                    {
                        _googleAnalytics.TrackEvent("Campaign", "Defeat", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);
                        //Analytics
                        _googleAnalytics.LevelFailed(Constants.GetLevelName(SetupConditions), "Base Destroyed");
                    }
                }
                // Returns so that a finished battle never reaches LaunchBoss.
                return;
            }

            //Boss stage
            LaunchBoss();
            
        }

        /// <summary>
        /// Reports the apples and starfruit collected this battle under a nightmare or campaign
        /// label.
        /// </summary>
        public void CollectedCurrencyAnalytics()
        {
            if (SetupConditions.NightmareMode)
            {
                _googleAnalytics.RewardCurrency(_collectedApples, "Nightmare Collected Apples");
                _googleAnalytics.RewardCurrency(_collectedStarfruit, "Nightmare Collected Starfruit");
            }
            else
            {
                _googleAnalytics.RewardCurrency(_collectedApples, "Campaign Collected Apples");
                _googleAnalytics.RewardCurrency(_collectedStarfruit, "Campaign Collected Starfruit");
            }
        }

        /// <summary>
        /// Called once a boss's death finishes; the base handler runs first and _bossesDefeated
        /// counts every call.
        /// </summary>
        public override void BossDeathFinished(BossComponent boss)
        {
            _bossesDefeated++;
            base.BossDeathFinished(boss);
            // A first-stage robot boss leaves the fight going, since its twins follow.
            if (boss as RobotBossComponent != null)
            {
                return;
            }

            // A twin is removed from Bosses and does not end the level by itself.
            if (boss as RobotTwinComponent != null)
            {
                RemoveBoss(boss);

                return;
            }

            _fadeToWhite = false;

            // For a double boss, control returns after the first death (_bossesKilled is 1) but
            // not after the second.
            if (!DoubleBoss || _bossesKilled < 2)
            {
                EnableControl();
            }

            //Level beaten
            if (!DoubleBoss || _bossesDefeated >= 2)
            {
                // Battle duration is measured up to now, at the end of the boss death rather than
                // at base destruction.
                BattleStats.CalculateBattleDuration(DateTime.UtcNow);
                _pauseMenu.Enabled = false;
                BattleStats.Winner = SetupConditions.Team1.Team;
                BattleStats.Loser = SetupConditions.Team2.Team;
                _soundManager.PlaySound("victory");
                if (SetupConditions.NightmareMode)
                {
                    _saveGameManager.OnNightmareLevelDefeated(BattleStats, SetupConditions.Level, 0);
                }
                else
                {
                    _saveGameManager.OnLevelDefeated(BattleStats, SetupConditions.Level, 0);
                }

                CollectedCurrencyAnalytics();

                LevelState state;
                if (_saveGameManager.LevelStates.TryGetValue(SetupConditions.Level, out state) && state == LevelState.Completed)
                {
                    _googleAnalytics.TrackEvent("Campaign", "Victory Replay", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);

                    // Analytics
                    _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
                }
                else
                {
                    _googleAnalytics.TrackEvent("Campaign", "Victory", SetupConditions.Environment.ToString(), (int)SetupConditions.Level);

                    // Analytics
                    _googleAnalytics.LevelCompleted(Constants.GetLevelName(SetupConditions));
                }
                _victoryDefeatMenu.Victory();
                _saveGameManager.Save();
            }
        }

        /// <summary>
        /// Every boss kill ends the spider rush; the win cutscene starts only when the fight is
        /// fully over.
        /// </summary>
        public override void BossKilled(BossComponent boss)
        {
            _bossesKilled++;

            RobotTwinComponent roboTwin = boss as RobotTwinComponent;
            RobotFinalBossComponent finalBoss = boss as RobotFinalBossComponent;

            _spiderRush = false;    //If the nightmare boss is destroyed, stop rushing spiders
            
            // A single boss is done on its first kill and a double boss on its second.
            if (!DoubleBoss || _bossesKilled > 1)   //Boss is fully defeated
            {
                // A twin counts only if its partner is already dead, so the first twin to die does
                // not start the cutscene.
                if(roboTwin == null || roboTwin.RobotPartner.Dead)
                {
                    base.BossKilled(boss);
                    _soundManager.StopMusic();

                    // Camera targets 150 screen units right of the boss's centre minus half the
                    // screen width; the final boss gets .4 as the last argument instead of .85.
                    if(finalBoss == null)
                        CameraControl.MoveX((float)boss.WorldRectangle.Center.X + (ScreenUnit)150 - Screen.Width / 2, .1f, .85f);
                    else
                        CameraControl.MoveX((float)boss.WorldRectangle.Center.X + (ScreenUnit)150 - Screen.Width / 2, .1f, .4f);

                    BossDefeated = true;
                    Letterbox = true;
                    DisableControl();

                    // Player units hold position and stop attacking during the cutscene;
                    // EnableAttack reverses both.
                    foreach (InfantryUnitComponent u in Team1Units)
                    {
                        u.Defending = true;
                        u.DisableAttack = true;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the hold set by BossKilled for every Team1 unit.
        /// </summary>
        public void EnableAttack()
        {
            foreach (InfantryUnitComponent u in Team1Units)
            {
                u.DisableAttack = false;
                u.Defending = false;
            }
        }

        /// <summary>
        /// Leaf gain display is delegated to the battle menu.
        /// </summary>
        public override void ShowLeafGain(int amount)
        {
            _battleMenu.ShowLeafGain(amount);
        }

        #endregion

        #region Tutorial
        /// <summary>
        /// Start tutorial now that everything is loaded
        /// </summary>
        public void StartTutorial()
        {
            // Tutorial pillars are free until the script ends or is skipped.
            SetupConditions.FreePillars = true;
            //Initially spawn instructional pillars under both sides
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.BasicHead },
                    SetupConditions.Team1.Team, 1);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.BasicHead },
                    SetupConditions.Team1.Team, 2);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead },
                    SetupConditions.Team1.Team, 3);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead },
                    SetupConditions.Team1.Team, 4);
            // The largest player pillar's ID is kept so speech bubbles can be attached to it.
            _tutorialTeam1GeneralID = SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead },
                    SetupConditions.Team1.Team, 5);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.BasicHead },
                    SetupConditions.Team2.Team, 1);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.BasicHead },
                    SetupConditions.Team2.Team, 2);
            SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead },
                    SetupConditions.Team2.Team, 3);
            // The AI gets four pillars, with last arguments 1, 2, 3 and 5, against the player's
            // five.
            _tutorialTeam2GeneralID = SpawnBattlepillar(
                new List<SegmentType> { SegmentType.Feet, SegmentType.Feet, SegmentType.Feet, SegmentType.Armor, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead },
                    SetupConditions.Team2.Team, 5);
            // Leaf rain, both producers and the AI builder are stopped so the scripted battle is
            // not disturbed.
            _leafRainer.Enabled = false;

            _tutorialIntroActive = true;
            // The first script step waits 4 seconds from the start.
            _tutorialIntroCue = 4;
            _tutorialIntroStep = 0;
            //Pause leaf production
            Team1LeafProducer.Paused = true;
            Team2LeafProducer.Paused = true;

            _aiPillarBuilder.Paused = true;
            // Zoom starts at the minimum; step 0 then pans with MaxZoom.
            CameraControl.Zoom = CameraControl.MinZoom;
            DisableControl();
            // Letterbox starts false, so this toggle turns it on; the script's end or a skip
            // toggles it off again.
            ToggleLetterbox();
            NoHurtMode = true;
        }

        /// <summary>
        /// Player scored final hit on boss, launch the boss and start its cutscene
        /// </summary>
        public void LaunchBoss()
        {
            // Does nothing when the level has no boss.
            if (Boss != BossType.None)
            {
                _soundManager.StopMusic();

                //Slay all remaining enemy troops
                foreach (InfantryUnitComponent u in Team2Units)
                {
                    // Damage of twice each unit's maximum health clears the enemy infantry before
                    // the boss appears.
                    u.Hurt(u.MaxHealth * 2, DamageType.Normal);
                }

                // Sets the start time that UpdatePausable measures the launch timeline from, and
                // frames the enemy base while control is off.
                _launchStarted = true;

                Letterbox = true;
                
                _launchStartTime = DateTime.UtcNow;
                CameraControl.MoveX(_enemyBaseCameraX, .1f, true);
                // The enemy base health bar is hidden since the boss now takes its place.
                Team2Base.HealthBar.Enabled = false;
                DisableControl();
            }
        }

        /// <summary>
        /// Besides the base behaviour, control also switches the pause and battle menus on or off.
        /// </summary>
        public override void EnableControl()
        {
            base.EnableControl();
            _pauseMenu.Enabled = true;
            _battleMenu.Enabled = true;
        }

        public override void DisableControl()
        {
            base.DisableControl();
            _pauseMenu.Enabled = false;
            _battleMenu.Enabled = false;
        }

        public override void ShowLeafAnim(CollectibleLeafComponent leaf)
        {
            _battleMenu.ShowLeafAnim(leaf);   
        }

        public override void ShowAppleAnim(CollectibleAppleComponent apple)
        {
            // Apple collection plays its animation in the battle menu and then calls
            // ShowAppleCounter with false.
            _battleMenu.ShowAppleAnim(apple);
            
            //Don't flash apple box for leaf collections
            ShowAppleCounter(false);
        }

        public override void ShowStarfruitAnim(CollectibleStarfruitComponent starfruit)
        {
            // Starfruit collection calls ShowAppleCounter with true instead.
            _battleMenu.ShowStarfruitAnim(starfruit);

            //Don't flash star box for leaf collections
            ShowAppleCounter(true);
        }

        /// <summary>
        /// Every added boss clears BossDefeated; bosses without a normal health bar have their
        /// health handed to the battle menu.
        /// </summary>
        public override BossComponent AddBoss(BossType type, Vector2? startingPosition = null)
        {
            BossComponent b = base.AddBoss(type, startingPosition);
            BossDefeated = false;
            if (!b.NormalHealthBar)
            {
                _battleMenu.SetBoss(Bosses);
            }
            return b;
        }

        /// <summary>
        /// Letterboxes the entrance, releases the units' hold, hides the menu's boss health and
        /// starts the 3 second twin timer read by UpdatePausable.
        /// </summary>
        public override void SpawnRoboTwins(Team team, Vector2 beamPosition, Vector2 misslePosition, RobotBossComponent roboDad)
        {
            base.SpawnRoboTwins(team, beamPosition, misslePosition, roboDad);

            Letterbox = true;
            BossDefeated = false;

            foreach (InfantryUnitComponent u in Team1Units)
            {
                u.Defending = false;
            }

            _battleMenu.DrawBossHealth = false;

            _roboTwinTimer = 3f;
        }
        /// <summary>
        /// A toggle, so calls must come in pairs to return to the previous state.
        /// </summary>
        public void ToggleLetterbox()
        {
            Letterbox = !Letterbox;
        }
        public void DrawBossHealth(bool draw)
        {
            _battleMenu.DrawBossHealth = draw;
        }

        /// <summary>
        /// Starts the 3 second countdown after which UpdatePausable calls Metamorph on this boss.
        /// </summary>
        public override void StartFinalBoss(RobotBossComponent boss)
        {
            DisableControl();
            Letterbox = true;
            _finalLaunchTimer = 3f;
            _finalLaunchBoss = boss;
        }

        /// <summary>
        /// Unpauses the AI builder that StartTutorial paused and runs its tutorial launch.
        /// </summary>
        public void AdvanceAIPillarBuilder()
        {
            _aiPillarBuilder.Paused = false;
            _aiPillarBuilder.TutorialLaunch();
        }

        /// <summary>
        /// Starts the white fade; BossDeathFinished turns it off for bosses other than the robot
        /// boss and twins.
        /// </summary>
        public void FadeToWhite()
        {
            _fadeToWhite = true;
        }
        #endregion


        /// <summary>
        /// While the script runs, skipping ends it the way step 13 does; after the script, the
        /// click goes to the battle menu's own skip.
        /// </summary>
        public void TutorialSkip(ElementComponent sender)
        {
            if (_tutorialIntroActive)
            {
                //Spawn a new battlepillar for the enemy to follow (this one will destroy the player's base)
                if (_tutorialIntroStep <= 6)
                {
                    // If step 6 has not run yet, the enemy pillar it would spawn is added here.
                    SpawnBattlepillar(
                        new List<SegmentType> { SegmentType.Feet, SegmentType.Feet, SegmentType.Gun, SegmentType.BasicHead },
                            SetupConditions.Team2.Team);
                }

                //Get rid of any tips
                if (_tipDestroyBase != null)
                {
                    _tipDestroyBase.Enabled = false;
                }

                //Get rid of any speech bubbles
                _speechBubble.Hide();

                //Start to move camera to where the player's base and enemies are
                CameraControl.MoveX(_bpCamera.MinPosition.X + (_camera.Bounds.Width / 2), .1f, CameraControl.MaxZoom);

                _tutorialIntroActive = false;

                //Tutorial ending, enable control
                NoHurtMode = false;
                SetupConditions.FreePillars = false;
                ToggleLetterbox();
                EnableControl();
                // As at the script's normal end, the pause menu stays disabled.
                _pauseMenu.Enabled = false;

                //Hide tutorial skip
                _tutorialSkip.SetState("default", true);
            }
            else
            {
                _battleMenu.SkipTutorial();
            }
            
        }

        /// <summary>
        /// Disables the skip button if the tutorial created one.
        /// </summary>
        public void HideTutorialSkip()
        {
            if (_tutorialSkip != null)
            {
                _tutorialSkip.Enabled = false;
            }
        }
    }
}
