/*
 * Tests the framework on one shared TestGame: state switching with screen tracking, element files
 * built into children, clicks mapped through the screen scale, text keys checked against the
 * language service, and the file service. GraphicsCollection turns off parallel runs for every
 * class in the "Graphics" collection. GameFixture makes the game once through XPointer.NewGame and
 * runs its first frame. Each test then changes that one game in turn, so the current state, the
 * back-buffer size and the language flags carry from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>Tests that make a game: one at a time, after the others.</summary>
    [CollectionDefinition("Graphics", DisableParallelization = true)]
    public class GraphicsCollection
    {
    }

    [Collection("Graphics")]
    public class FrameworkTests : IClassFixture<FrameworkTests.GameFixture>
    {
        /// <summary>
        /// Replaces the analytics service so that each tracked screen name is kept in a list the
        /// tests can read.
        /// </summary>
        private class ScreenLog : GoogleAnalyticsService
        {
            public readonly List<string> Screens = new List<string>();

            public override void TrackScreen(string screenName)
            {
                Screens.Add(screenName);
            }
        }

        private class StateA : GameState
        {
            public bool Destroyed;

            public StateA(JalrezaGame game) : base(game)
            {
            }

            /// <summary>
            /// Records the destruction, so a test can tell whether a switch destroyed this state.
            /// </summary>
            public override void Destroy()
            {
                Destroyed = true;
                base.Destroy();
            }
        }

        private class StateB : StateA
        {
            public bool Created;

            public StateB(JalrezaGame game) : base(game)
            {
            }

            /// <summary>
            /// Records the call and does not call the base method.
            /// </summary>
            public override void CreateComponents()
            {
                Created = true;
            }
        }

        /// <summary>A popup that builds its children by Type, as the game's popups do.</summary>
        private class PopUp : ElementComponent
        {
            public readonly List<string> Types = new List<string>();

            public PopUp(JalrezaGame game) : base(game)
            {
            }

            /// <summary>
            /// Records every child Type in order. Returning null for "cancel" keeps that child out
            /// of ChildElementComponents.
            /// </summary>
            public override ElementComponent CreateChildElement(ChildElement childElement)
            {
                Types.Add(childElement.Type);
                return childElement.Type == "cancel" ? null : base.CreateChildElement(childElement);
            }
        }

        /// <summary>A 400x300 window (art scale 0.5) whose first state is StateA.</summary>
        public class TestGame : JalrezaGame, IDisposable
        {
            /// <summary>
            /// A GUID makes the name unique for each run. The game is created with this name, and
            /// Dispose deletes the folder of the same name under LocalApplicationData.
            /// </summary>
            private static readonly string _name = "JalrezaTests-" + Guid.NewGuid().ToString("N");

            public TestGame() : base(_name)
            {
                var graphics = (GraphicsDeviceManager)Services.GetService<IGraphicsDeviceManager>();
                graphics.PreferredBackBufferWidth = 400;
                graphics.PreferredBackBufferHeight = 300;
                // The analytics service is replaced in the constructor, before the first state is
                // tracked, so "StateA" is the log's first entry.
                Services.AddService<GoogleAnalyticsService>(new ScreenLog());
            }

            protected override void CreateComponents()
            {
                // _gameState is set before base.CreateComponents runs, so StateA is the starting
                // state.
                _gameState = new StateA(this);
                base.CreateComponents();
            }

            /// <summary>
            /// An explicit interface implementation, so the fixture casts to IDisposable to reach
            /// it. It deletes the game's data folder and then calls the game's own Dispose.
            /// </summary>
            void IDisposable.Dispose()
            {
                var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _name);
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
                Dispose();
            }
        }

        /// <summary>The class's one game, on the X server.</summary>
        public class GameFixture : IDisposable
        {
            public readonly TestGame Game;

            public GameFixture()
            {
                Game = XPointer.NewGame(() => new TestGame());
                // The first frame is run once here. The tests then drive the game from the test
                // thread.
                GameThread.FirstFrame(Game);
            }

            public void Dispose()
            {
                ((IDisposable)Game).Dispose();
            }
        }

        private readonly TestGame _game;

        public FrameworkTests(GameFixture fixture)
        {
            _game = fixture.Game;
        }

        [Fact]
        public void SwitchingStateDestroysTheLastAndTracksTheNewScreen()
        {
            // Entry 0 is always the starting StateA, whatever the tests before this one added.
            var screens = ((ScreenLog)_game.Services.GetService<GoogleAnalyticsService>()).Screens;
            Assert.Equal("StateA", screens[0]);
            var first = new StateA(_game);
            _game.SwitchGameState(first);

            var second = new StateB(_game);
            // Switching destroys the previous state, creates the new one's components and tracks
            // its screen name.
            _game.SwitchGameState(second);
            Assert.True(first.Destroyed);
            Assert.True(second.Created);
            Assert.Same(second, _game.GameState);
            Assert.Equal("StateB", screens.Last());

            // Passing false skips destroying the outgoing state, but the new screen is still
            // tracked.
            _game.SwitchGameState(new StateA(_game), false);
            Assert.False(second.Destroyed);
            Assert.Equal("StateA", screens.Last());
        }

        [Fact]
        public void ElementLoadsInLayoutPixelsAndBuildsChildrenByType()
        {
            var popup = new PopUp(_game) { ElementFile = "facebooklogoutpopup", InitialStateName = "appear" };
            // Setup alone builds no children. The first Update builds them.
            popup.Setup();
            Assert.Empty(popup.ChildElementComponents);
            popup.Update();

            Assert.Equal(0.5f, Jalreza.Core.Screen.Scale);
            // Width and WorldRectangle are in layout units, which are not window pixels.
            Assert.Equal(480f, popup.Width);
            // "cancel" is still offered to CreateChildElement, even though the null result keeps
            // it out of the children.
            Assert.Equal(new[] { "confirm", "cancel" }, popup.Types);
            var confirm = Assert.Single(popup.ChildElementComponents);
            Assert.Equal("button_logout", confirm.Name);
            Assert.Equal("confirm", confirm.Type);
            Assert.True(confirm.IsState("default"));
            Assert.Equal(new Rectangle(125, 197, 110, 35), confirm.WorldRectangle);
        }

        private class ButtonScreen : GameState
        {
            public ButtonScreen(JalrezaGame game, ElementComponent button) : base(game)
            {
                _mainGroup.Add(button);
            }
        }

        [Fact]
        public void ClickReachesTheElementUnderItThroughTheScreenMatrix()
        {
            var clicks = new List<string>();
            var button = new ElementComponent(_game) { ElementFile = "button_ok", Left = 100, Top = 100 };
            button.OnClickAction = b => clicks.Add("click");
            button.OnClickFinishedAction = b => clicks.Add("finished");
            _game.SwitchGameState(new ButtonScreen(_game, button));
            var graphics = (GraphicsDeviceManager)_game.Services.GetService<IGraphicsDeviceManager>();
            // The back buffer is resized after the switch, and ApplyChanges puts the new size into
            // effect before the touches below.
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            graphics.ApplyChanges();

            // The window is twice the layout: the button's box (100,100)-(200,135) is at twice that.
            XPointer.Touch(_game, 150, 117, true);
            // (150,117) lies inside the box in layout units, but in the doubled window it maps to
            // (75, 58.5), which is outside, so nothing is clicked.
            XPointer.Touch(_game, 150, 117, false);
            Assert.Empty(clicks);
            // (300,235) halves to (150, 117.5), which is inside the box, so the press and release
            // give "click".
            XPointer.Touch(_game, 300, 235, true);
            XPointer.Touch(_game, 300, 235, false);
            Assert.Equal(new[] { "click" }, clicks);
            // 20 more release frames let the click finish: "finished" is added once and the button
            // is back in "default".
            for (int i = 0; i < 20; i++)
            {
                XPointer.Touch(_game, 300, 235, false);
            }
            Assert.Equal(new[] { "click", "finished" }, clicks);
            Assert.True(button.IsState("default"));
        }

        [Fact]
        public void EveryTextKeyOfTheElementFilesHasItsText()
        {
            var loader = _game.Services.GetService<BinaryLoader>();
            var language = _game.Services.GetService<LanguageService>();
            // A key counts as missing when GetString returns the key itself, as "nokey" shows
            // below. Literal texts and null keys are skipped. The query is lazy, so it runs inside
            // Assert.Empty.
            var missing = Directory.GetFiles(Path.Combine(ContentLoader.ContentPath, "Elements"), "*.json")
                .SelectMany(file => loader.LoadElement(Path.GetFileNameWithoutExtension(file)).States)
                .SelectMany(state => state.TextObjects)
                .Where(text => text.TextKey != null && !text.IsLiteral && language.GetString(text.TextKey) == text.TextKey)
                .Select(text => text.TextKey);
            Assert.Empty(missing);

            Assert.Equal("nokey", language.GetString("nokey"));
            // ToUpper upper-cases the result unless the second argument is true. It is reset at
            // the end because the language service is shared with the other tests.
            language.ToUpper = true;
            Assert.Equal("FACEBOOK", language.GetString("facebook"));
            Assert.Equal("Facebook", language.GetString("facebook", true));
            language.ToUpper = false;
        }

        [Fact]
        public async Task FileIsWrittenReadOverwrittenAndDeleted()
        {
            var files = _game.Services.GetService<FileService>();
            await files.Write("save.dat", s => s.Write(new byte[] { 1, 2, 3 }));
            // The second Write replaces the file rather than adding to it, so a read of up to 10
            // bytes returns only the 9.
            await files.Write("save.dat", s => s.WriteByte(9));
            byte[] read = null;
            await files.Read("save.dat", s => read = new BinaryReader(s).ReadBytes(10));
            Assert.Equal(new byte[] { 9 }, read);

            await files.Delete("save.dat");
            // After Delete, ReadLocal throws FileNotFoundException.
            await Assert.ThrowsAsync<FileNotFoundException>(() => files.ReadLocal("save.dat", s => { }));
        }
    }
}
