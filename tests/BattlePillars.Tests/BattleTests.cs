using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattlePillars.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>
    /// Campaign battles started as the stage map and segment screen start them, run frame by
    /// frame. Saves go to a temporary data folder, as in GameTests.
    /// </summary>
    [Collection("Graphics")]
    public class BattleTests : IDisposable
    {
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string _dataHome = Directory.CreateTempSubdirectory("battlepillars-tests").FullName;

        private BattlepillarsGame _game;

        public BattleTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        public void Dispose()
        {
            _game?.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            Directory.Delete(_dataHome, true);
        }

        /// <summary>
        /// The conditions StageSelectGameState.SelectStage and SegmentSelectGameState.StartLevel
        /// build for a level, with the starting segments picked.
        /// </summary>
        private T StartLevel<T>(short level) where T : BattlefieldGameState
        {
            if (_game == null)
            {
                StartGame();
            }
            var saves = _game.Services.GetService<SaveGameManager>();
            var stats = _game.Services.GetService<SegmentStatManager>();
            // A new save would play the tutorial first.
            saves.TipsShown.Add(Tips.Tutorial);
            var conditions = new BattlefieldSetupConditions
            {
                Level = level,
                Environment = Constants.GetLevelEnviroment(level),
                Width = Constants.GetLevelWidth(level),
                Weather = Constants.GetLevelWeather(level),
                Team1 = new TeamProfile { Team = Team.Player1 },
                Team2 = new StageSelectGameState(_game).GetGeneralProfile(level),
                BattlefieldMode = Constants.GetBattlefieldMode(level)
            };
            var segments = saves.SelectedSegments.Select(type => stats.MakePlayerStats(type)).ToList();
            stats.AddHeadsToAvailableState(segments, Team.Player1, saves.GetTeamSkin(Team.Player1, false));
            conditions.Team1.AvailableSegments = segments;
            _game.StartBattleField(conditions);
            RunUntil(() => _game.GameState is T, 10);
            return (T)_game.GameState;
        }

        private void StartGame()
        {
            _game = XPointer.NewGame(() => new BattlepillarsGame());
            _game.RunOneFrame();
        }

        private void RunUntil(Func<bool> done, double seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                _game.RunOneFrame();
            }
        }

        /// <summary>A tap on a window pixel (through the X server): down for a frame, then up.</summary>
        private void Tap(int x, int y)
        {
            XPointer.Touch(_game, x, y, true);
            XPointer.Touch(_game, x, y, false);
        }

        [Fact]
        public void LeafChallengeIsWonByDestroyingItsPresetPillars()
        {
            var battle = StartLevel<LeafChallengeGameState>(7);
            // The leaf-challenge tip holds the battle until its OK button is tapped.
            RunUntil(() => battle.PopupPaused, 5);
            Assert.NotEmpty(battle.Team2Units);
            Tap(480, 355);
            RunUntil(() => !battle.PopupPaused, 2);

            foreach (var pillar in battle.Team2Units.ToList())
            {
                pillar.Kill();
            }
            var saves = _game.Services.GetService<SaveGameManager>();
            RunUntil(() => saves.LevelStates[7] == LevelState.JustCompleted, 10);

            Assert.Equal(LevelState.JustCompleted, saves.LevelStates[7]);
            Assert.Equal(battle.Team2, battle.BattleStats.Loser);
        }

        /// <summary>
        /// Destroying the enemy base on a tenth level starts the boss cutscene, which brings the
        /// boss in eight seconds later instead of ending the battle.
        /// </summary>
        [Fact]
        public void BossAppearsOnLevel10OnceTheEnemyBaseFalls()
        {
            var battle = StartLevel<PlayerVsAIGameState>(10);
            Assert.Equal(BossType.Garden, battle.Boss);

            RunUntil(() => battle.Team2Base != null, 5);
            battle.Team2Base.Hurt(battle.Team2Base.MaxHealth * 10);
            RunUntil(() => battle.BossLaunched, 15);

            Assert.IsType<GardenBossComponent>(Assert.Single(battle.Bosses));
            Assert.NotEqual(LevelState.JustCompleted, _game.Services.GetService<SaveGameManager>().LevelStates[10]);
        }

        /// <summary>The level-40 boss, once at the player's base, bites it for its bite damage once a bite.</summary>
        [Fact]
        public void JunkBossBitesTheBaseOnceABite()
        {
            var battle = StartLevel<PlayerVsAIGameState>(40);
            RunUntil(() => battle.Team2Base != null, 5);
            battle.Team2Base.Hurt(battle.Team2Base.MaxHealth * 10);
            RunUntil(() => battle.BossLaunched, 15);
            var boss = Assert.IsType<JunkBossComponent>(Assert.Single(battle.Bosses));

            boss.Left = battle.Team1Base.FaceX;
            RunUntil(() => boss.CurrentState?.Name == "bite", 5);
            float health = battle.Team1Base.Health;
            RunUntil(() => boss.CurrentState.Name != "bite", 5);

            Assert.InRange(health - battle.Team1Base.Health, 1, 45);
        }

        /// <summary>
        /// Heads come from the pillar builder, not the bar: with a fourth slot and four picks, the
        /// bar holds the four picks and no head, and the battle starts.
        /// </summary>
        [Fact]
        public void FourPickedSegmentsTakeTheBarWithoutHeads()
        {
            StartGame();
            var saves = _game.Services.GetService<SaveGameManager>();
            saves.SegmentSlots = 4;
            saves.SelectedSegments = new List<SegmentType> { SegmentType.Gun, SegmentType.Armor, SegmentType.Feet, SegmentType.Cannon };
            var battle = StartLevel<PlayerVsAIGameState>(3);
            _game.RunOneFrame();

            var menu = (BattleMenuComponent)typeof(PlayerVsAIGameState).GetField("_battleMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(battle);
            var types = menu.SegmentButtons.Where(button => button != null).Select(button => button.SegmentStats.Type);
            Assert.Equal(saves.SelectedSegments.OrderBy(type => type), types.OrderBy(type => type));
        }

        /// <summary>The turtle ally, used from the player's stock, flies in and turtles the enemy.</summary>
        [Fact]
        public void TurtleAllyTurtlesTheEnemy()
        {
            var battle = StartLevel<PlayerVsAIGameState>(3);
            _game.Services.GetService<SaveGameManager>().ExpendablesOwned[ExpendableType.Turtle] = 1;

            battle.UseExpendable(ExpendableType.Turtle, battle.Team1);
            RunUntil(() => battle.Team2Turtled > 0, 5);

            Assert.Equal(1, battle.Team2Turtled);
        }

        /// <summary>
        /// An enemy pillar walks left, mirrored whole: its head segment is drawn at its left, face
        /// end, not at its rear.
        /// </summary>
        [Fact]
        public void EnemyPillarLeadsWithItsHead()
        {
            var battle = StartLevel<PlayerVsAIGameState>(3);
            RunUntil(() => battle.Team2Units.OfType<BattlepillarComponent>().Any(pillar => pillar.Head != null), 30);
            var enemy = battle.Team2Units.OfType<BattlepillarComponent>().First(pillar => pillar.Head != null);
            _game.RunOneFrame();

            Assert.Equal(Facing.Left, enemy.Facing);
            Assert.InRange(enemy.Head.WorldRectangle.X - enemy.FaceX, 0, enemy.Head.WorldRectangle.Width);
        }

        /// <summary>A swipe across the battlefield pans the camera against the finger, both ways.</summary>
        [Fact]
        public void SwipePansTheBattleCameraBothWays()
        {
            var battle = StartLevel<PlayerVsAIGameState>(3);
            RunUntil(() => false, 2);
            var camera = _game.Services.GetService<Jalreza.XNA.Camera>();
            float start = camera.Center.X;

            Swipe(480, 240);
            float left = camera.Center.X;
            Swipe(240, 480);

            Assert.True(left > start + 100);
            Assert.True(camera.Center.X < left - 100);
            Assert.True(battle.CameraControl.FirstSwipe);
        }

        /// <summary>A shake started while another is still on leaves the camera where it was once both end.</summary>
        [Fact]
        public void OverlappingShakesLeaveTheCameraWhereItWas()
        {
            var battle = StartLevel<PlayerVsAIGameState>(3);
            RunUntil(() => false, 2);
            var camera = _game.Services.GetService<Jalreza.XNA.Camera>();
            Swipe(480, 240);
            RunUntil(() => false, 3);
            Microsoft.Xna.Framework.Vector2 start = camera.Center;

            battle.CameraControl.Shake(25f, .95f);
            _game.RunOneFrame();
            battle.CameraControl.Shake(25f, .95f);
            RunUntil(() => false, 3);

            Assert.InRange(Microsoft.Xna.Framework.Vector2.Distance(start, camera.Center), 0, 1);
        }

        private void Swipe(int fromX, int toX)
        {
            for (int step = 0; step <= 30; step++)
            {
                XPointer.Touch(_game, fromX + (toX - fromX) * step / 30, 300, true);
            }
            XPointer.Touch(_game, toX, 300, false);
            _game.RunOneFrame();
        }

        /// <summary>
        /// On the map a locked level takes no tap, while the next open level opens its preview.
        /// </summary>
        [Fact]
        public void LockedMapLevelTakesNoTap()
        {
            StartGame();
            var saves = _game.Services.GetService<SaveGameManager>();
            saves.LevelStates[1] = saves.LevelStates[2] = LevelState.Completed;
            saves.LevelStates[3] = LevelState.Unlocked;
            saves.TotalLevelsDefeated = 2;
            var stageSelect = new StageSelectGameState(_game);
            _game.SwitchGameState(stageSelect);
            RunUntil(() => stageSelect.StageMenuComponent?.Map?.Ready == true, 5);
            var map = stageSelect.StageMenuComponent.Map;

            TapLevel(map, 5);
            Assert.False(map.ZoomedIn);
            TapLevel(map, 3);
            Assert.True(map.ZoomedIn);
        }

        private void TapLevel(StageMapComponent map, short level)
        {
            var box = map.ChildElementComponents.OfType<StageButtonComponent>().Single(button => button.Level == level).WorldRectangle;
            var screen = _game.Services.GetService<Jalreza.XNA.ScreenManager>().AdjustedMatrix;
            var window = Microsoft.Xna.Framework.Vector2.Transform(box.Center.ToVector2(), screen);
            Tap((int)window.X, (int)window.Y);
        }

        [Theory]
        [InlineData(1, typeof(GardenGeneralProfile))]
        [InlineData(11, typeof(JungleGeneralProfile))]
        [InlineData(21, typeof(SpookyGeneralProfile))]
        [InlineData(31, typeof(JunkGeneralProfile))]
        [InlineData(41, typeof(RobotGeneralProfile))]
        public void EnemyGeneralFollowsTheLevelsEnvironment(short level, Type general)
        {
            StartGame();
            Assert.IsType(general, new StageSelectGameState(_game).GetGeneralProfile(level));
        }
    }
}
