/*
 * Menu pieces for the multiplayer setup screen. SetupGameMenuComponent builds the options panel
 * and the back and start buttons from its element file, and once start is pressed it covers itself
 * with a waiting overlay and spinner. SetupGameMenuOptions builds the segment and battlefield
 * bars, the environment row and four on/off sliders, and keeps a description text in line with the
 * segment choice. MultiplayerSetupGameState reads these controls through Options when the start
 * button runs.
 */
using System;
using System.Collections.Generic;
using System.Text;


using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class SetupSliderComponent : ElementComponent
    {
        /// <summary>
        /// On when the state is "on" or "slideon"; false before the state component exists.
        /// </summary>
        public bool Value { get { return _stateComponent != null && (CurrentState.Name == "on" || CurrentState.Name == "slideon"); } }

        public SetupSliderComponent(BattlepillarsGame game)
            : base(game)
        {
            ElementFile = "setupslider";
        }
    }

    public class SetupGameMenuOptions : ElementComponent
    {
        private TextObjectComponent _descriptionBox;
        private string _descriptionText;
        private LanguageService _languageService;

        /// <summary>
        /// Starts at 1 to match the "personaldesc" text set in Setup. Because Segments defaults to
        /// 2, the first Update after setup switches the text to "maximumdesc".
        /// </summary>
        private int _segmentValue = 1;

        public SetupBarComponent Segments;
        public SetupBarComponent Battlefield;
        public SetupEnvironmentRowComponent Environment;

        public SetupSliderComponent Minimap;
        public SetupSliderComponent Allies;
        public SetupSliderComponent Rain;
        public SetupSliderComponent Lightning;

        public SetupGameMenuOptions(BattlepillarsGame game) : base(game)
        {
            _languageService = _game.Services.GetService<LanguageService>();
            ElementFile = "setupgamemenuoptions";
        }

        public override void Setup()
        {
            base.Setup();
            // The description string is read after base.Setup, and CreateTextObject shows whatever
            // _descriptionText holds when the box is built.
            _descriptionText = _languageService.GetString("personaldesc"); 
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);

            // Update writes to this box whenever the segment choice changes, so the box must exist
            // by then.
            if (textObject.Type == "description")
            {
                _descriptionBox = textObjectComponent;
                _descriptionBox.SetText(_descriptionText);
            }
            _stateComponent.Children.Add(textObjectComponent);
            return textObjectComponent;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent = null;

            // Each child's element is loaded up front but attached only if its type is one of the
            // seven handled below.
            var element = _binaryLoader.LoadElement(childElement.File);

            var textList = new List<string>();

            switch (childElement.Type)
            {
                case "segments":
                    textList.Add(_languageService.GetString("minimum"));
                    textList.Add(_languageService.GetString("personal"));
                    textList.Add(_languageService.GetString("maximum"));

                    // The segment bar defaults to 2, which is maximum; the battlefield bar keeps
                    // the bar's own default of 1, which is medium.
                    Segments = new SetupBarComponent(_game as BattlepillarsGame, textList)
                               {
                                   DefaultValue = 2
                               };
                    childElementComponent = Segments;
                    break;

                case "battlefield":
                    textList.Add(_languageService.GetString("short"));
                    textList.Add(_languageService.GetString("medium"));
                    textList.Add(_languageService.GetString("long"));

                    Battlefield = new SetupBarComponent(_game as BattlepillarsGame, textList);
                    childElementComponent = Battlefield;
                    break;

                case "environment":
                    Environment = new SetupEnvironmentRowComponent(_game as BattlepillarsGame);
                    childElementComponent = Environment;
                    break;

                case "minimap":
                    // Minimap and allies start on, while rain and lightning start in the slider's
                    // default state.
                    Minimap = new SetupSliderComponent(_game as BattlepillarsGame)
                              {
                                  InitialStateName = "on"
                              };
                    childElementComponent = Minimap;
                    break;

                case "allies":
                    Allies = new SetupSliderComponent(_game as BattlepillarsGame)
                             {
                                 InitialStateName = "on"
                             };
                    childElementComponent = Allies;
                    break;

                case "rain":
                    Rain = new SetupSliderComponent(_game as BattlepillarsGame);
                    childElementComponent = Rain;
                    break;

                case "lightning":
                    Lightning = new SetupSliderComponent(_game as BattlepillarsGame);
                    childElementComponent = Lightning;
                    break;
            }

            // Unknown child types return null and are not added.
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

        public override void Update()
        {
            // The text is refreshed only when the choice changes, not on every update.
            if (Segments != null && _segmentValue != Segments.Value)
            {
                _segmentValue = Segments.Value;
                switch (_segmentValue)
                {
                    case 0:
                        _descriptionBox.SetText(_languageService.GetString("minimumdesc"));
                        break;
                    case 1:
                        _descriptionBox.SetText(_languageService.GetString("personaldesc"));
                        break;
                    case 2:
                        _descriptionBox.SetText(_languageService.GetString("maximumdesc"));
                        break;
                }
            }
            base.Update();
        }
    }

    public class SetupGameMenuComponent : ElementComponent

    {
        private readonly BattlepillarsMultiplayerService _bpMultiplayer;

        private ElementComponent _spinner;

        /// <summary>
        /// While true, Update skips the base update of the menu's children, and Draw covers them
        /// with a dark overlay.
        /// </summary>
        public bool _spinning;
        private SpinnerTitleBarComponent _spinningText;

        /// <summary>
        /// Receives the back and start actions; set once in the constructor.
        /// </summary>
        public MultiplayerSetupGameState MultiplayerSetupGameState;

        private ElementComponent _backButton;

        public SetupGameMenuOptions Options;

        public int _skipUpdates = 0;

        public bool InviteForHost = false;

        public SetupGameMenuComponent(BattlepillarsGame game, MultiplayerSetupGameState multiplayerSetupGameState):base(game)
        {
            MultiplayerSetupGameState = multiplayerSetupGameState;
            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();

            // The spinner and the waiting text are built outside the element file and set up here;
            // the spinner stays disabled until StartSpinner.
            _spinner = new ElementComponent(_game)
            {
                ElementFile = "loadingspinner",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Top = new ScreenUnit(80)
            };

            _spinner.Setup();
            _spinner.Enabled = false;

            _spinningText = new SpinnerTitleBarComponent(_game)
            {
                ElementFile = "spinnertitlebar",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Top = new ScreenUnit(80)
            };

            _spinningText.Setup();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent = null;

            // Unlike the options panel, unknown child types here become plain element components.
            var element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                // The back button is not added to the child lists, so childElementComponent stays
                // null. Update and Draw handle it separately, which keeps it usable while the
                // overlay is up.
                case "backButton":
                    _backButton = new ElementComponent(_game as BattlepillarsGame);
                    _backButton.OnClickFinishedAction = MultiplayerSetupGameState.Back;
                    _backButton.Element = element;
                    _backButton.ChildElement = childElement;
                    _backButton.ParentElement = this;
                    _backButton.Setup();

                    RefreshChildElement(_backButton);
                    break;

                case "startButton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickFinishedAction = StartButtonClicked;
                    break;

                case "options":
                    childElementComponent = new SetupGameMenuOptions(_game as BattlepillarsGame);
                    Options = childElementComponent as SetupGameMenuOptions;

                    // Shrinks the options panel on short screens. If Screen.Height is 480 and 640
                    // units equal 640, the scale is 480/640 − 0.05 = 0.70.
                    if (Jalreza.Core.Screen.Height < new ScreenUnit(640))
                    {
                        Options.ScaleX = Options.ScaleY = Jalreza.Core.Screen.Height / (float)new ScreenUnit(640) - .05f;
                    }
                    break;

                default:
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    break;
            }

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

        public override void Update()
        {
            // The spinner and the back button update every frame, so the spinner animates and
            // going back works even while waiting.
            _spinner.Update();

            if (_skipUpdates < 5)
            {
                _skipUpdates++;
            }

            if (_backButton != null)
            {
                _backButton.Update();
            }

            // Backspace acts like the back button.
            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                MultiplayerSetupGameState.Back(null);
            }

            // While spinning, the children (options included) are not updated, so the choices are
            // frozen and only the waiting text updates.
            if (!_spinning)
            {
                base.Update();               
            }
            else
            {
                _spinningText.Update();
            }

            // Cleared before starting, so an invited host starts only once, on the next update.
            if (InviteForHost)
            {
                InviteForHost = false;
                StartButtonClicked(null);
            }
        }

        public override void Draw()
        {
            base.Draw();

            // The overlay is drawn after the children and before the back button and spinner, so
            // those two are drawn over it.
            if (_spinning)
            {
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack);
                _spinningText.Draw();
            }

            if (_backButton != null)
            {
                _backButton.Draw();    
            }

            _spinner.Draw();
        }

        /// <summary>
        /// Resets the spinner to its "default" state on each start; StopSpinner sets "done" and
        /// clears _spinning but leaves the spinner enabled.
        /// </summary>
        public void StartSpinner()
        {
            _spinning = true;
            _spinner.Enabled = true;
            _spinner.SetState("default");
        }

        public void StopSpinner()
        {
            _spinning = false;
            _spinner.SetState("done");
        }


        /// <summary>
        /// Start sequence: show the spinner and the "waitopponent" text, build and send the
        /// battlefield setup, pass the chosen upgrade rule to the service, then move to segment
        /// selection. SetupBattlefield throws if no upgrade rule was set, so the null check passes
        /// whenever it is reached. GoToSegmentSelect throws unless agreed segments exist.
        /// </summary>
        public void StartButtonClicked(ElementComponent element)
        {
            StartSpinner();
            _spinningText.SetTextByKey("waitopponent");

            MultiplayerSetupGameState.SetupBattlefield();

            if (MultiplayerSetupGameState.DeterminedUpgrades != null)
                _bpMultiplayer.DetermineUsableUpgrades(MultiplayerSetupGameState.DeterminedUpgrades.Value);

            MultiplayerSetupGameState.GoToSegmentSelect();
        }
    }
}
