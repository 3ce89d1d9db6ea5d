/*
 * Each test builds a BattlepillarsGame, advances it one frame at a time with RunOneFrame, takes
 * its services (saves, sound, Facebook, multiplayer) from game.Services and reaches private menus,
 * keys and events through reflection to act as a player would. Saves land in a temporary folder
 * that the constructor points XDG_DATA_HOME at and Dispose removes, and xUnit builds a new
 * instance per test, so each test starts from its own empty folder. Saves that finish beside the
 * game are checked by polling: a fresh SaveGameManager is loaded from disk until the expected
 * values appear or the tries run out. The multiplayer test links two loopback services as peers,
 * so every send is answered inline and its task is already complete when read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BattlePillars.XNA;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json;
using Xunit;


namespace BattlePillars.Tests
{
    /// <summary>
    /// Raid, sign-in and multiplayer, each run through the game's own classes. Saves go to a
    /// temporary data folder, as in GameTests.
    /// </summary>
    [Collection("Graphics")]
    public class RaidMultiplayerTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the variable back; if it was unset this is null, and setting
        /// null removes the variable again.
        /// </summary>
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        /// <summary>
        /// CreateTempSubdirectory makes a new, uniquely named folder with this prefix on each call.
        /// </summary>
        private readonly string _dataHome = Directory.CreateTempSubdirectory("battlepillars-tests").FullName;
        /// <summary>
        /// Read at construction, before any game frame has replaced the thread's context.
        /// </summary>
        private readonly SynchronizationContext _testContext = SynchronizationContext.Current;

        public RaidMultiplayerTests()
        {
            // Set before any game is built in the test, so every save and load in it goes under
            // this folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        /// <summary>
        /// Runs after the test's using block, so the game is already disposed when its folder is
        /// deleted.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            // Recursive delete, because the game writes its save files inside the folder.
            Directory.Delete(_dataHome, true);
            // A game's first frame makes its own context the thread's; the test runner's comes back here.
            SynchronizationContext.SetSynchronizationContext(_testContext);
            // MonoGame deletes a disposed game's GL context when the next game's loop starts, after its window
            // is gone, which crashes the process (the Android game's loop in GameTests); the context went
            // with its window.
            var contexts = typeof(Microsoft.Xna.Framework.Graphics.GraphicsDevice).GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static);
            ((List<IntPtr>)contexts.GetValue(null)).Clear();
        }

        /// <summary>
        /// One side of a match: what BattlepillarsMultiplayerService sends is written as JSON and read back
        /// by the other side as the type that side registered for the message id.
        /// </summary>
        private class LoopbackMultiplayerService : TestMultiplayerService
        {
            /// <summary>
            /// Set after construction, because the two sides must refer to each other.
            /// </summary>
            public LoopbackMultiplayerService Peer;
            /// <summary>
            /// Message ids in the order they were sent, compared against the expected sequences at
            /// the end of the multiplayer test.
            /// </summary>
            public readonly List<int> Sent = new List<int>();

            /// <summary>
            /// Delivery is synchronous, and the reliable flag is ignored: the peer's handlers run
            /// before this returns, and the completed task lets an awaiting caller continue inline.
            /// </summary>
            public override Task Send(int messageId, object message, bool reliable = false)
            {
                Sent.Add(messageId);
                // Serializing and deserializing gives the receiver a new object of the type the
                // peer registered for this id, so a message that does not survive JSON fails here.
                Peer.OnReceived(messageId, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(message), Peer.MessageTypes[messageId]));
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Defeats levels 1 through count in order, each with a three-minute battle; a count of 3
        /// records levels 1, 2 and 3.
        /// </summary>
        private static void WinLevels(SaveGameManager saves, short count)
        {
            for (short level = 1; level <= count; level++)
            {
                saves.OnLevelDefeated(new BattleStats { BattleDuration = TimeSpan.FromMinutes(3) }, level);
            }
        }

        [Fact]
        public void RaidWonSavesItsFruit()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                WinLevels(saves, 3);
                // Waited for, so the baseline read below matches what is on disk.
                saves.Save().Wait();
                int apples = saves.PlayerApples;
                int starfruit = saves.PlayerStarFruit;

                var setup = new RaidSetupGameState(game);
                game.SwitchGameState(setup);
                // One frame lets the setup state build its menu before StartRaid is called on it.
                game.RunOneFrame();
                setup.RaidSetupMenu.StartRaid(null);
                var raid = Assert.IsType<RaidGameState>(game.GameState);
                int battleflies = raid.Battleflies.Count;
                Assert.True(battleflies > 0);

                game.Services.GetService<SoundManager>().MuteSFX();
                raid.CollectFruit(FruitType.Gold);
                raid.CollectFruit(FruitType.Starfruit);
                // Victory then Continue takes the game from the raid back to the setup state, as
                // asserted next.
                raid.Victory();
                raid.Continue();

                Assert.IsType<RaidSetupGameState>(game.GameState);
                // Back from the background, only the tree of the setup on screen still listens.
                game.RunOneFrame();
                // Calls the game's protected handlers in the order a trip to the background takes.
                foreach (string step in new[] { "OnDeactivated", "OnActivated" })
                    typeof(JalrezaGame).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, new object[] { game, EventArgs.Empty });
                // Reads the private backing field of the Resumed event; a state left behind that
                // still listened would add a second handler to its invocation list.
                Assert.Single(((Delegate)typeof(JalrezaGame).GetField("Resumed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game)).GetInvocationList());
                // Victory's save and the switch's save run beside the game: load until the last has landed.
                SaveGameManager loaded = null;
                // Up to 100 tries, 50 ms apart (about 5 s). With 100 apples before the raid, it
                // stops once a load shows 137.
                for (int i = 0; i < 100 && (loaded == null || loaded.PlayerApples != apples + 25 + 12); i++)
                {
                    Thread.Sleep(50);
                    // A new manager each time, so the values come from the file on disk, not from
                    // the live save.
                    loaded = new SaveGameManager(game);
                    loaded.LoadGameStartup().Wait();
                }
                // 25 for the gold apple and half of that as the victory bonus.
                Assert.Equal(apples + 25 + 12, loaded.PlayerApples);
                Assert.Equal(starfruit + 1, loaded.PlayerStarFruit);
                Assert.Equal(battleflies, loaded.SurvivingBattleflies);
                // The raid's time is in UTC and must fall within the last minute.
                Assert.True(loaded.TimeOfLastRaid > DateTime.UtcNow.AddMinutes(-1));
            }
        }

        [Fact]
        public void RetreatLeavesTheWoundedBattleflyBehind()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                WinLevels(saves, 3);
                // The raid is built straight from the save's conditions, without the setup menu.
                var raid = new RaidGameState(game, saves.GetRaidConditions());
                game.SwitchGameState(raid);
                int battleflies = raid.Battleflies.Count;

                game.Services.GetService<SoundManager>().MuteSFX();
                raid.Battleflies[0].Hurt(1f);
                raid.Retreat();

                // Read from the live save, without reloading, right after Retreat.
                Assert.Equal(battleflies - 1, saves.SurvivingBattleflies);
            }
        }

        [Fact]
        public void SignInAskedForOpensTheLobby()
        {
            // The game and the Google Play service both read the static Activity, so it is set
            // first.
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                // Registered before the game's setup, as the Android game does.
                var multiplayer = new GooglePlayMultiplayerService(game);
                game.Services.AddService<MultiplayerService>(multiplayer);
                game.RunOneFrame();
                game.SwitchGameState(new ModeSelectGameState(game));
                var menu = (ModeSelectMenuComponent)typeof(ModeSelectGameState)
                    .GetField("_modeSelectMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.GameState);

                menu.GoogleSignIn();
                game.RunOneFrame();

                Assert.True(multiplayer.IsSignedIn);
                Assert.IsType<GameLobbyGameState>(game.GameState);

                // The Back key, held for a few frames as a finger holds it, goes back one screen.
                var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // Keyboard's private static key list; what it holds, Keyboard reports as pressed.
                keys.Add(Keys.Escape);
                for (int i = 0; i < 4; i++)
                {
                    game.RunOneFrame();
                }
                // The list is static and shared, so the key must be released or later frames and
                // tests would still see it held.
                keys.Remove(Keys.Escape);
                game.RunOneFrame();
                Assert.IsType<ModeSelectGameState>(game.GameState);
            }
        }

        /// <summary>
        /// Mode select's Facebook button logs in through the Facebook stand-in, and the save then holds its
        /// user; pressed again it asks to log out, and that pop-up's OK logs out and resets the save to a new game.
        /// </summary>
        [Fact]
        public void FacebookLoginSavesItsUserAndLogoutResetsTheSave()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                var facebook = game.Services.GetService<FacebookService>();
                WinLevels(saves, 3);
                saves.Save().Wait();
                game.SwitchGameState(new ModeSelectGameState(game));
                var menu = (ModeSelectMenuComponent)typeof(ModeSelectGameState)
                    .GetField("_modeSelectMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.GameState);
                // Reads a private field of the menu by name on each call, so the button's current
                // state is seen, not a copy taken earlier.
                Func<string, object> field = name => typeof(ModeSelectMenuComponent).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);

                ((ElementComponent)field("_facebookButton")).OnClickFinished();
                // Up to 300 frames, 10 ms apart; the button taking its logout state shows the
                // login has finished.
                for (int i = 0; i < 300 && !((ElementComponent)field("_facebookButton")).IsState("logout"); i++)
                {
                    game.RunOneFrame();
                    Thread.Sleep(10);
                }
                // Loaded from disk to show that the login was written to the save.
                var loaded = new SaveGameManager(game);
                loaded.LoadGameStartup().Wait();
                Assert.Equal(facebook.Email, loaded.Email);
                Assert.Equal(3, loaded.TotalLevelsDefeated);

                ((ElementComponent)field("_facebookButton")).OnClickFinished();
                game.RunOneFrame();
                var logOut = (ModeSelectFacebookLogout)field("_facebookLogOut");
                Assert.True(logOut.Visible);
                // Single throws unless the pop-up has exactly one confirm element.
                logOut.StateComponent.Children.OfType<ElementComponent>().Single(c => c.Type == "confirm").OnClick();
                // The previous load still holds 3 defeated levels, so this loop runs at least once
                // before checking the reset save.
                for (int i = 0; i < 300 && loaded.TotalLevelsDefeated != 0; i++)
                {
                    game.RunOneFrame();
                    Thread.Sleep(10);
                    loaded = new SaveGameManager(game);
                    loaded.LoadGameStartup().Wait();
                }
                Assert.Null(facebook.UserId);
                Assert.Equal(0, saves.TotalLevelsDefeated);
                Assert.Equal(0, loaded.TotalLevelsDefeated);
                Assert.Empty(loaded.Email);
            }
        }

        [Fact]
        public void EachMessageSentIsReadBackByTheOtherSide()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                var one = new LoopbackMultiplayerService();
                var two = new LoopbackMultiplayerService { Peer = one };
                one.Peer = two;
                // player is built while one is registered and host while two is, so the two
                // services talk through opposite ends of the loopback.
                game.Services.RemoveService(typeof(MultiplayerService));
                game.Services.AddService<MultiplayerService>(one);
                var player = new BattlepillarsMultiplayerService(game);
                game.Services.RemoveService(typeof(MultiplayerService));
                game.Services.AddService<MultiplayerService>(two);
                var host = new BattlepillarsMultiplayerService(game);
                var received = new List<MessageEventArgs>();
                // Collects what arrives at two, that is, what player sends; received[i] is the
                // message whose id is one.Sent[i].
                two.Received += (s, e) => received.Add(e);

                var info = player.RequestOpponentInfo();
                // Result does not block here, because the loopback answers before
                // RequestOpponentInfo returns.
                Assert.Equal(saves.SegmentSlots, info.Result.UnlockedSlots);
                Assert.Equal(saves.GetUnlockedSegmentLevels(), info.Result.SegmentLevels);

                var conditions = new BattlefieldSetupConditions { GameMode = GameMode.Multiplayer, Level = 7, RandomSeed = 42 };
                // Asked for before the host has conditions; the host's reply goes out once
                // SetSetupConditions is called.
                var setup = player.RequestBattlefieldSetupConditions();
                host.SetSetupConditions(conditions);
                Assert.Equal(42, setup.Result.RandomSeed);
                Assert.Equal(7, setup.Result.Level);

                host.SelectedSegmentStats = new SegmentStats[0];
                var picks = player.RequestSelectedSegmentStats();
                Assert.Equal(saves.Team1Skin, picks.Result.Skin);

                player.QueueBattlepillar(new List<SegmentType> { SegmentType.BasicHead }, TimeSpan.FromSeconds(3));
                player.KillUnits(new List<IntWithTeam> { new IntWithTeam { Value = 5, Team = Team.Player2 } });
                player.SyncBaseHealth(80f, Team.Player1);
                player.AllyUsed(ExpendableType.Turtle);
                player.SendTestMessage(9);

                // The last five ids come from the five calls above in order: 5 for the queued
                // pillar through 18 for the test message; two.Sent holds only the host's three
                // replies.
                Assert.Equal(new[] { 16, 1, 3, 5, 7, 8, 10, 18 }, one.Sent);
                Assert.Equal(new[] { 17, 2, 4 }, two.Sent);
                // received[3] is the fourth message from player, id 5, the queued pillar.
                Assert.Equal(TimeSpan.FromSeconds(3), ((Message<QueuedPillar>)received[3].Message).Value.SpawnTime);
                Assert.Equal(5, ((Message<List<IntWithTeam>>)received[4].Message).Value[0].Value);
                Assert.Equal(80f, ((Message<FloatWithTeam>)received[5].Message).Value.Value);
                Assert.Equal(ExpendableType.Turtle, ((Message<ExpendableType>)received[6].Message).Value);
                Assert.Equal(9, ((Message<int>)received[7].Message).Value);
            }
        }
    }
}
