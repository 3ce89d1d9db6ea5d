/*
 * Runs a popup over the stage menu that states the gold a level needs and offers a paid bypass, a
 * store link or the nightmare variant. Each Show overload pauses the menu, enables the popup and
 * plays "appear". When that animation finishes, Update picks the revealed state, keeps the menu
 * paused while the popup is visible, and disables the popup once it settles back in "default".
 * PurchaseBypass awaits the save manager's purchase task and moves the popup into a result state;
 * a success also refreshes the stage menu when the popup closes.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Threading.Tasks;

namespace BattlePillars.XNA
{
    public class GoldRequirementPopupComponent : ElementComponent
    {
        StageMenuComponent _stageMenu;
        readonly SaveGameManager _saveGameManager;
        public short _level;
        bool _nightmare;
        /// <summary>
        /// Only a successful bypass purchase sets this flag, and each Show overload clears it; it
        /// makes the next disable also refresh the stage menu.
        /// </summary>
        bool _refreshOnDisable;
        bool _showNightmareLocked;
        /// <summary>
        /// Starts true. Each Show overload clears it so the popup is not disabled while it still
        /// reports "default", and Update arms it again on the next frame that is not in
        /// "disappear".
        /// </summary>
        bool _disableOnDefault = true;

        public GoldRequirementPopupComponent(BattlepillarsGame game)
            : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
        }

        public override void Setup()
        {
            _stageMenu = ParentElement as StageMenuComponent;
            if (_stageMenu == null)
            {
                throw new Exception("Parent Element must be a StageMenuComponent");
            }

            base.Setup();

        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {

            ElementComponent childElementComponent;
            Element childElementFile = _binaryLoader.LoadElement(childElement.File);

            // The type string decides the class and the handler. "unlock" gets the cost button and
            // buys the bypass. "store" opens the store only after its click finishes.
            // "confirmbutton" and "closebutton" both close the popup, and "buybutton" opens the
            // upgrade menu.
            switch (childElement.Type)
            {
                case "unlock":
                    childElementComponent = new GoldRequirementUnlockButton(_game as BattlepillarsGame);
                    childElementComponent.OnClickAction = PurchaseBypass;
                    break;
                case "store":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickFinishedAction = GoToStore;
                    break;
                case "confirmbutton":
                case "closebutton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickAction = Close;
                    break;
                case "buybutton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickAction = BuyButton;
                    break;
                default:
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    break;
            }

            childElementComponent.Element = childElementFile;
            childElementComponent.ChildElement = childElement;
            childElementComponent.ParentElement = this;
            // Setup runs only after Element, ChildElement and ParentElement are assigned, and the
            // child joins the state's children and the child list after setup.
            childElementComponent.Setup();
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);
            return childElementComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            // Only the "tip" text outside nightmare mode is filled in, and it uses _level as it
            // stands when the text object is built. For a Jungle level, the name comes from the
            // "junglestageselect" string, and the "<X>" and "<Y>" markers in "goldrequirementtext"
            // become the gold requirement and that name.
            if(textObject.Type == "tip" && !_nightmare)
            {
                var languageService = _game.Services.GetService<LanguageService>();
                string goldRequirement = Constants.GetGoldRequirement(_level).ToString();
                string environment = languageService.GetString(Constants.GetLevelEnviroment(_level).ToString().ToLower() + "stageselect");

                textObjectComponent.SetText(languageService.GetString("goldrequirementtext").Replace("<X>", goldRequirement).Replace("<Y>", environment));
                //Add the type of environment to text
            }
            _stateComponent.Children.Add(textObjectComponent);
            return textObjectComponent;
        }

        public void Show()
        {
            _stageMenu.Paused = true;
            this.Enabled = true;
            SetState("appear");
            _disableOnDefault = false;
            _refreshOnDisable = false;
        }

        public void ShowPurchase()
        {
            // Resetting the nightmare button and setting _showNightmareLocked makes the finished
            // appear animation lead to "availablenightmarelocked" instead of "available".
            _stageMenu.NightmareButton.SetState("default");
            _stageMenu.Paused = true;
            this.Enabled = true;
            SetState("appear");
            _disableOnDefault = false;
            _refreshOnDisable = false;
            _showNightmareLocked = true;
        }

        public void Show(short level, bool nightmare = false)
        {
            _level = level;
            _stageMenu.Paused = true;
            this.Enabled = true;
            SetState("appear");
            // Close clears _nightmare, so each nightmare showing must pass true again; _level is
            // the level that PurchaseBypass charges for.
            _nightmare = nightmare;
            _disableOnDefault = false;
            _refreshOnDisable = false;
        }

        public void Close(ElementComponent sender = null)
        {
            _stageMenu.Paused = false;
            SetState("disappear");
            _nightmare = false;
        }

        public void GoToStore(ElementComponent sender = null)
        {
            // GoToStore and BuyButton both open the upgrade menu with GoToStore set; they differ
            // only in the third constructor argument.
            _game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null, false) { GoToStore = true });
        }

        public override void Update()
        {
            base.Update();
            // Each frame takes one of three paths. Settled in "default" with the flag armed, it
            // disables the popup and refreshes the menu after a successful purchase. Any state
            // other than "disappear" keeps the menu paused and arms the flag. "disappear" releases
            // the pause.
            if (_disableOnDefault && IsState("default"))
            {
                this.Enabled = false;
                if (_refreshOnDisable)
                {
                    _stageMenu.Refresh();
                }
            }
            else if (!IsState("disappear"))
            {
                _stageMenu.Paused = true;
                _disableOnDefault = true;
            }
            else
            {
                _stageMenu.Paused = false;
            }

            // _nightmare takes priority over _showNightmareLocked. The locked path clears its flag
            // at once, so it runs once per ShowPurchase, and it adds the BuyNightmare tip only if
            // the list does not already hold it.
            if (_stateComponent.Finished && IsState("appear"))
            {
                if (!_nightmare)
                {
                    if (_showNightmareLocked)
                    {
                        _showNightmareLocked = false;
                        SetState("availablenightmarelocked");

                        if (!_saveGameManager.TipsShown.Contains(Tips.BuyNightmare))
                        {
                            _saveGameManager.TipsShown.Add(Tips.BuyNightmare);
                        }
                    }
                    else
                    {
                        SetState("available");
                    }
                }
                else
                {
                    SetState("availablenightmare");
                }
            }

            // The L key starts the same bypass purchase as the unlock button, but only while the
            // popup is in "available".
            if (IsState("available") && _inputManager.IsKeyJustPressed(Keys.L))
            {
                PurchaseBypass(null);
            }
        }

        public void PurchaseBypass(ElementComponent sender)
        {
            SetState("spinning");
            // The continuation runs on the synchronization context that is current at the call, so
            // the state changes happen there. A canceled or faulted task, and any result other
            // than Success or NotEnoughCurrency, all end in "failure".
            _saveGameManager.PurchaseGoldBypass(_level).ContinueWith((t) =>
            {
                if (t.IsCanceled || t.IsFaulted)
                {
                    SetState("failure");
                    return;
                }
                else if(t.Result == PurchaseResult.Success)
                {
                    SetState("success");
                    _refreshOnDisable = true;
                    return;
                }
                else if(t.Result == PurchaseResult.NotEnoughCurrency)
                {
                    SetState("notenough");
                    return;
                }

                //PurchaseResult.Error or Cancelled
                SetState("failure");
                return;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public void BuyButton(ElementComponent sender)
        {
            _game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null, true) { GoToStore = true });
        }
    }
}
