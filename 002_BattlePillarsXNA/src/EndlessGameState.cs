using System;
using System.Linq;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class EndlessGameState : BattlefieldGameState
    {
        public EndlessGameState(BattlepillarsGame game, BattlefieldSetupConditions setupConditions) : base(game, setupConditions)
        {
            _languageService = _game.Services.GetService<LanguageService>();
            _facebookService = _game.Services.GetService<FacebookService>();
            _internetService = _game.Services.GetService<InternetService>();

            // Hardcore is inferred from the setup rather than passed in: a battle with neither
            // allies nor a minimap counts as hardcore.
            Hardcore = !setupConditions.AllowAllies && !setupConditions.AllowMinimap;

            var team = SetupConditions.Team2.Team;
            var skin = _saveGameManager.GetTeamSkin(team, false);

            var segmentStats = new List<SegmentStats>();
            // Each enemy segment type is offered at several levels, which the enemy builder can
            // choose from as difficulty rises. BasicHead gets levels 1–3 and every other type levels
            // 3–6.
            foreach (SegmentType type in Enum.GetValues(typeof(SegmentType)))
            {
                {
                    if (type == SegmentType.BasicHead)
                    {
                        for (byte i = 1; i <= 3; i++)
                        {
                            var stats = _segmentStatManager.MakeStats(type, team, i, true, skin);
                            segmentStats.Add(stats);
                        }
                    }
                    else
                    {
                        for (int i = 3; i <= 6; i++)
                        {
                            var stats = _segmentStatManager.MakeStats(type, team, i, true, skin);
                            segmentStats.Add(stats);
                        }
                    }
                }
            }

            SetupConditions.Team2.AvailableSegments = segmentStats;
        
            Score = 0;

            _scoreText = new TextObjectComponent(_game)
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                OriginX = 0.5f,
                OriginY = 0.5f,
                Top = new ScreenUnit(80f),
                Font = "HelsinkiBordered"
            };

            _scoreText.Setup();

            _scoreString = _languageService.GetString("score");
            _scoreText.SetText(_scoreString + Score, false);

            _nextBossText = new TextObjectComponent(_game)
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                OriginX = 0.5f,
                OriginY = 0.5f,
                Top = new ScreenUnit(120f),
                Font = "HelsinkiBordered"
            };

            _nextBossText.Setup();

            _nextBoss = _languageService.GetString("nextboss");

            _nextBossText.Enabled = false;

            if (Hardcore)
            {
                // Hardcore moves the score and boss countdown nearer the top and enlarges them,
                // presumably because the minimap is absent from that area.
                _scoreText.Top = new ScreenUnit(20f);
                _nextBossText.Top = new ScreenUnit(70f);

                _scoreText.ScaleX = _scoreText.ScaleY = 1.25f;
                _nextBossText.ScaleX = _nextBossText.ScaleY = 1.25f;
            }

            if (Hardcore)
            {
                _googleAnalytics.LevelStarted("Endless Hardcore");
            }
            else
            {
                _googleAnalytics.LevelStarted("Endless");
            }
        }

        public override void CreateComponents()
        {
            base.CreateComponents();

            PlayerLeafProducer = new LeafProductionComponent(_battlepillarsGame, this, SetupConditions.Team1.Team);

            _endlessPillarBuilder = new EndlessPillarBuilderComponent(_battlepillarsGame, this);
            _battleMenu = new BattleMenuComponent(_battlepillarsGame, this)
            {
                ElementFile = "battlemenu",
            };

            _pauseMenu = new PauseMenuComponent(_battlepillarsGame, this)
            {
                ElementFile = "pausemenu"
            };
            _alwaysUpdateAndDraw.Add(_pauseMenu);

            _victoryDefeatMenu = new VictoryDefeatMenuComponent(_battlepillarsGame, this)
            {
                ElementFile = "endlessdefeatmenu"
            };
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);

            _contestHighScoreBalloon = new EndlessContestHighScorePopUp(_battlepillarsGame, this)
            {
                ElementFile = "contesthighscoreballoon"
            };
            _popups.Add(_contestHighScoreBalloon);
        }

        protected override void CreateManagers()
        {
            base.CreateManagers();

            _leafRainer = new LeafRainerComponent(_battlepillarsGame, this);
        }

        public override void SetupComponents()
        {
            base.SetupComponents();

            _endlessPillarBuilder.Setup();
            _battleMenu.Setup();

            _leafRainer.Setup();

            this.BattleStats.BattleStart = DateTime.UtcNow;
        }

        public override void CreateBases()
        {
            Jalreza.Core.Element baseElement;
            Jalreza.Core.Element baseFrontElement;

            if (SetupConditions.Environment == EnvironmentType.Glitch)
            {
                // The glitch environment picks a random environment for each call, so the base and
                // its front piece may come from different environments.
                baseElement = _binaryLoader.LoadElement("base_" + GetRandomEnvironmentName());
                baseFrontElement = _binaryLoader.LoadElement("base_" + GetRandomEnvironmentName() + "_front");
            }
            else
            {
                baseElement = _binaryLoader.LoadElement("base_" + _environmentName);
                baseFrontElement = _binaryLoader.LoadElement("base_" + _environmentName + "_front");
            }

            Team1BaseFront = new BaseCityFrontComponent(_battlepillarsGame, Team1, this)
            {
                Element = baseFrontElement
            };
            Team1Base = new BaseCityComponent(_battlepillarsGame, Team1BaseFront, Team1, this, GetTeam1BaseStats())
            {
                Element = baseElement
            };
            Team1BaseFront.ParentBase = Team1Base;

            Team1Base.Setup();
            Team1BaseFront.Setup();

            Team1ProductionRate = Team1Base.ProductionRate;



            // Both teams share the same loaded base elements; only the enemy base uses the endless
            // variant of the city component.
            Team2BaseFront = new BaseCityFrontComponent(_battlepillarsGame, Team2, this)
            {
                Element = baseFrontElement
            };
            Team2Base = new EndlessBaseCityComponent(_battlepillarsGame, Team2BaseFront, Team2, this, GetTeam2BaseStats())
            {
                Element = baseElement
            };
            Team2BaseFront.ParentBase = Team2Base;

            Team2Base.Setup();
            Team2BaseFront.Setup();

            Team2ProductionRate = Team2Base.ProductionRate;

            Lanes.Add(Team1Base);
            Lanes.Add(Team1BaseFront);

            Lanes.Add(Team2Base);
            Lanes.Add(Team2BaseFront);
        }

        public void ChangeBackground(EnvironmentType environment)
        {
            // Changing to the current environment does nothing, so repeated score updates within
            // one score band never replay the thunder or rebuild the backgrounds.
            if (SetupConditions.Environment != environment)
            {
                _soundManager.PlaySound("thunder");
                DrawLightning(128);

                SetupConditions.Environment = environment;
                _environmentName = SetupConditions.Environment.ToString().ToLower();

                CreateBackgrounds();
                SetupBackgrounds();
            }
        }

        public override void UpdatePausable()
        {
            base.UpdatePausable();

            // In hardcore, a gain of more than 500 leaves since the previous update marks the save
            // as not legitimate. The check must run before _lastPlayerLeaves is refreshed below,
            // or every jump would compare against itself.
            if (Hardcore && (Leaves[Team.Player1] > _lastPlayerLeaves + 500))
            {
                _saveGameManager.NotLegit = true;
            }

            _lastPlayerLeaves = Leaves[Team.Player1];

            PlayerLeafProducer.Update();

            _leafRainer.Update();
            _endlessPillarBuilder.Update();

            _battleMenu.Update();

            // The score text, difficulty and background only change when the score has moved, so a
            // steady score costs nothing per frame.
            if (_lastScore != Score)
            {
                // A single score change of more than 300000 in one update marks the save as not
                // legitimate in hardcore. A boss kill adds only 50000, so normal play stays under
                // this threshold unless many gains land in one frame.
                if (Hardcore && (Score > _lastScore + 300000))
                {
                    _saveGameManager.NotLegit = true;
                }

                _scoreText.SetText(_scoreString + Score, false);
                _lastScore = Score;
                _endlessPillarBuilder.SetDifficulty();


                EnvironmentType env;
                if (Score <= 100000)
                {
                    // Below 100000 the scenery steps every 10000 points and cycles through five
                    // environments, so 0–9999 gives 0, 25000 gives 2 and 60000 gives 1. The cast
                    // assumes the environment enum has at least five values starting at 0.
                    env = (EnvironmentType)(int)((float)Score / 10000f % 5f);
                }
                else
                {
                    // Above 100000 the step widens to 100000 points, still cycling through five,
                    // so 150000 gives 1 and 520000 gives 0. The cast from float truncates toward
                    // zero.
                    env = (EnvironmentType)(int)((float)Score / 100000f % 5f);
                }

                this.ChangeBackground(env);
            }

            _scoreText.Update();

            _nextBossText.Update();

            if (_inputManager.IsKeyDown(Keys.Home))
            {
                _pauseMenu.ShowHide(_pauseMenu);
            }

            // In debug builds, the K key sets a random score between 50 and 499 and destroys the
            // player's base, ending the run through the normal defeat path.
#if DEBUG
            if (_inputManager.IsKeyDown(Keys.K))
            {
                Score = _random.Next(50, 500);
                BaseDestroyed(Team1);
            }
#endif

            // Once the camera is allowed to move freely, follow mode is dropped and the camera
            // stops its horizontal motion so the two do not fight.
            if (CameraControl.MoveFreely && CameraControlMode != CameraMode.Free)
            {
                CameraControlMode = CameraMode.Free;
                _battleMenu.ResetCameraButton();
                CameraControl.StopMoveX();
            }

            switch (CameraControlMode)
            {
                case CameraMode.FollowPlayer:
                    {
                        if (ClosestTeam1Unit != null)
                        {
                            CameraControl.MoveX(ClosestTeam1Unit.FaceX + Constants.FrontLineBuffer, 0.6f);
                        }
                        break;
                    }
                case CameraMode.FollowAI:
                    {
                        if (ClosestTeam2Unit != null)
                        {
                            CameraControl.MoveX(ClosestTeam2Unit.FaceX - Constants.FrontLineBuffer, 0.6f);
                        }
                        break;
                    }
            }
        }

        public override void Update()
        {
            base.Update();

            // The contest balloon is shown in Update rather than in BaseDestroyed, and the flag is
            // cleared so it appears only once.
            if (NewContestScore)
            {
                _contestHighScoreBalloon.Show(Score);
                NewContestScore = false;
            }
        }

        public override void UpdatePopUps()
        {
            if (!_battleMenu.Enabled)
            {
                _battleMenu.UpdateCollectibleAnims();
            }

            base.UpdatePopUps();
        }

        public override void Restart()
        {
            base.Restart();

            Score = 0;
        }

        public override void DrawMenu()
        {
            base.DrawMenu();

            _battleMenu.Draw();

            _scoreText.Draw();

            _nextBossText.Draw();
        }

        public override void DrawPopUps()
        {
            if (!_battleMenu.Enabled)
            {
                _battleMenu.DrawCollectibleAnims();
            }

            base.DrawPopUps();
        }

        /// <summary>
        /// The player's base uses the upgrade levels bought in the save, while the enemy base
        /// always gets level 3 for every upgrade.
        /// </summary>
        public override Dictionary<BaseUpgradeType, int> GetTeam1BaseStats()
        {
            var teamStats = new Dictionary<BaseUpgradeType, int>();
            var upgradeTypes = Enum.GetValues(typeof(BaseUpgradeType));
            foreach (BaseUpgradeType type in upgradeTypes)
            {
                teamStats.Add(type, _saveGameManager.GetPlayerBaseUpgradeLevel(type));
            }

            return teamStats;
        }

        public override Dictionary<BaseUpgradeType, int> GetTeam2BaseStats()
        {
            var teamStats = new Dictionary<BaseUpgradeType, int>();
            var upgradeTypes = Enum.GetValues(typeof(BaseUpgradeType));
            foreach (BaseUpgradeType type in upgradeTypes)
            {
                teamStats.Add(type, 3);
            }

            return teamStats;
        }

        public override void BaseDestroyed(Team team)
        {
            base.BaseDestroyed(team);

            _pauseMenu.Enabled = false;

            // Only the player's base can end an endless run; the enemy base being destroyed
            // records nothing here.
            if (team == Team1)
            {
                this.BattleStats.Winner = Team2;

                this.BattleStats.Loser = Team1;

                this.BattleStats.EndingApples = _saveGameManager.PlayerApples;
                this.BattleStats.EndingStarfruit = _saveGameManager.PlayerStarFruit;

                _soundManager.PlaySound("victory");

                BattleStats.Score = Score;


                // A contest entry needs all of these: not the ChinaVersion build, hardcore, the
                // current UTC time inside the contest window, a score above the best stored
                // hardcore score, a Facebook user id and a live connection. FirstOrDefault yields
                // 0 for an empty list, so any positive first score qualifies. This must be
                // computed before AddHighScore, which would otherwise put the new score into the
                // list it is compared against.
                NewContestScore = !(_game as BattlepillarsGame).ChinaVersion && Hardcore && DateTime.UtcNow >= Constants.ContestStart && DateTime.UtcNow < Constants.ContestEnd && _saveGameManager.HardcoreHighScores.FirstOrDefault() < Score && !string.IsNullOrEmpty(_facebookService.UserId) && _internetService.IsOnline();

                // The high score is recorded whether or not the run was flagged, and the save
                // follows immediately so the result survives the app closing on the defeat screen.
                _saveGameManager.AddHighScore(Score, Hardcore);

                _saveGameManager.Save();

                _victoryDefeatMenu.Defeat();
            }
        }

        public override void ShowLeafAnim(CollectibleLeafComponent leaf)
        {
            _battleMenu.ShowLeafAnim(leaf);
        }

        public override void ShowAppleAnim(CollectibleAppleComponent apple)
        {
            _battleMenu.ShowAppleAnim(apple);

            ShowAppleCounter(false);
        }

        public override void ShowLeafGain(int amount)
        {
            _battleMenu.ShowLeafGain(amount);
        }

        public override void RemoveInfantryUnit(InfantryUnitComponent unit)
        {
            // Score comes only from enemy infantry, at 100 points per point of attack power, so a
            // unit with attack 4 gives 400.
            if (unit.Team != Team1)
            {
                Score += unit.AttackPower * 100;
            }

            base.RemoveInfantryUnit(unit);
        }

        public override bool BattlepillarCostCheck(int cost, Team team)
        {
            if (team == Team1)
            {
                if (cost <= Leaves[team])
                {
                    return true;
                }

                return false;
            }

            // Teams other than the player are never limited by leaf cost in this mode.
            return true;
        }

        public override bool AddSegmentCheck(SegmentStats segment, Team team)
        {
            if (team == Team1)
            {
                var cost = _battleMenu.PillarBuilder.PillarCost + segment.Cost;
                // A segment is refused only when the total cost exceeds both the leaf cap and the
                // leaves currently held.
                if (cost > PlayerLeafProducer.MaxLeaves && cost > Leaves[team])
                {
                    _battleMenu.ProductionAlert();
                    return false;
                }

                return true;
            }

            return true;
        }

        public override int GetMaxLeaves(Team team)
        {
            if (team == SetupConditions.Team1.Team)
            {
                return PlayerLeafProducer.MaxLeaves;
            }

            // Only the player has a leaf cap; every other team reports 0.
            return 0;
        }

        public override List<ProjectileType> GetRequiredProjectiles()
        {
            var required = base.GetRequiredProjectiles();
            required.Add(ProjectileType.Cannonball);
            required.Add(ProjectileType.ToxicHoney);
            required.Add(ProjectileType.Boss_Spikes);
            required.Add(ProjectileType.Boss_MagmaBall);
            required.Add(ProjectileType.Boss_Missile);

            return required;
        }

        public override List<ZoneType> GetRequiredZones()
        {
            var required = base.GetRequiredZones();
            required.Add(ZoneType.ToxicHoney);
            required.Add(ZoneType.Lightning);
            required.Add(ZoneType.Beam);
            required.Add(ZoneType.FinalBeam);

            return required;
        }

        public override BossComponent AddBoss(BossType type, Vector2? startingPosition = null)
        {
            var boss = base.AddBoss(type, startingPosition);

            if (boss != null)
            {
                // Robot bosses neither fade on death nor get removed here, leaving their removal
                // to their own death handling.
                if (!(boss is RobotBossComponent))
                {
                    boss.FadeOnDeath = true;
                }
            }

            return boss;
        }

        public override void BossDeathFinished(BossComponent boss)
        {
            if (!(boss is RobotBossComponent))
            {
                RemoveBoss(boss);
            }
        }

        public override void BossKilled(BossComponent boss)
        {
            Score += 50000;

            base.BossKilled(boss);
        }

        public override void OnBattleFinished()
        {
            _game.SwitchGameState(new EndlessSelectGameState(_game as BattlepillarsGame), true);
        }

        public void UpdateBossTime(int time)
        {
            // The boss countdown is shown only in its last 20 units; zero, negative or larger
            // values hide it.
            if (time <= 0 || time > 20)
            {
                _nextBossText.Enabled = false;
            }
            else
            {
                _nextBossText.Enabled = true;
                _nextBossText.SetText(_nextBoss + time, false);
            }
        }

        private LanguageService _languageService;
        private FacebookService _facebookService;
        private InternetService _internetService;

        public LeafProductionComponent PlayerLeafProducer;

        public bool Hardcore;

        protected BattleMenuComponent _battleMenu;

        protected LeafRainerComponent _leafRainer;
        protected EndlessPillarBuilderComponent _endlessPillarBuilder;

        protected PauseMenuComponent _pauseMenu;

        protected VictoryDefeatMenuComponent _victoryDefeatMenu;

        protected EndlessContestHighScorePopUp _contestHighScoreBalloon;
        
        private int _lastScore;
        public int Score;
        private string _scoreString;
        protected TextObjectComponent _scoreText;

        protected string _nextBoss;
        protected TextObjectComponent _nextBossText;

        protected int _enemyCraps;

        public bool NewContestScore;

        private int _lastPlayerLeaves;
    }
}
