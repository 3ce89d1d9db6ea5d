/*
 * Shows a waiting screen between multiplayer matches, with a loading spinner and a "waitopponent"
 * title started in Setup. A player whose multiplayer service lacks setup privilege requests the
 * battlefield setup conditions. When they arrive, the screen moves to segment selection; on
 * failure it stops the service and returns to the lobby. While the spinner runs, Update skips the
 * state's own components but still updates the spinner, the title and the quit button, and Draw
 * dims the screen behind the title. The quit button and the Back key return to the lobby only in
 * the "waiting" state.
 */
using System.Collections.Generic;
using BattlePillars.Droid;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Screen = Jalreza.XNA.Screen;

namespace BattlePillars.XNA
{
    public class RematchWaitScreenComponent : ElementComponent
    {
        private ElementComponent _quitButton;
        private readonly BattlepillarsMultiplayerService _bpMultiplayer;
        public const string Disconnected = "disconnected";
        private ElementComponent _spinner;
        private SpinnerTitleBarComponent _spinningText;
        public bool _spinning;
        public List<MultiplayerGame> _availableGames;
        public bool NoGamesAvailable;
        public bool ErrorFindingGames;

        public RematchWaitScreenComponent(BattlepillarsGame game)
            : base(game)
        {
            ElementFile = "gamelobbymenu";
            InitialStateName = "waiting";

            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();

            // Built and set up here but disabled until StartSpinner; StopSpinner only switches it
            // to its done state and leaves it enabled.
            _spinner = new ElementComponent(_game) { ElementFile = "loadingspinner", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Top = new ScreenUnit(80) };
            _spinner.Setup();
            _spinner.Enabled = false;

            _spinningText = new SpinnerTitleBarComponent(_game) { ElementFile = "spinnertitlebar", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Top, Top = new ScreenUnit(80) };
            _spinningText.Setup();

            _availableGames = new List<MultiplayerGame>();
        }

        public override void Setup()
        {
            base.Setup();
            ApplyNewState();

            _spinningText.SetTextByKey("waitopponent");
            StartSpinner();

            // A player with setup privilege does not request conditions here.
            if (_bpMultiplayer.HasSetupPrivilege == false)
            {
                WaitForRematch();
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent component = null;
            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                // The quit button is kept out of the state's children and the child list and is
                // updated and drawn directly in Update and Draw, so it keeps working while
                // spinning suppresses base.Update; this case returns null.
                case "quitButton":
                    {
                        _quitButton = new ElementComponent(_game);
                        _quitButton.OnClickFinishedAction = Quit;

                        _quitButton.Element = element;
                        _quitButton.ChildElement = childElement;
                        _quitButton.ParentElement = this;

                        _quitButton.Setup();

                        RefreshChildElement(_quitButton);
                    }
                    break;

                default:
                    // Every other child gets a plain component, which is set up and registered
                    // below.
                    component = new ElementComponent(_game);
                    break;
            }

            if (component != null)
            {
                component.Element = element;
                component.ChildElement = childElement;
                component.ParentElement = this;

                component.Setup();
                _stateComponent.Children.Add(component);
                _childElementComponents.Add(component);

                RefreshChildElement(component);
            }

            return component;
        }

        public void Quit(ElementComponent element)
        {
            // Quit requests made outside the "waiting" state are ignored.
            if (IsState("waiting"))
            {
                _bpMultiplayer.Stop();
                _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame), true);
            }
        }

        public void WaitForRematch()
        {
            // The continuation runs on the synchronization context captured here, so the state
            // switch and the spinner stop happen on the calling thread; t.Result is read only when
            // the task neither faulted nor was canceled, because reading Result of a faulted task
            // throws.
            _bpMultiplayer.RequestBattlefieldSetupConditions().ContinueWith(t =>
            {
                if (!t.IsFaulted && !t.IsCanceled)
                {
                    BattlefieldSetupConditions result = t.Result;

                    _bpMultiplayer.DetermineUsableUpgrades(result.AllowedUpgrades);

                    // The received teams are assigned in reverse, Team1 to Player2 and Team2 to
                    // Player1, before segment selection is built from them.
                    result.Team1.Team = Team.Player2;
                    result.Team2.Team = Team.Player1;

                    _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, result), true);
                }
                else
                {
                    _bpMultiplayer.Stop();
                    _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame), true);
                }
                // Runs after either state switch.
                StopSpinner();
            }
            // some wwonkiness mumbo jumbo to get the calle varbiable on the ui thread, dont really understand but okay
            , System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        public void StartSpinner()
        {
            _spinner.Enabled = true;
            _spinning = true;
            _spinner.SetState("default");
        }

        public void StopSpinner()
        {
            _spinning = false;
            _spinner.SetState("done", true);
        }

        public override void Update()
        {
            _spinner.Update();

            // The state's components stay frozen while spinning; only the title keeps animating.
            if (!_spinning)
            {
                base.Update();
            }
            else
            {
                _spinningText.Update();
            }

            // Back acts like the quit button; Quit ignores its argument.
            if (_inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
            {
                Quit(null);
            }

            if (_quitButton != null)
            {
                _quitButton.Update();
            }
        }

        public override void Draw()
        {
            base.Draw();

            if (_spinning)
            {
                // A full-screen rectangle drawn with the debug texture in BackgroundBlack covers
                // the state's components; the title, the quit button and the spinner are drawn
                // after it, so they stay on top.
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Screen.Bounds, Constants.BackgroundBlack);
                _spinningText.Draw();
            }

            if (_quitButton != null)
            {
                _quitButton.Draw();
            }

            _spinner.Draw();
        }
    }
}
