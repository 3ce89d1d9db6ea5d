/*
 * Drives endless mode, the leaderboard pop-up and the Test Zone through real game instances,
 * advancing them frame by frame and checking scores, saves and states. The constructor points
 * XDG_DATA_HOME at a fresh temporary folder, installs a MainActivity as the game's activity and
 * remembers the leaderboard address from the string resources. Dispose restores all three and
 * deletes the folder. Tests enter battles through StartEndless, which goes from the menu through
 * segment select into the battle, and they wait with RunUntil. Private fields are read by
 * reflection through Field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using BattlePillars.Droid;
using BattlePillars.XNA;
using Jalreza.XNA;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>
    /// Endless mode, its leaderboards and the Test Zone. Saves go to a temporary data folder; the
    /// leaderboard address (the app's string resource LeaderboardUrl) points at this machine.
    /// </summary>
    [Collection("Graphics")]
    public class EndlessTests : IDisposable
    {
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string _dataHome = Directory.CreateTempSubdirectory("battlepillars-tests").FullName;
        private readonly string _previousUrl;
        /// <summary>
        /// Captured before the constructor replaces the activity, so Dispose can hand the static
        /// slot back unchanged.
        /// </summary>
        private readonly Android.App.Activity _previousActivity = Microsoft.Xna.Framework.Game.Activity;

        public EndlessTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            Microsoft.Xna.Framework.Game.Activity = new MainActivity();
            // Read after the new activity is installed, so this is the value its Resources hold.
            // Resources.Strings is static and some tests overwrite this entry, so it must be
            // written back.
            _previousUrl = Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.LeaderboardUrl);
        }

        public void Dispose()
        {
            // Restored first, while the activity the value came from is still installed.
            SetLeaderboardUrl(_previousUrl);
            Microsoft.Xna.Framework.Game.Activity = _previousActivity;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            Directory.Delete(_dataHome, true);
        }

        [Fact]
        public void LosingTheBaseEntersTheScoreInOrderAndSavesIt()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                // The two seeded scores bracket 500, so the expected saved order is 900, 500, 300,
                // padded with zeros to five entries.
                saves.AddHighScore(900);
                saves.AddHighScore(300);

                var endless = StartEndless(game, hardcore: false);
                endless.Score = 500;
                // Ten times the maximum health destroys the base in one hit, which ends the run
                // and saves the score.
                endless.Team1Base.Hurt(endless.Team1Base.MaxHealth * 10);
                string save = Path.Combine(_dataHome, "Battlepillars", SaveGameManager.BattlepillarsSave);
                // The save file is polled instead of read once because writing may finish several
                // frames later. Saved returns an empty list while the file is missing or half
                // written.
                RunUntil(game, () => Saved(save, "HighScores").Contains(500));

                // A separate SaveGameManager reloads from disk, so the check proves the score was
                // written to the file. The hardcore list stays all zeros because this was a
                // standard run.
                var loaded = new SaveGameManager(game);
                loaded.LoadGameStartup().Wait();
                Assert.Equal(new[] { 900, 500, 300, 0, 0 }, loaded.HighScores);
                Assert.Equal(new[] { 0, 0, 0, 0, 0 }, loaded.HardcoreHighScores);
            }
        }

        [Fact]
        public void EnemyKillsScoreAHundredPerAttackAndOwnLossesNothing()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var endless = StartEndless(game, hardcore: false);
                var stats = game.Services.GetService<SegmentStatManager>();

                var pillar = new List<SegmentStats>();
                foreach (var type in new[] { SegmentType.BasicHead, SegmentType.Gun, SegmentType.Armor })
                    pillar.Add(stats.MakeStats(type, endless.Team2, 1, true, Skin.Green));
                // The enemy pillar has three segments: head, gun and armor.
                endless.SpawnBattlepillar(pillar, endless.Team2);
                endless.SpawnBattlepillar(new List<SegmentStats> { stats.MakeStats(SegmentType.BasicHead, endless.Team1, 1, true, Skin.Green) }, endless.Team1);
                int score = endless.Score;

                // Removing the three-segment enemy adds 300, which is 100 per segment. Removing
                // the player's own unit below leaves the score unchanged.
                endless.RemoveInfantryUnit(endless.Team2Units.Last());
                Assert.Equal(score + 300, endless.Score);
                endless.RemoveInfantryUnit(endless.Team1Units.Last());
                Assert.Equal(score + 300, endless.Score);
            }
        }

        [Fact]
        public void HardcoreComesFromTheSetupWithoutAlliesOrMinimap()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var hardcore = StartEndless(game, hardcore: true);
                Assert.True(hardcore.Hardcore);
                Assert.False(hardcore.SetupConditions.AllowAllies || hardcore.SetupConditions.AllowMinimap);

                // Started on the same game right after the hardcore run, so Hardcore must come
                // from the new setup and not linger from the previous one.
                var standard = StartEndless(game, hardcore: false);
                Assert.False(standard.Hardcore);
            }
        }

        [Fact]
        public void LeaderboardsServedByTheStandInComeBackAsTheLists()
        {
            // Written into the temporary folder so Dispose removes it along with the saves.
            string file = Path.Combine(_dataHome, "Leaderboard.xml");
            File.WriteAllText(file, "<Leaderboards><StandardList>"
                + "<LeaderboardScore><Score>2500</Score><Name>Ant</Name><FacebookID>7</FacebookID></LeaderboardScore>"
                + "<LeaderboardScore><Score>1200</Score><Name>Bee</Name><FacebookID>8</FacebookID></LeaderboardScore>"
                + "</StandardList><HardcoreList>"
                + "<LeaderboardScore><Score>900</Score><Name>Cricket</Name><FacebookID>9</FacebookID></LeaderboardScore>"
                + "</HardcoreList></Leaderboards>");
            int port = FreePort();
            using (var server = new LeaderboardServer.LeaderboardServer(file, port))
            {
                server.Start();
                // Points LeaderBoardService at the local server by overwriting the shared string
                // resource.
                SetLeaderboardUrl("http://127.0.0.1:" + port + "/leaderboard/Leaderboard.xml");

                // Result blocks the test until the HTTP request and parse complete.
                Leaderboards boards = new LeaderBoardService().GetLeaderboard().Result;

                Assert.Equal(new[] { "2500 Ant 7", "1200 Bee 8" }, boards.StandardList.Select(s => s.Score + " " + s.Name + " " + s.FacebookID));
                Assert.Equal(new[] { "900 Cricket 9" }, boards.HardcoreList.Select(s => s.Score + " " + s.Name + " " + s.FacebookID));

                // Lists shorter than the pop-up's ten rows open on either tab.
                using (var game = new BattlePillars.XNA.BattlepillarsGame())
                {
                    game.RunOneFrame();
                    game.SwitchGameState(new EndlessSelectGameState(game));
                    var menu = (EndlessSelectMenuComponent)Field(game.GameState, "_menu");
                    RunUntil(game, () => Field(menu, "_leaderboards") != null);
                    menu.ShowLeaderboards();
                    var popup = (EndlessSelectLeaderboardsPopupComponent)Field(menu, "_leaderboards");
                    RunUntil(game, () => popup.IsState("standard"));
                    popup.ToggleHardcore(null);
                    RunUntil(game, () => popup.IsState("hardcore"));
                    game.RunOneFrame();
                }
            }
        }

        [Fact]
        public void FailedLeaderboardRequestShowsThePopupsErrorState()
        {
            // The port was free a moment ago and nothing listens on it, so the request fails and
            // the pop-up must reach its error state.
            SetLeaderboardUrl("http://127.0.0.1:" + FreePort() + "/leaderboard/Leaderboard.xml");
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                game.SwitchGameState(new EndlessSelectGameState(game));
                var menu = (EndlessSelectMenuComponent)Field(game.GameState, "_menu");
                RunUntil(game, () => Field(menu, "_leaderboards") != null);

                // Back while it loads closes it, and the answer that comes later opens nothing.
                game.RunOneFrame();
                menu.ShowLeaderboards();
                var popup = (EndlessSelectLeaderboardsPopupComponent)Field(menu, "_leaderboards");
                // Back is pressed while the request is still pending.
                menu.HardwareBack();
                RunUntil(game, () => !popup.Enabled);
                // About 100 frames, each followed by a 5 ms sleep, give the failed answer time to
                // arrive. If it arrived, it must not reopen the pop-up or leave the menu paused.
                for (int i = 0; i < 100; i++)
                {
                    game.RunOneFrame();
                    System.Threading.Thread.Sleep(5);
                }
                Assert.False(popup.Enabled || menu.Paused);

                // A second attempt to open the pop-up is expected to reach "errorappear" this time
                // and stay enabled.
                menu.ShowLeaderboards();
                RunUntil(game, () => popup.IsState("errorappear"));
                Assert.True(popup.Enabled);
            }
        }

        [Fact]
        public void TestZoneLaunchesAPillarForEachSide()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                new ModeSelectGameState(game).StartTestZone();
                RunUntil(game, () => game.GameState is TestRangeGameState);
                var range = (TestRangeGameState)game.GameState;
                game.RunOneFrame();

                // Each side's builder gets one segment taken from its own team's available list,
                // which is enough for both to report ReadyForLaunch.
                range.Team1Builder.AddSegment(range.SetupConditions.Team1.AvailableSegments.First(s => s.Type == SegmentType.Gun));
                range.Team2Builder.AddSegment(range.SetupConditions.Team2.AvailableSegments.First(s => s.Type == SegmentType.Armor));
                RunUntil(game, () => range.Team1Builder.ReadyForLaunch && range.Team2Builder.ReadyForLaunch);
                range.LaunchBattlepillars();
                game.RunOneFrame();

                Assert.Contains(range.Team1Units, u => u.Team == range.Team1);
                Assert.Contains(range.Team2Units, u => u.Team == range.Team2);
            }
        }

        [Fact]
        public void GoingToTheBackgroundPausesOnlyTheBattleOnScreen()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                new ModeSelectGameState(game).StartTestZone();
                RunUntil(game, () => game.GameState is TestRangeGameState);
                var left = (TestRangeGameState)game.GameState;
                game.RunOneFrame();
                // A second Test Zone is started on top of the first, so two TestRangeGameState
                // instances exist and only the one on screen should pause.
                new ModeSelectGameState(game).StartTestZone();
                RunUntil(game, () => game.GameState is TestRangeGameState && game.GameState != left);
                var range = (TestRangeGameState)game.GameState;
                game.RunOneFrame();

                // OnDeactivated is non-public on JalrezaGame, so it is invoked by reflection with
                // the arguments the platform event would pass.
                typeof(JalrezaGame).GetMethod("OnDeactivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, new object[] { game, EventArgs.Empty });
                Assert.True(range.Paused);
                Assert.False(left.Paused);
            }
        }

        /// <summary>
        /// Goes the player's way from the endless menu's Standard or Hardcore button through
        /// segment select (with its saved picks) into the battle.
        /// </summary>
        private static EndlessGameState StartEndless(BattlePillars.XNA.BattlepillarsGame game, bool hardcore)
        {
            var menu = new EndlessSelectMenuComponent(game);
            if (hardcore)
                menu.GoToHardcoreEndless(null);
            else
                menu.GoToStandardEndless(null);
            RunUntil(game, () => game.GameState is SegmentSelectGameState select && select.AvailablePlayerSegments != null);
            var segmentSelect = (SegmentSelectGameState)game.GameState;
            // A new save may have no picked segments. A gun is added so StartLevel has at least
            // one segment to start with.
            if (segmentSelect.AvailablePlayerSegments.Count == 0)
                segmentSelect.AddSegment(game.Services.GetService<SegmentStatManager>().MakeStats(SegmentType.Gun, Team.Player1, 1, true, Skin.Green));
            segmentSelect.StartLevel();
            RunUntil(game, () => game.GameState is EndlessGameState);
            // One extra frame after the switch lets the battle set itself up before the test
            // touches Team1Base or spawns units.
            game.RunOneFrame();
            return (EndlessGameState)game.GameState;
        }

        private static void RunUntil(JalrezaGame game, Func<bool> done)
        {
            // The loop runs at most 600 frames with a 5 ms sleep after each, so the wait is at
            // least about 3 s. The final Assert fails the test if the condition still does not
            // hold.
            for (int i = 0; i < 600 && !done(); i++)
            {
                game.RunOneFrame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>
        /// A list of the save file as written so far; empty while there is none or it is being
        /// written.
        /// </summary>
        private static int[] Saved(string save, string list)
        {
            try
            {
                // The save is parsed as JSON, and the named property is read as an array of
                // integers.
                return JObject.Parse(File.ReadAllText(save))[list].Values<int>().ToArray();
            }
            catch (Exception e) when (e is IOException || e is JsonReaderException)
            {
                return new int[0];
            }
        }

        /// <summary>
        /// Searches only the runtime type for non-public instance fields. A private field declared
        /// on a base class is not found, and GetValue on the missing field then throws.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void SetLeaderboardUrl(string url)
        {
            // Locks on the shared dictionary while the entry is replaced.
            lock (Android.Content.Res.Resources.Strings)
                Android.Content.Res.Resources.Strings[Resource.String.LeaderboardUrl] = url;
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free loopback port. The listener is stopped at once
            // so the test or the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
