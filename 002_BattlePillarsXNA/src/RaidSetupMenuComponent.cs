/*
 * Builds the pre-raid menu from a loaded element layout, where each child's type decides which
 * component it becomes: back, start and upgrade buttons, a tree, a stats window and two popups.
 * The popups are set up but kept out of the ordinary children. The menu updates and draws them
 * itself, and while either is enabled the rest of the menu gets no updates. Upgrading buys the
 * next raid level asynchronously while a spinner blocks input, and the outcome is applied on the
 * synchronization context captured at the time of the call. RaidConditions is a cached copy read
 * from SaveGameManager and is reread after an upgrade or when UpdateRaidConditions is called.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using System.Threading.Tasks;
using Screen = Jalreza.XNA.Screen;

namespace BattlePillars.XNA
{
    public class RaidSetupMenuComponent : ElementComponent
    {
        readonly SaveGameManager _saveGameManager;
        ElementComponent _spinner;
        /// <summary>
        /// While true, Update skips the menu itself so no button can be pressed during a purchase.
        /// </summary>
        public bool _spinning = false;
        public RaidConditions RaidConditions;
        RaidNoBattlefliesPopupComponent _noBattleflies;
        RaidNotEnoughComponent _notEnoughPopup;
        /// <summary>
        /// Set to true at the start of every Update and cleared only when the menu itself updates,
        /// so the dim overlay stays while a popup or the spinner holds input.
        /// </summary>
        public bool drawBlack = false;
        RaidSetupTreeComponent _tree;
        RaidSetupStatsWindowComponent _stats;
        ElementComponent _backButton;
        RaidSetupGameState _raidSetupGameState;

        public RaidSetupMenuComponent(JalrezaGame game, RaidSetupGameState gameState)
            : base(game)
        {
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            RaidConditions = _saveGameManager.GetRaidConditions();

            // The spinner is set up now but stays disabled until StartSpinner.
            _spinner = new ElementComponent(_game)
                           {
                               ElementFile = "loadingspinner",
                               HorizontalAlignment = HorizontalAlignment.Centered,
                               VerticalAlignment = VerticalAlignment.Middle,
                               Top = new ScreenUnit(80)
                           };

            _spinner.Setup();
            _spinner.Enabled = false;

            _raidSetupGameState = gameState;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent element = null;

            //Get linked element either from cache or disk
            var linkedElement = _binaryLoader.LoadElement(childElement.File);

            //Get type and instantiate proper derived composite component class
            switch (childElement.Type)
            {
                // The popup cases leave element null, so they are never added to the state
                // children. They are kept in fields and driven directly by Update, Draw and
                // HardwareBack.
                case "raidNotEnoughPopup":
                    _notEnoughPopup = new RaidNotEnoughComponent(_game as BattlepillarsGame, this);
                    _notEnoughPopup.Element = linkedElement;
                    _notEnoughPopup.ChildElement = childElement;
                    _notEnoughPopup.ParentElement = this;
                    _notEnoughPopup.DoNotEnableOnSetup = true;
                    _notEnoughPopup.Setup();
                    break;
                case "backButton":
                    _backButton = new ElementComponent(_game)
                                      {
                                          OnClickFinishedAction = Back
                                      };
                    // Kept in a field so HardwareBack can press it.
                    element = _backButton; 
                    break;
                case "confirm":
                    element = new ElementComponent(_game)
                    {
                        OnClickFinishedAction = StartRaid
                    };
                    break;
                case "upgrade":
                    element = new RaidUpgradeButton(_game)
                                  {
                                      OnClickFinishedAction = Upgrade
                                  };
                    break;
                case "noBattleflies":
                    _noBattleflies =  new RaidNoBattlefliesPopupComponent(_game, this);
                    _noBattleflies.Element = linkedElement;
                    _noBattleflies.ChildElement = childElement;
                    _noBattleflies.ParentElement = this;
                    _noBattleflies.DoNotEnableOnSetup = true;
                    _noBattleflies.Setup();
                    break;
                case "tree":
                    element = _tree = new RaidSetupTreeComponent(_game as BattlepillarsGame, this);
                    break;
                case "stats":
                    element = _stats = new RaidSetupStatsWindowComponent(_game as BattlepillarsGame, this);
                    break;
                default:
                    element = new ElementComponent(_game);
                    break;
            }

            // Common wiring for ordinary children: layout, parent link, setup, registration with
            // the state and child lists, then a refresh.
            if (element != null)
            {
                //Set element properties based on the linked element
                element.Element = linkedElement;
                element.ChildElement = childElement;
                //Set parent element to potentially find component later
                element.ParentElement = this;
                element.Setup();
                _stateComponent.Children.Add(element);
                _childElementComponents.Add(element);

                RefreshChildElement(element);
            }

            return element;
        }

        public override void Setup()
        {
            base.Setup();
            // Runs after base.Setup, once the child elements exist.
            _raidSetupGameState.SetNextMaxHatchTime();
        }

        public override void Update()
        {
            _spinner.Update();
            drawBlack = true;

            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                HardwareBack();
            }

            // The no-battleflies popup takes precedence over the not-enough popup, and each one
            // returns early so nothing underneath reacts.
            if (_noBattleflies != null && _noBattleflies.Enabled)
            {
                _noBattleflies.Update();
                return;
            }

            //If "not enough" menu is up update it not tree and button
            if (_notEnoughPopup != null && _notEnoughPopup.Enabled)
            {
                _notEnoughPopup.Update();
                return;
            }

            if (!_spinning)
            {
                drawBlack = false;
                base.Update();
            }
        }

        public void HardwareBack()
        {
            // Closes the topmost popup if one is open; otherwise it behaves like pressing the
            // on-screen back button.
            if (_noBattleflies != null && _noBattleflies.Enabled)
            {
                _noBattleflies.Close();
                return;
            }

            if (_notEnoughPopup != null && _notEnoughPopup.Enabled)
            {
                _notEnoughPopup.Close();
            }
            else
            {
                _backButton.OnClick();
            }
        }

        public override void Draw()
        {
            // Draw order is menu, dim overlay, popups, then the spinner on top of everything.
            base.Draw();

            if (drawBlack)
            {
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Screen.Bounds, Constants.BackgroundBlack);
            }

            if (_noBattleflies != null && _noBattleflies.Enabled)
            {
                _noBattleflies.Draw();
            }

            //If "not enough" menu is up, draw it above tree and button
            if (_notEnoughPopup != null && _notEnoughPopup.Enabled)
            {
                _notEnoughPopup.Draw();
            }

            _spinner.Draw();
        }

        public void StartSpinner()
        {
            _spinning = true;
            _spinner.Enabled = true;
            _spinner.SetState("default", false);
        }

        public void StopSpinner()
        {
            _spinning = false;
            // Input is re-enabled at once, while the spinner stays enabled to play its "done"
            // state.
            _spinner.SetState("done", true);
        }

        public void Upgrade(ElementComponent sender)
        {
            //Show spinner
            StartSpinner();

            //Create to return to proper thread
            var context = TaskScheduler.FromCurrentSynchronizationContext();
            var success = false;

            // The first continuation stops the spinner and sets success only when the purchase
            // completed normally and did not report NotEnoughCurrency; a shortfall opens the
            // not-enough popup instead. The second continuation applies the upgrade only when
            // success is set, so a faulted or canceled purchase does nothing beyond stopping the
            // spinner.
            _saveGameManager.PurchaseRaidUpgrade().ContinueWith(t =>
                {
                    //Hide Spinner
                    StopSpinner();
                    if (!t.IsCanceled && !t.IsFaulted)
                    {
                        if (t.Result == PurchaseResult.NotEnoughCurrency)
                        {
                            _notEnoughPopup.Show(context);
                            return;
                        }

                        success = true;
                    }
                }).ContinueWith(t2 =>
                    {
                        if (success)
                        {
                            UpgradeSuccess();
                        }
                    }, context);
        }

        public void UpgradeSuccess()
        {
            // Conditions for the next level are built only to read its MaxBattleflies, so an
            // upgrade refills the battleflies to the new maximum.
            var nextLevel = new RaidConditions(RaidConditions.UpgradeLevel + 1, 0, Constants.DateTimeMin);
            _saveGameManager.SurvivingBattleflies = nextLevel.MaxBattleflies;

            RaidConditions = _saveGameManager.GetRaidConditions();

            // Re-enters the default state so the children show the refreshed conditions.
            SetState("default", true);

            _raidSetupGameState.SetNextMaxHatchTime();
        }

        public void NotEnoughBattleflies()
        {
            _noBattleflies.Show();
        }

        //Start raid
        public void StartRaid(ElementComponent sender)
        {
            var conditions = _saveGameManager.GetRaidConditions();
            // At least one whole battlefly is needed, matching the floor RaidGameState takes when
            // it spawns them.
            if (conditions.CurrentBattleflies >= 1)
            {
                _game.SwitchGameState(new RaidGameState(_game as BattlepillarsGame, conditions), true);
            }
            else
            {
                NotEnoughBattleflies();
            }

        }

        //Go Back
        public void Back(ElementComponent sender)
        {
            _game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
        }

        /// <summary>
        /// Update Raid Conditions as they may change, i.e. battlefly count
        /// </summary>
        public void UpdateRaidConditions()
        {
            RaidConditions = _saveGameManager.GetRaidConditions();
        }
    }
}
