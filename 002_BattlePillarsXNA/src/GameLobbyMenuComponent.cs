/*
 * Two-player lobby screen that starts matchmaking or opens the invite inbox, shows a spinner while
 * waiting, and falls back to the mode-select screen when the network is lost. Match and
 * AcceptInvite both lead to RequestOpponentInfo, which asks the Battlepillars multiplayer service
 * to start the match once opponent info arrives. Any failure goes to Fail, which either hands off
 * to NetworkError when offline or stops the session and returns to "default". The _spinning flag
 * is shared by Update, Draw and Back: while it is set, the menu's own update is skipped, a dark
 * overlay and status text are drawn, and Back cancels the wait. Task continuations run on the
 * captured synchronization context, so the spinner and state changes happen on the thread that
 * started them.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace BattlePillars.XNA
{
	public class GameLobbyMenuComponent : ElementComponent
    {
        /// <summary>
        /// Name of the state that Back leaves by returning to "default".
        /// </summary>
        public const string Disconnected = "disconnected";

        private ElementComponent _backButton;

        private readonly MultiplayerService _multiplayerService;
        private readonly BattlepillarsMultiplayerService _bpMultiplayer;
        
        /// <summary>
        /// Built once in the constructor and kept disabled until StartSpinner first runs.
        /// </summary>
        private ElementComponent _spinner;
        /// <summary>
        /// While true, Update skips the menu's own update, Draw adds the overlay, and Back may
        /// cancel the search.
        /// </summary>
        public bool _spinning = false;
        private SpinnerTitleBarComponent _spinningText;

        public List<MultiplayerGame> _availableGames;
        /// <summary>
        /// When false, "nogames" text objects are not created at all.
        /// </summary>
        public bool NoGamesAvailable;
        private List<ElementComponent> _gameButtons;

        private InternetService _internetService;
        private SaveGameManager _saveGameManager;

        public GameLobbyMenuComponent(BattlepillarsGame game) : base(game)
        {
            ElementFile = "gamelobbymenu";
            _multiplayerService = Game.Services.GetService<MultiplayerService>();
            _internetService = Game.Services.GetService<InternetService>();
            _saveGameManager = Game.Services.GetService<SaveGameManager>();
            _bpMultiplayer = Game.Services.GetService<BattlepillarsMultiplayerService>();
            _bpMultiplayer.Clear();

            _gameButtons = new List<ElementComponent>();

            _spinner = new ElementComponent(_game)
            {
                ElementFile = "loadingspinner",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Top = new ScreenUnit(80),
            };
            _spinner.Setup();
            _spinner.Enabled = false;

            // Status text shown at the top only while the spinner runs; its text is chosen by key
            // before each wait.
            _spinningText = new SpinnerTitleBarComponent(_game)
            {
                ElementFile = "spinnertitlebar",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Top = new ScreenUnit(80),
            };
            _spinningText.Setup();

            _availableGames = new List<MultiplayerGame>();
        }
        
        public override void Setup()
        {
            base.Setup();
            ApplyExtraSmallRatio();

            ApplyNewState();
        }

        
        protected override void ApplyNewState()
        {
            _gameButtons.Clear();
            base.ApplyNewState();

            // Up to four buttons are centred in a block that starts 160 screen units down minus
            // four gaps; with n buttons the top is 96 + 48 × (4 − n) + 16 × n units, so two
            // buttons start at 224.
            int buttonHeight = (int)new ScreenUnit(96);

            int space = (int)new ScreenUnit(16);

            int firstButtonTop = (int)((float)new ScreenUnit(160) - space * 4);
            firstButtonTop += (int)((float)new ScreenUnit(96) * (4 - _gameButtons.Count) / 2f) + space * _gameButtons.Count;

            for (int i=0; i< _gameButtons.Count; i++)
            {
                ElementComponent button = _gameButtons[i];
                button.Top = firstButtonTop + buttonHeight * i;
            }
        }
        
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            
            ElementComponent childElementComponent = null;            
            // The element file is loaded for every child type, even one that ends up not being
            // created.
            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                case "inviteButton":
                    // Without invite inbox support the child stays null, so the method adds
                    // nothing and returns null.
                    if (!_multiplayerService.InviteInboxSupported)
                    {
                        break;
                    }
                    childElementComponent = new ElementComponent(_game);
                    childElementComponent.OnClickFinishedAction = InviteInbox;
                    
                    break;
                case "playButton":
                    childElementComponent = new ElementComponent(_game);
                    childElementComponent.OnClickFinishedAction = Match;                    
                    break;
                case "backButton":
                    // The back button is set up here but kept out of the state's children and the
                    // returned value; Update and Draw handle it directly, so it still works while
                    // the spinner hides the rest of the menu and is drawn above the overlay.
                    _backButton = new ElementComponent(_game);
                    _backButton.OnClickFinishedAction = Back;

                    _backButton.Element = element;
                    _backButton.ChildElement = childElement;
                    _backButton.ParentElement = this;
                    _backButton.Setup();
                    RefreshChildElement(_backButton);
                    break;
                default:
                    childElementComponent = new ElementComponent(_game);
                    break;

            }

            // Only non-null children get their element, parent, setup and registration in the
            // state.
            if (childElementComponent != null)
            {
                childElementComponent.Element = element;
                childElementComponent.ChildElement = childElement;
                
                childElementComponent.ParentElement = this;
                childElementComponent.Setup();

                _stateComponent.Children.Add(childElementComponent);
                _childElementComponents.Add(childElementComponent);
                RefreshChildElement(childElementComponent);
            }

            return childElementComponent;
        }

        public override void RefreshChildElement(ElementComponent element)
        {
            base.RefreshChildElement(element);
            
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            
            //hide "no games" if there are games
            if (textObject.Type == "nogames" && !NoGamesAvailable) return null;
            return base.CreateTextObject(textObject);
        }
                
        public void InviteInbox(ElementComponent element)
        {
            if (_internetService.IsOnline())
            {
                _spinningText.SetTextByKey("waitopponent");
                StartSpinner();
                // The spinner stops when the inbox task ends, whatever its outcome.
                _multiplayerService.InvitesInbox().ContinueWith(t =>
                {
                    StopSpinner();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                NetworkError();
            }
        }        

        public void Match(ElementComponent element)
        {
            if (_internetService.IsOnline())
            {
                _spinningText.SetTextByKey("waitopponent");
                StartSpinner();

                // A cancelled or faulted match goes to Fail; a successful one moves on to asking
                // for opponent info, with the spinner still running.
                _multiplayerService.Match().ContinueWith(t =>
                {
                    if (t.IsCanceled || t.IsFaulted)
                    {
                        Fail();
                        return;
                    }
                    RequestOpponentInfo();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                NetworkError();
            }            
        }
        

        public void AcceptInvite()
        {
            // Same as a successful Match but skips matchmaking and goes straight to opponent info.
            if (_internetService.IsOnline())
            {
                _spinningText.SetTextByKey("waitopponent");
                StartSpinner();

                RequestOpponentInfo();
            }
            else
            {
                NetworkError();
            }
        }      

        public void RequestOpponentInfo()
        {
            // The host gets setup privilege, and it is set before the request so the service knows
            // its role.
            _bpMultiplayer.HasSetupPrivilege = _multiplayerService.IsHost;

            _bpMultiplayer.RequestOpponentInfo().ContinueWith(t =>
            {
                if (t.IsCanceled || t.IsFaulted)
                {
                    Fail();
                    return;
                }                
                // On success the spinner is left running; nothing here stops it before the match
                // starts.
                _bpMultiplayer.RequestMatchStart();                
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public void Fail()
        {
            // Being offline takes priority, so a disconnect during the lobby leaves for mode
            // select instead of resetting the lobby.
            if (!_internetService.IsOnline())//Disconnected during lobby
            {
                NetworkError();
                return;
            }
            _bpMultiplayer.Stop();
            StopSpinner();
            SetState("default");

        }
        public void NetworkError()
        {
            // The flag is set on the save manager before switching, so the next screen can see
            // that a network error happened.
            _saveGameManager.NetworkError = true;
            _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame), true);
        }
        

        public void Back(ElementComponent element)
        {
            // Checked in order: "waiting" only stops the session, "disconnected" returns to
            // "default", a spinner without find-games support stops both session and spinner, and
            // anything else leaves for mode select.
            if (IsState("waiting"))
            {
                _bpMultiplayer.Stop();
            }
            else if (IsState(Disconnected))
            {
                SetState("default");
            }
            else if (!_multiplayerService.FindGamesSupported && _spinning)
            {
                _bpMultiplayer.Stop();

                StopSpinner();
            }
            else
            {
                _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame), true);
            }

        }

        public void StartSpinner()
        {
            _spinner.Enabled = true;
            _spinning = true;
            // Re-enables the spinner and puts it back into its "default" state for a new wait.
            _spinner.SetState("default");
        }
        
        public void StopSpinner()
        {
            // The flag clears at once so input returns, while the spinner itself plays its "done"
            // state.
            _spinning = false;
            _spinner.SetState("done", true);            
        }

        public override void Update()
        {
            // The spinner updates every frame so its "done" state can finish after the wait ends.
            _spinner.Update();            

            if (!_spinning)
            {
                base.Update();
            }
            else
            {
                _spinningText.Update();
            }
            

            // The Back key acts like the back button, even while the spinner is running.
            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                Back(null);
            }

            if (_backButton != null)
            {
                _backButton.Update();
            }
            
        }

        public override void Draw()
        {

            base.Draw();

            if (_spinning)
            {
                // A full-screen tint covers the menu while waiting; the back button and spinner
                // are drawn after it, so they stay visible.
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack);

                _spinningText.Draw();
            }

            if (_backButton != null)
            {
                _backButton.Draw();
            }

            _spinner.Draw();
        }
    }
}
