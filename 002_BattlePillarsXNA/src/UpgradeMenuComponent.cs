/*
 * Drives the upgrade shop screen, with tabs for segments, base upgrades, expendables, skins and a
 * store of apple and star fruit packs. It builds its tab buttons, pop-ups and carousels from
 * element data, shows one carousel at a time, and fills the name and description boxes from the
 * selected item. Two toggle flags split input between three modes: a spinner mode while an
 * asynchronous purchase or store lookup runs, a pop-up mode while a dialog is open, and normal tab
 * interaction. Purchases go through the save game manager or purchase service as tasks whose
 * continuations run on the game's synchronization context. Each toggle is called once to enter a
 * mode and once more to leave it.
 */
using Jalreza.Core;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Screen = Jalreza.Core.Screen;
using Purchase = Jalreza.XNA.Purchase;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Screen component for the upgrade menu. Child elements, text objects and sprites are created
    /// through the overridden factory methods, and Setup then builds the carousels and stand-alone
    /// pop-ups. Update and Draw route work to whichever carousel matches Tab.
    /// </summary>
    public class UpgradeMenuComponent : ElementComponent
    {
        #region Fields
        private PurchaseService _purchaseService;
        private LanguageService _languageService;
        private SegmentStatManager _statManager;
        /// <summary>
        /// Owner game state; its Back method is the back button's click action.
        /// </summary>
        public UpgradeMenuGameState _upgradeMenuGameState;
        /// <summary>
        /// Current tab. Update, Draw, SetSelectedItem and the purchase and info handlers all switch
        /// on this value, and each Tab* handler changes it only when it differs from the clicked
        /// tab.
        /// </summary>
        public UpgradeMenuTabType Tab;
        private TextObjectComponent _titleBox;
        private string _titleText;
        private TextObjectComponent _nameBox;
        private string _nameText;
        private TextObjectComponent _descriptionBox;
        private string _descriptionText;
        /// <summary>
        /// Tab buttons in creation order. ApplyNewState spaces them horizontally in this order, and
        /// ClearTabs resets each one's visual state.
        /// </summary>
        private List<UpgradeMenuTabComponent> _tabButtons;
        private UpgradeMenuTabComponent _segmentTab;
        private UpgradeSegmentCarousel _segmentCarousel;
        private UpgradeMenuTabComponent _appleTab;
        /// <summary>
        /// Public so other components can reach the store carousel. It is only updated and drawn
        /// while the store price list is loaded and the spinner is hidden.
        /// </summary>
        public UpgradeAppleCarousel AppleCarousel;
        /// <summary>
        /// Created in Setup rather than as a child element, so Update and Draw call it directly
        /// every frame.
        /// </summary>
        private UpgradeBuyApplesPopUp _buyApplesPopUp;
        private UpgradeMenuTabComponent _expendableTab;
        private UpgradeExpendableCarousel _expendableCarousel;
        private UpgradeMenuTabComponent _baseTab;
        private UpgradeBaseCarousel _baseCarousel;
        private UpgradeMenuTabComponent _skinTab;
        private UpgradeSkinCarousel _skinCarousel;
        /// <summary>
        /// Built from the "popUpMenu" child element. It is the only pop-up still updated while
        /// SpinnerPaused is set, so a not-enough-currency message raised from a purchase
        /// continuation can be answered.
        /// </summary>
        private PopUpComponent _notEnoughCurrency;
        private SegmentDetailsPopUpComponent _details;
        private PurchaseConfirmPopUpComponent _purchaseConfirm;
        private SaveGameManager _saveGameManager;
        /// <summary>
        /// Busy indicator built from the "spinner" child element. It is kept out of the state's
        /// child list and updated and drawn by hand, so it can appear above every other layer.
        /// </summary>
        private ElementComponent _spinner;
        /// <summary>
        /// Store price list keyed by purchase ID. ClearTabs sets it to null on every tab switch,
        /// and OnGetPurchase fills it again, so the apple carousel stays hidden until a fresh
        /// lookup succeeds.
        /// </summary>
        private Dictionary<string, Purchase> _purchases;
        private ElementComponent _backButton;
        private ElementComponent _infoButton;
        private ElementComponent _prestigeButton;
        private ElementComponent _restorePurchasesButton;
        /// <summary>
        /// Only created while a sale is running, so it stays null otherwise and every use checks
        /// for that.
        /// </summary>
        private ElementComponent _bonusSaleAlert;
        /// <summary>
        /// Only created while a sale is running; it starts disabled and TabApples turns it on.
        /// </summary>
        private SaleTimer _saleTimer;
        /// <summary>
        /// Toggled by PopUpPause. While set, Update runs only the open pop-ups and Draw dims the
        /// screen under them.
        /// </summary>
        public bool PopUpPaused;
        /// <summary>
        /// Toggled by SpinnerPause. While set, only the spinner and the not-enough-currency pop-up
        /// are updated.
        /// </summary>
        public bool SpinnerPaused;
        /// <summary>
        /// Elapsed time since spinner mode began. The spinner is shown only after this passes 0.25,
        /// so quick operations never flash it.
        /// </summary>
        private float _spinnerPauseTime;
        private Texture2D _debug;
        private GoogleAnalyticsService _googleAnalytics;
        /// <summary>
        /// Extra scale factor for short screens; it stays 1 unless the constructor lowers it.
        /// </summary>
        private float _smallResScaleMod = 1;
        private VIPBundlePopupComponent _vipPopup;
        private UpgradeFirstVisitComponent _firstVisit;
        /// <summary>
        /// Request to open the store tab. Update consumes it on a later normal-mode frame, after
        /// the first-visit check has run.
        /// </summary>
        public bool GoToStore;
        /// <summary>
        /// Ensures CheckForFirstVisit runs only on the first normal-mode Update of this component.
        /// </summary>
        private bool _checkedForFirstVisit;
        /// <summary>
        /// Set the first time the store tab opens on this component. Until then the apple tab keeps
        /// its "neverselected" look during a sale for non-VIP players.
        /// </summary>
        public bool _appleTabVisited;
        /// <summary>
        /// Sale state captured when the component was created. Update compares it with SaleEnds so
        /// the sale widgets are hidden exactly once when the sale runs out while the store is open.
        /// </summary>
        public bool _saleActive;
        /// <summary>
        /// Copied from the game. When set, the restore purchases button is not enabled on the store
        /// tab.
        /// </summary>
        public bool RewardAds;
        #endregion

        #region Constructors
        public UpgradeMenuComponent(BattlepillarsGame game, UpgradeMenuGameState upgradeMenuGameState) 
            : base(game)
        {
            // Services are fetched here so that every later method can use them without null
            // checks.
            this.RewardAds = game.RewardAds;
            this._upgradeMenuGameState = upgradeMenuGameState;
            this._tabButtons = new List<UpgradeMenuTabComponent>();
            this._statManager = _game.Services.GetService<SegmentStatManager>();
            this._languageService = _game.Services.GetService<LanguageService>();
            this._purchaseService = _game.Services.GetService<PurchaseService>();
            this._googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();
            // Tab still holds its default enum value here. The title is built from it so
            // CreateTextObject has text to apply when it creates the title box.
            this._titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
            this._saveGameManager = _game.Services.GetService<SaveGameManager>();

            // On screens shorter than 600 units, the scale is the screen height in scaled units
            // over a 640 reference, reduced by a further 0.9. For example, 480 / 640 = 0.75, and
            // 0.75 × 0.9 = 0.675.
            if (Screen.Height < new ScreenUnit(600f))
            {
                this._smallResScaleMod = Screen.Height / Screen.Scale / 640f;
                this._smallResScaleMod *= 0.9f;
            }

            // The sale state is fixed at construction. The child element factory and Update
            // compare SaleEnds with the current time again on their own.
            _saleActive = DateTime.UtcNow < _saveGameManager.SaleEnds;
        }
        #endregion

        #region Public Methods
        public override void Setup()
        {
            // base.Setup runs first so the child elements, text boxes and tab buttons exist before
            // the pop-ups and carousels that refer back to this component are built.
            base.Setup();

            // The three pop-ups are created directly, with this component as parent, instead of
            // coming from the element file. Update and Draw therefore call them explicitly in
            // every mode.
            this._buyApplesPopUp = new UpgradeBuyApplesPopUp(_game, this) { ElementFile = "expendablepopup" };
            this._buyApplesPopUp.Setup();

            this._vipPopup = new VIPBundlePopupComponent(_game, this) { ElementFile = "vipbundlepopup" };
            this._vipPopup.Setup();

            this._firstVisit = new UpgradeFirstVisitComponent(_game, this) { ElementFile = "upgrademenufirstvisit" };
            this._firstVisit.Setup();

            this.AppleCarousel = new UpgradeAppleCarousel(_game, this);
            this.AppleCarousel.Setup();

            this._segmentCarousel = new UpgradeSegmentCarousel(_game, this);
            this._segmentCarousel.Setup();

            this._expendableCarousel = new UpgradeExpendableCarousel(_game, this);
            this._expendableCarousel.Setup();

            this._baseCarousel = new UpgradeBaseCarousel(_game, this);
            this._baseCarousel.Setup();

            this._skinCarousel = new UpgradeSkinCarousel(_game, this);
            this._skinCarousel.Setup();

            // Plain texture that Draw stretches over the whole screen, tinted with the background
            // black, to dim the scene behind pop-ups and the spinner.
            this._debug = _contentLoader.GetDebugTexture();

            // Each carousel is updated once after all of them are set up, so every carousel has
            // gone through an update before the menu's first frame.
            this.AppleCarousel.Update();
            this._segmentCarousel.Update();
            this._expendableCarousel.Update();
            this._baseCarousel.Update();
            this._skinCarousel.Update();
        }

        /// <summary>
        /// Toggles rather than sets, so the call that opens a pop-up needs a matching second call
        /// to return to normal input.
        /// </summary>
        public void PopUpPause()
        {
            PopUpPaused = !PopUpPaused;
        }

        /// <summary>
        /// Toggles spinner mode and restarts the show delay. Leaving the mode hides the spinner at
        /// once. Each asynchronous operation calls this once before it starts and once in its
        /// continuation.
        /// </summary>
        public void SpinnerPause()
        {
            _spinnerPauseTime = 0;
            SpinnerPaused = !SpinnerPaused;

            if (_spinner != null && !SpinnerPaused)
            {
                _spinner.Enabled = false;
            }
        }

        /// <summary>
        /// Forces spinner mode off whatever its current state, and hides the spinner.
        /// </summary>
        public void SpinnerUnpause()
        {
            _spinnerPauseTime = 0;
            SpinnerPaused = false;

            if (_spinner != null && !SpinnerPaused)
            {
                _spinner.Enabled = false;
            }
        }

        public override void Update()
        {
            // Spinner mode: the spinner first waits out its show delay, then animates. The rest of
            // the menu is frozen apart from the currency pop-up.
            if (SpinnerPaused)
            {
                if (_spinner != null)
                {
                    if (!_spinner.Enabled)
                    {
                        _spinnerPauseTime += _game.Elapsed;

                        if (_spinnerPauseTime > 0.25f)
                        {
                            _spinner.Enabled = true;
                        }
                    }
                    else
                    {
                        _spinner.Update();
                    }
                }

                if (_notEnoughCurrency != null)
                {
                    _notEnoughCurrency.Update();
                }
            }
            else if (!PopUpPaused)
            {
                // Normal mode: the base update handles the state's children, which include the tab
                // buttons, back button, counter and text boxes.
                base.Update();

                // On the first normal frame the first-visit tip is checked. Because of the else, a
                // pending GoToStore request waits until the next frame.
                if (!_checkedForFirstVisit)
                {
                    _checkedForFirstVisit = true;
                    CheckForFirstVisit();
                }
                else if(GoToStore)
                {
                    GoToStore = false;
                    // TabApples does nothing if the apple tab was never created, so the request is
                    // dropped quietly when the store is unavailable.
                    TabApples(null);
                }

                switch (Tab)
                {
                    case UpgradeMenuTabType.Segments:
                        _segmentCarousel.Update();
                        // The info button is not in the state's child list, so it has to be
                        // updated by hand, and only on the tabs whose items have a details pop-up.
                        if (_infoButton != null)
                        {
                            _infoButton.Update();
                        }
                        break;
                    case UpgradeMenuTabType.Base:
                        _baseCarousel.Update();
                        break;
                    case UpgradeMenuTabType.Expendables:
                        _expendableCarousel.Update();
                        break;
                    case UpgradeMenuTabType.Skins:
                        _skinCarousel.Update();
                        if (_infoButton != null)
                        {
                            _infoButton.Update();
                        }
                        break;
                    case UpgradeMenuTabType.Apples:
                        // A sale that was running when the menu opened has now ended: its timer
                        // and alert are hidden and the carousel is told to drop its purchases.
                        // Clearing _saleActive keeps this from running again.
                        if (_saleActive && DateTime.UtcNow > _saveGameManager.SaleEnds)
                        {
                            _saleTimer.Enabled = false;
                            _bonusSaleAlert.Enabled = false;
                            AppleCarousel.CheckToRemovePurchases = true;
                            _saleActive = false;
                        }

                        // The store carousel stays frozen while the spinner is visible or before a
                        // price list has arrived.
                        if (!_spinner.Enabled && _purchases != null)
                        {
                            AppleCarousel.Update();
                        }
                        break;
                }

                // The hardware back key acts like a click on the back button, but only in normal
                // mode.
                if (_inputManager.IsKeyJustPressed(Keys.Back))
                {
                    _backButton.OnClick();
                }
            }
            else
            {
                // Pop-up mode: only the dialogs that can be open for the current tab are updated.
                // Details exist only for segments and skins, and purchase confirmation is never
                // used on the store tab.
                if (_details != null)
                {
                    if (this.Tab == UpgradeMenuTabType.Segments || this.Tab == UpgradeMenuTabType.Skins)
                    {
                        _details.Update();
                    }   
                }

                if (_purchaseConfirm != null && this.Tab != UpgradeMenuTabType.Apples)
                {
                    _purchaseConfirm.Update();
                }

                if (_notEnoughCurrency != null)
                {
                    _notEnoughCurrency.Update();
                }
            }

            // These stand-alone pop-ups are updated in every mode, because they are the ones that
            // end pop-up mode when closed.
            this._buyApplesPopUp.Update();
            this._vipPopup.Update();
            this._firstVisit.Update();
        }

        public override void Draw()
        {
            // Draw order sets the layers: the base scene, then the active carousel, then the
            // dimming overlay, then the pop-ups, and finally the spinner on top.
            base.Draw();

            switch (Tab)
            {
                case UpgradeMenuTabType.Segments:
                    _segmentCarousel.Draw();
                    if (_infoButton != null)
                    {
                        _infoButton.Draw();
                    }
                    break;
                case UpgradeMenuTabType.Base:
                    _baseCarousel.Draw();
                    break;
                case UpgradeMenuTabType.Expendables:
                    _expendableCarousel.Draw();
                    break;
                case UpgradeMenuTabType.Skins:
                    _skinCarousel.Draw();
                    if (_infoButton != null)
                    {
                        _infoButton.Draw();
                    }
                    break;
                case UpgradeMenuTabType.Apples:
                    // Same condition as in Update, so the store carousel is never drawn with stale
                    // or missing prices.
                    if (!_spinner.Enabled && _purchases != null)
                    {
                        AppleCarousel.Draw();
                    }
                    break;
            }

            // The dimming overlay goes after the carousel and before the pop-ups, so only the
            // content behind the dialogs is darkened.
            if (PopUpPaused)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
            }

            if (_details != null)
            {
                if (this.Tab == UpgradeMenuTabType.Segments || this.Tab == UpgradeMenuTabType.Skins)
                {
                    _details.Draw();
                }
            }

            if (_purchaseConfirm != null && this.Tab != UpgradeMenuTabType.Apples)
            {
                _purchaseConfirm.Draw();
            }

            if (_notEnoughCurrency != null)
            {
                _notEnoughCurrency.Draw();
            }

            this._buyApplesPopUp.Draw();
            this._vipPopup.Draw();
            this._firstVisit.Draw();

            // The spinner is drawn last, with its own full-screen dim, so it covers any open
            // pop-up as well.
            if (_spinner != null && _spinner.Enabled)
            {
				if(SpinnerPaused)
				{
					_spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
				}
                _spinner.Draw();
            }
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // Runs on every state change, so the name and description boxes always match the
            // selected item. On the store tab it also runs the daily VIP check.
            RefreshCarouselSelection();

            float i = 0;
            // The tabs are centred on 0 and spaced 2.5 button widths apart. For 5 tabs 40 wide,
            // mid = 2, so the Left values are -200, -100, 0, 100 and 200.
            float mid = (_tabButtons.Count - 1) / 2f;
            float width = 0;
            float tabButtonsLeft = 0;

            foreach (UpgradeMenuTabComponent tabButton in _tabButtons)
            {
                width = tabButton.WorldRectangle.Width;
                // tabButtonsLeft ends as the last tab's position, and width as the last tab's
                // width.
                tabButtonsLeft = tabButton.Left = (i - mid) * width * 2.5f;
                i ++;
            }

            if (_bonusSaleAlert != null)
            {
                // The sale alert sits one tab step past the last tab, pushed further by its own
                // width. With the example above and a 30-wide alert, Left = 200 + 30 + 100 = 330.
                _bonusSaleAlert.Left = tabButtonsLeft + _bonusSaleAlert.WorldRectangle.Width + width * 2.5f;
            }
        }

        public void RefreshCarouselSelection()
        {
            switch (Tab)
            {
                case UpgradeMenuTabType.Segments:
                    SetSelectedItem(_segmentCarousel.SelectedElement);
                    break;
                case UpgradeMenuTabType.Apples:
                    // Without a price list the store carousel is not shown, so the boxes are
                    // cleared instead of describing a hidden item.
                    if (_purchases != null)
                        SetSelectedItem(AppleCarousel.SelectedElement);
                    else
                        SetSelectedItem(null);

                    // The carousel is updated here even when it is hidden, and the VIP pop-up
                    // check runs each time the store tab's selection is refreshed.
                    AppleCarousel.Update();
                    CheckForVIPPopup();
                    break;
                case UpgradeMenuTabType.Base:
                    SetSelectedItem(_baseCarousel.SelectedElement);
                    break;
                case UpgradeMenuTabType.Expendables:
                    SetSelectedItem(_expendableCarousel.SelectedElement);
                    break;
                case UpgradeMenuTabType.Skins:
                    SetSelectedItem(_skinCarousel.SelectedElement);
                    break;
                default:
                    SetSelectedItem(null);
                    break;
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent = null;

            // The element is loaded for every type, including those that end up creating nothing.
            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                // The spinner is built and kept by hand, and starts hidden. childElementComponent
                // stays null, so it is not registered and the method returns null.
                case "spinner":
                    _spinner = new ElementComponent(_game)
                    {
                        Element = element,
                        ChildElement = childElement,
                        ParentElement = this
                    };
                    _spinner.Setup();
                    _spinner.Enabled = false;
                    break;
                case "segmentTabButton":
                    childElementComponent = new UpgradeMenuTabComponent(_game as BattlepillarsGame, UpgradeMenuTabType.Segments);
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(TabSegments);
                    _segmentTab = childElementComponent as UpgradeMenuTabComponent;
                    _tabButtons.Add(childElementComponent as UpgradeMenuTabComponent);
                    break;
                case "baseTabButton":
                    // The base tab exists only after the FirstBaseUpgrade tip has been shown.
                    // Otherwise _baseTab stays null and no button is added.
                    if (this._saveGameManager.TipsShown.Contains(Tips.FirstBaseUpgrade))
                    {
                        childElementComponent = new UpgradeMenuTabComponent(_game as BattlepillarsGame, UpgradeMenuTabType.Base);
                        childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(TabBase);
                        _baseTab = childElementComponent as UpgradeMenuTabComponent;
                        _tabButtons.Add(childElementComponent as UpgradeMenuTabComponent);
                        if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Base))
                        {
                            // Tabs the player has never opened start in the "neverselected" look.
                            childElementComponent.InitialStateName = "neverselected";
                        }
                    }

                    break;
                case "expendablesTabButton":
                    // The expendables tab appears only after the Allies tip has been shown.
                    if (this._saveGameManager.TipsShown.Contains(Tips.Allies))
                    {
                        childElementComponent = new UpgradeMenuTabComponent(_game as BattlepillarsGame, UpgradeMenuTabType.Expendables);
                        childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(TabExpendables);
                        _expendableTab = childElementComponent as UpgradeMenuTabComponent;
                        _tabButtons.Add(childElementComponent as UpgradeMenuTabComponent);
                        if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Expendables))
                        {
                            childElementComponent.InitialStateName = "neverselected";
                        }
                    }
                    break;
                case "skinsTabButton":
                    childElementComponent = new UpgradeMenuTabComponent(_game as BattlepillarsGame, UpgradeMenuTabType.Skins);
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(TabSkins);
                    _skinTab = childElementComponent as UpgradeMenuTabComponent;
                    _tabButtons.Add(childElementComponent as UpgradeMenuTabComponent);
                    if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Skins))
                    {
                        childElementComponent.InitialStateName = "neverselected";
                    }
                    break;
                case "applesTabButton":
					// The store tab exists only when in-app purchases are enabled and supported,
					// which is why TabApples and GoToStore check _appleTab for null.
					if (!_game.DisableIAPs && _purchaseService.Supported)
					{
						childElementComponent = new UpgradeMenuTabComponent(_game as BattlepillarsGame, UpgradeMenuTabType.Apples);
						childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(TabApples);
						_appleTab = childElementComponent as UpgradeMenuTabComponent;
						_tabButtons.Add(childElementComponent as UpgradeMenuTabComponent);
						// The store tab keeps its "neverselected" look while a sale runs for a
						// non-VIP player who has not opened it on this component, even if it was
						// visited before.
						if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Apples) || (!_appleTabVisited && !_saveGameManager.VIP && DateTime.UtcNow < _saveGameManager.SaleEnds))
						{
							childElementComponent.InitialStateName = "neverselected";
						}
					}
                    break;
                case "info":
                    // The info button is fully set up here and returned early without being added
                    // to the state's children. Update and Draw handle it on the segments and skins
                    // tabs only.
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(ShowInfo);
                    childElementComponent.ChildElement = childElement;
                    childElementComponent.Element = element;
                    childElementComponent.ParentElement = this;
                    childElementComponent.Setup();
                    _infoButton = childElementComponent;
                    _infoButton.ScaleX *= _smallResScaleMod;
                    _infoButton.ScaleY *= _smallResScaleMod;
                    return childElementComponent;
                case "backButton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    // The back button is wired straight to the game state's Back, and Update also
                    // reaches it through the back key.
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(_upgradeMenuGameState.Back);
                    _backButton = childElementComponent;
                    childElementComponent.ChildElement = childElement;
                    childElementComponent.Element = element;
                    childElementComponent.ParentElement = this;
                    childElementComponent.Setup();
                    _stateComponent.Children.Add(childElementComponent);
                    _childElementComponents.Add(childElementComponent);

                    // The back button and apple counter scale by the screen manager's extra-small
                    // ratio, while the other controls use _smallResScaleMod.
                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        _backButton.ScaleX *= _screenManager.ExtraSmallRatio.Value;
                        _backButton.ScaleY *= _screenManager.ExtraSmallRatio.Value;
                    }
                    return childElementComponent;
                case "appleCounter":
                    childElementComponent = new AppleCounterComponent(_game as BattlepillarsGame);
                    childElementComponent.ChildElement = childElement;
                    childElementComponent.Element = element;
                    childElementComponent.ParentElement = this;
                    childElementComponent.Setup();
                    _stateComponent.Children.Add(childElementComponent);
                    _childElementComponents.Add(childElementComponent);

                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        childElementComponent.ScaleX *= _screenManager.ExtraSmallRatio.Value;
                        childElementComponent.ScaleY *= _screenManager.ExtraSmallRatio.Value;
                    }
                    return childElementComponent;
                case "popUpMenu":
                    // The three pop-up types are kept in fields and also registered through the
                    // shared block below. Update and Draw call them directly depending on the
                    // mode.
                    childElementComponent = new PopUpComponent(_game as BattlepillarsGame);
                    _notEnoughCurrency = childElementComponent as PopUpComponent;
                    break;
                case "details":
                    childElementComponent = new SegmentDetailsPopUpComponent(_game as BattlepillarsGame);
                    _details = childElementComponent as SegmentDetailsPopUpComponent;
                    break;
                case "purchaseConfirm":
                    childElementComponent = new PurchaseConfirmPopUpComponent(_game as BattlepillarsGame);
                    _purchaseConfirm = childElementComponent as PurchaseConfirmPopUpComponent;
                    break;
                case "prestigebutton":
                    // The prestige and restore buttons get element data and Setup here, then
                    // continue into the shared block below, which assigns the same data, runs
                    // Setup and registers them.
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(GetPrestige);
                    childElementComponent.ChildElement = childElement;
                    childElementComponent.Element = element;
                    childElementComponent.ParentElement = this;

                    childElementComponent.Setup();
                    _prestigeButton = childElementComponent;
                    _prestigeButton.ScaleX *= _smallResScaleMod;
                    _prestigeButton.ScaleY *= _smallResScaleMod;
                    break;
                case "restorebutton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    childElementComponent.OnClickFinishedAction = new Action<ElementComponent>(RestorePurchases);
                    childElementComponent.ChildElement = childElement;
                    childElementComponent.Element = element;
                    childElementComponent.ParentElement = this;

                    // The restore button starts disabled; TabApples enables it when reward ads are
                    // off.
                    childElementComponent.DoNotEnableOnSetup = true;
                    childElementComponent.Setup();
                    _restorePurchasesButton = childElementComponent;
                    _restorePurchasesButton.ScaleX *= _smallResScaleMod;
                    _restorePurchasesButton.ScaleY *= _smallResScaleMod;
                    break;
                case "bonussalealert":
                    // Outside a sale no alert is created and nothing is registered for this
                    // element.
                    if (DateTime.UtcNow < _saveGameManager.SaleEnds)
                    {
                        childElementComponent = _bonusSaleAlert = new ElementComponent(_game as BattlepillarsGame);
                    }
                    break;
                case "saletimer":
                    if (DateTime.UtcNow < _saveGameManager.SaleEnds)
                    {
                        // The sale timer is created only during a sale. It starts disabled and is
                        // registered here, skipping the shared block.
                        childElementComponent = _saleTimer = new SaleTimer(_game as BattlepillarsGame);
                        childElementComponent.ChildElement = childElement;
                        childElementComponent.Element = element;
                        childElementComponent.ParentElement = this;

                        childElementComponent.DoNotEnableOnSetup = true;
                        childElementComponent.Setup();
                        childElementComponent.ScaleX *= _smallResScaleMod;
                        childElementComponent.ScaleY *= _smallResScaleMod;
                        _stateComponent.Children.Add(childElementComponent);
                        _childElementComponents.Add(childElementComponent);
                        return childElementComponent;
                    }
                    break;
                default:
                    // Any other element type becomes a plain, non-interactive component.
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame);
                    break;
            }

            // Shared path: attach the element data, set the component up, and register it so the
            // base Update and Draw handle it.
            if (childElementComponent != null)
            {
                childElementComponent.ChildElement = childElement;
                childElementComponent.Element = element;
                childElementComponent.ParentElement = this;
                childElementComponent.Setup();
                _stateComponent.Children.Add(childElementComponent);
                _childElementComponents.Add(childElementComponent);
            }

            return childElementComponent;
        }

        public void TabSegments(ElementComponent element)
        {
            // Clicking the active tab skips the switch and only refreshes the selection text
            // below.
            if (Tab != UpgradeMenuTabType.Segments)
            {
                if (_saleTimer != null)
                {
                    _saleTimer.Enabled = false;
                }
                
                // The store-only controls and the prestige button are hidden on leaving a tab.
                // SetSelectedItem turns prestige back on for a qualifying segment.
                _restorePurchasesButton.Enabled = false;
                _prestigeButton.Enabled = false;
                // The analytics value is the number of levels defeated plus one.
                _googleAnalytics.TrackEvent("Upgrade Menu", "Segments Tab", "Visited", _saveGameManager.TotalLevelsDefeated + 1);
                Tab = UpgradeMenuTabType.Segments;
                // ClearTabs resets every tab button and drops the store price list, so it must run
                // before this tab is marked selected.
                this.ClearTabs();
                _segmentTab.SetState("selected");
                SetSelectedItem(_segmentCarousel.SelectedElement);
                // The title is looked up from the tab name, for example "upgrademenusegmentstab".
                _titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
                _titleBox.SetText(_titleText);
            }
            RefreshCarouselSelection();
        }

        public void TabBase(ElementComponent element)
        {
            if (Tab != UpgradeMenuTabType.Base)
            {
                if (_saleTimer != null)
                {
                    _saleTimer.Enabled = false;
                }
                _restorePurchasesButton.Enabled = false;
                _prestigeButton.Enabled = false;
                _googleAnalytics.TrackEvent("Upgrade Menu", "Base Tab", "Visited", _saveGameManager.TotalLevelsDefeated + 1);
                Tab = UpgradeMenuTabType.Base;
                this.ClearTabs();
                _baseTab.SetState("selected");
                // The boxes are cleared first; RefreshCarouselSelection below fills them from this
                // tab's carousel.
                _nameBox.SetText(string.Empty);
                _descriptionBox.SetText(string.Empty);
                _titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
                _titleBox.SetText(_titleText);

                // Recording the visit makes ClearTabs show this tab as "unselected" rather than
                // "neverselected" from now on.
                if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Base))
                {
                    _saveGameManager.TabsVisted.Add(UpgradeMenuTabType.Base);
                }
            }
            RefreshCarouselSelection();
        }

        public void TabSkins(ElementComponent element)
        {
            if (Tab != UpgradeMenuTabType.Skins)
            {
                if (_saleTimer != null)
                {
                    _saleTimer.Enabled = false;
                }
                _restorePurchasesButton.Enabled = false;
                _prestigeButton.Enabled = false;
                _googleAnalytics.TrackEvent("Upgrade Menu", "Skins Tab", "Visited", _saveGameManager.TotalLevelsDefeated + 1);
                Tab = UpgradeMenuTabType.Skins;
                ClearTabs();
                _skinTab.SetState("selected");
                _nameBox.SetText(string.Empty);
                _descriptionBox.SetText(string.Empty);
                _titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
                _titleBox.SetText(_titleText);

                if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Skins))
                {
                    _saveGameManager.TabsVisted.Add(UpgradeMenuTabType.Skins);
                }
            }
            RefreshCarouselSelection();
        }

        public void TabExpendables(ElementComponent element)
        {
            if (Tab != UpgradeMenuTabType.Expendables)
            {
                if (_saleTimer != null)
                {
                    _saleTimer.Enabled = false;
                }
                _restorePurchasesButton.Enabled = false;
                _prestigeButton.Enabled = false;
                _googleAnalytics.TrackEvent("Upgrade Menu", "Expendables Tab", "Visited", _saveGameManager.TotalLevelsDefeated + 1);
                Tab = UpgradeMenuTabType.Expendables;
                ClearTabs();
                _expendableTab.SetState("selected");
                _nameBox.SetText(string.Empty);
                _descriptionBox.SetText(string.Empty);
                _titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
                _titleBox.SetText(_titleText);

                if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Expendables))
                {
                    _saveGameManager.TabsVisted.Add(UpgradeMenuTabType.Expendables);
                }
            }
            RefreshCarouselSelection();
        }

        public void TabApples(ElementComponent element)
        {
            // Does nothing when the store tab was never created, and also when it is already open,
            // so a repeat click does not start another price lookup.
            if (Tab != UpgradeMenuTabType.Apples && _appleTab != null)
            {
                _appleTabVisited = true;

                // The sale timer appears only while the sale is still running.
                if (_saleTimer != null && DateTime.UtcNow < _saveGameManager.SaleEnds)
                {
                    _saleTimer.Enabled = true;
                }
				
                // The sale alert is hidden once the player is on the store tab.
                if(_bonusSaleAlert != null)
                {
                    _bonusSaleAlert.Enabled = false;
                }

                if(!RewardAds)
                {
			        _restorePurchasesButton.Enabled = true;
                }
                _prestigeButton.Enabled = false;
                _googleAnalytics.TrackEvent("Upgrade Menu", "Apples Tab", "Visited", _saveGameManager.TotalLevelsDefeated + 1);
                Tab = UpgradeMenuTabType.Apples;
                ClearTabs();
                _appleTab.SetState("selected");
                _nameBox.SetText(string.Empty);
                _descriptionBox.SetText(string.Empty);
                // The title stays blank while prices load; OnGetPurchase sets it to the tab title
                // or the unavailable message.
                _titleBox.SetText(string.Empty);
                // Enters spinner mode until OnGetPurchase leaves it.
                SpinnerPause();
                if (!_game.DisableIAPs && _purchaseService.Supported)
                {
                    // Prices for every known purchase ID are fetched asynchronously. The
                    // continuation runs on the current synchronization context, so the UI is
                    // changed on the game's thread, and a failed or cancelled task is passed on as
                    // null.
                    this._purchaseService.GetPurchases(Constants.PurchaseIDs).ContinueWith(t =>
                    {
                        if (t.IsFaulted || t.IsCanceled)
                        {
                            OnGetPurchase(null);
                        }
                        else
                        {
                            OnGetPurchase(t.Result);
                        }

                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                else
                {
                    // With no store the callback runs at once with null, which leaves spinner mode
                    // in the same frame and shows the unavailable title.
                    OnGetPurchase(null);
                }

                if (!_saveGameManager.TabsVisted.Contains(UpgradeMenuTabType.Apples))
                {
                    _saveGameManager.TabsVisted.Add(UpgradeMenuTabType.Apples);
                }
            }
        }

        /// <summary>
        /// Receives the store price list, or null when the lookup failed or is unavailable. BeldaRex
        /// and share entries always show a fixed free label. Store items show the store's localized
        /// price, or "N/A" when the store did not return their ID.
        /// </summary>
        public void OnGetPurchase(Dictionary<string, Purchase> purchases)
        {
            // Leaves the spinner mode that TabApples entered.
            SpinnerPause();

            // This branch runs when either the new list or the current one is non-null. Because
            // ClearTabs sets _purchases to null before each lookup, a null result from TabApples
            // reaches the unavailable branch.
            if (purchases != null || this._purchases != null)
            {
                _purchases = purchases;
                _titleText = _languageService.GetString("upgrademenu" + Tab.ToString().ToLower() + "tab");
                _titleBox.SetText(_titleText);

                // Each store button gets a label: fixed free text for the BeldaRexApp, BeldaRexVid
                // and FacebookShare types, and the store price otherwise.
                foreach (UpgradeAppleButtonComponent child in AppleCarousel.Children)
                {
                    if (child.PurchaseType == PurchaseType.BeldaRexApp)
                    {
                        child.SetPrice("FREE*");
                    }
                    else if (child.PurchaseType == PurchaseType.BeldaRexVid || child.PurchaseType == PurchaseType.FacebookShare)
                    {
                        child.SetPrice("FREE");
                    }
                    else
                    {
                        Purchase purchase;
                        if (_purchases.TryGetValue(child.PurchaseID, out purchase))
                        {
                            child.SetPrice(purchase.Price);
                        }
                        else
                        {
                            child.SetPrice("N/A");
                        }
                    }
                }
            }
            else
            {
                _titleText = _languageService.GetString("unavailable");
                _titleBox.SetText(_titleText);
            }

            // Once _purchases is set, the name and description boxes are filled from the store
            // carousel's selection.
            RefreshCarouselSelection();
        }
        #endregion

        #region Protected Methods
        protected void ClearTabs()
        {
            // A tab that has been visited anywhere goes to "unselected", an unvisited one to
            // "neverselected". The store tab also stays "neverselected" during a sale for a
            // non-VIP player until it is opened on this component.
            foreach (UpgradeMenuTabComponent tabButton in _tabButtons)
            {
                if (_saveGameManager.TabsVisted.Contains(tabButton.TabType))
                {
                    if (tabButton.TabType == UpgradeMenuTabType.Apples)
                    {
                        if (!_appleTabVisited && !_saveGameManager.VIP && DateTime.UtcNow < _saveGameManager.SaleEnds)
                        {
                            tabButton.SetState("neverselected");
                        }
                        else
                        {
                            tabButton.SetState("unselected");
                        }
                    }
                    else
                    {
                        tabButton.SetState("unselected");
                    }
                }
                else
                {
                    tabButton.SetState("neverselected");
                }
            }

            // Dropping the price list hides and freezes the store carousel until the next
            // OnGetPurchase.
            _purchases = null;
        }

        public void NotEnoughApples()
        {
            // Enters pop-up mode before showing the message. When called from a purchase
            // continuation, spinner mode was already left just before.
            PopUpPause();
            _notEnoughCurrency.Show(CurrencyType.Apples);
        }

        public void NotEnoughStarFruit()
        {
            PopUpPause();
            _notEnoughCurrency.Show(CurrencyType.StarFruit);
        }

        public void SetSelectedItem(ElementComponent selected)
        {
            // Each tab casts the selection to its own button type. A null selection, or one of the
            // wrong type, clears both boxes.
            switch (Tab)
            {
                case UpgradeMenuTabType.Apples:
                    UpgradeAppleButtonComponent apple = selected as UpgradeAppleButtonComponent;
                    if (apple == null)
                    {
                        _nameText = string.Empty;
                        _descriptionText = string.Empty;
                    }
                    else
                    {
                        // appleAmount picks the description key, while packAmount from the save
                        // game manager goes into the name through <AMOUNT>.
                        int appleAmount = Constants.GetAmountFromPurchaseType(apple.PurchaseType);
                        int packAmount = _saveGameManager.GetAmountFromPurchaseType(apple.PurchaseType);
                        string nameLanguageKey = "";
                        string descriptionLanguageKey = "";
                        switch (apple.PurchaseType)
                        {
                            case PurchaseType.BeldaRexApp:
                                nameLanguageKey = "applenametapjoyapps";
                                descriptionLanguageKey = "appledescriptiontapjoyapps";
                                break;
                            case PurchaseType.BeldaRexVid:
                                nameLanguageKey = "applenametapjoyvideos";
                                descriptionLanguageKey = "appledescriptiontapjoyvideos";
                                break;
                            case PurchaseType.FacebookShare:
                                nameLanguageKey = "applenamefacebookshare";
                                descriptionLanguageKey = "appledescriptionfacebookshare";
                                break;
                            case PurchaseType.Apples1:
                            case PurchaseType.Apples2:
                            case PurchaseType.Apples3:
                            case PurchaseType.Apples4:
                            case PurchaseType.Apples5:
                            case PurchaseType.Apples6:
                                nameLanguageKey = "applesname";
                                // The key is built from the pack size, for example
                                // "appledescription" followed by appleAmount.
                                descriptionLanguageKey = "appledescription" + appleAmount;
                                break;
                            case PurchaseType.Starfruit1:
                            case PurchaseType.Starfruit2:
                            case PurchaseType.Starfruit3:
                            case PurchaseType.Starfruit4:
                            case PurchaseType.Starfruit5:
                            case PurchaseType.Starfruit6:
                                nameLanguageKey = "starfruitname";
                                // The key comes from the enum name, for example Starfruit3 gives
                                // "starfruit3description".
                                descriptionLanguageKey = apple.PurchaseType.ToString().ToLowerInvariant() + "description";
                                break;
                            case PurchaseType.Bundle:
                                nameLanguageKey = "valuebundle";
                                descriptionLanguageKey = "bundledescription";
                                break;
                            case PurchaseType.DisableAds:
                                nameLanguageKey = "noads";
                                descriptionLanguageKey = "noadsdescription";
                                break;
                        }

                        _nameText = _languageService.GetString(nameLanguageKey);
                        // Only pack names hold an amount placeholder.
                        if (nameLanguageKey == "starfruitname" || nameLanguageKey == "applesname")
                        {
                            _nameText = _nameText.Replace("<AMOUNT>", packAmount.ToString());
                        }
                        _descriptionText = _languageService.GetString(descriptionLanguageKey);
                        if (descriptionLanguageKey == "bundledescription")
                        {
                            // The bundle text receives the save game manager's current apple and
                            // star fruit quantities.
                            _descriptionText = _descriptionText.Replace("<APPLES>", _saveGameManager.GetBundleAppleQuantity().ToString())
                                                                .Replace("<STARFRUIT>", _saveGameManager.GetBundleStarfruitQuantity().ToString());
                        }
                    }

                    break;
                case UpgradeMenuTabType.Expendables:
                    UpgradeExpendableButtonComponent expendable = selected as UpgradeExpendableButtonComponent;
                    if (expendable == null)
                    {
                        _nameText = string.Empty;
                        _descriptionText = string.Empty;
                    }
                    else
                    {
                        // The key is the lower-case enum name, and both texts are upper-cased
                        // before the count is appended.
                        string key = expendable.ExpendableType.ToString().ToLower();
                        string keyDesc = key + "description";
                        _nameText = _languageService.GetString(key).ToUpper();
                        _descriptionText = _languageService.GetString(keyDesc).ToUpper();
                        // The count is shown against a fixed 99, for example "NAME: 5/99 "
                        // followed by the localized "owned".
                        _nameText += ": " + _saveGameManager.ExpendablesOwned[expendable.ExpendableType] + "/" + 99 + " " + _languageService.GetString("owned");
                    }

                    break;
                case UpgradeMenuTabType.Segments:
                    UpgradeSegmentButtonComponent segment = selected as UpgradeSegmentButtonComponent;
                    if (segment == null)
                    {
                        _nameText = string.Empty;
                        _descriptionText = string.Empty;
                    }
                    else
                    {
                        SegmentType segType = segment.SegmentStats.Type;
                        string segKey = segType.ToString().ToLower();
                        string segKeyDesc = "segmentdescription" + segKey;
                        _nameText = _languageService.GetString(segKey);
                        _descriptionText = _languageService.GetString(segKeyDesc);          

                        if (_prestigeButton != null)
                        {
                            // The prestige button is shown only for segments below level 4.
                            // Segments at level 4 or above hide it.
                            _prestigeButton.Enabled = segment.SegmentStats.Level < 4;
                        }
                    }
                    break;
                case UpgradeMenuTabType.Base:
                    UpgradeBaseButtonComponent upgrade = selected as UpgradeBaseButtonComponent;
                    if (upgrade == null)
                    {
                        _nameText = string.Empty;
                        _descriptionText = string.Empty;
                    }
                    else
                    {
                        BaseUpgradeType baseType = upgrade.UpgradeType;
                        // Base upgrade keys take a "base" prefix, for example "base" plus the
                        // lower-case type, then that key plus "description".
                        string baseKey = "base" + baseType.ToString().ToLower();
                        string baseKeyDesc = baseKey + "description";
                        _nameText = _languageService.GetString(baseKey);
                        _descriptionText = _languageService.GetString(baseKeyDesc);
                    }

                    break;
                case UpgradeMenuTabType.Skins:
                    UpgradeSkinButtonComponent skinButton = selected as UpgradeSkinButtonComponent;
                    if (skinButton == null)
                    {
                        _nameText = string.Empty;
                        _descriptionText = string.Empty;
                    }
                    else
                    {
                        Skin skin = skinButton.Skin;
                        string key = skin.ToString().ToLower();
                        _nameText = _languageService.GetString(key);
                        // Skins share one key for the name and use it with a "skindescription"
                        // prefix for the description.
                        _descriptionText = _languageService.GetString("skindescription" + key);
                    }

                    break;
                default:
                    _nameText = string.Empty;
                    _descriptionText = string.Empty;
                    break;
            }

            // The boxes can still be null if this runs before CreateTextObject has built them.
            if (_nameBox != null)
            {
                _nameBox.SetText(_nameText);
            }

            if (_descriptionBox != null)
            {
                _descriptionBox.SetText(_descriptionText);
            }
        }

        /// <summary>
        /// Builds the skin's stat lines, one per non-zero stat and separated by newlines, with a
        /// plus sign before positive values. The whole text is upper-cased.
        /// </summary>
        public string GetSkinDescription(Skin skin)
        {
            string returnString = string.Empty;
            SkinStats skinStats = Constants.GetSkinStats(skin);
            // Multiplier stats become percentages: a DamageMod of 1.15 gives 15, shown as "+15% "
            // and the damage text, and 0.9 gives -10, which carries its own minus sign.
            int damageBonus = (int)Math.Round((skinStats.DamageMod - 1) * 100);

            if (damageBonus != 0)
            {
                if (damageBonus > 0)
                {
                    returnString += "+";
                }

                returnString += damageBonus.ToString() + "% " + _languageService.GetString("damage");
            }

            int fireDamageBonus = (int)Math.Round((skinStats.FireDamageMod - 1) * 100);
            if (fireDamageBonus != 0)
            {
                // A newline goes in only when earlier text exists, so the result never starts with
                // an empty line.
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                if (fireDamageBonus > 0)
                {
                    returnString += "+";
                }

                returnString += fireDamageBonus.ToString() + "% " + _languageService.GetString("firedamage");
            }

            int healthBonus = (int)Math.Round((skinStats.HealthMod - 1) * 100);
            if (healthBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                if (healthBonus > 0)
                {
                    returnString += "+";
                }

                returnString += healthBonus.ToString() + "% " + _languageService.GetString("health");
            }

            // Speed and armor bonuses are shown as raw numbers with no percent sign.
            if (skinStats.SpeedBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                if (skinStats.SpeedBonus > 0)
                {
                    returnString += "+";
                }

                returnString += skinStats.SpeedBonus.ToString() + " " + _languageService.GetString("speedbonus");
            }

            int biteDamageBonus = (int)Math.Round((skinStats.BiteMod - 1) * 100);
            if (biteDamageBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                if (biteDamageBonus > 0)
                {
                    returnString += "+";
                }

                returnString += biteDamageBonus.ToString() + "% " + _languageService.GetString("bitedamage");
            }

            if (skinStats.ArmorBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                if (skinStats.ArmorBonus > 0)
                {
                    returnString += "+";
                }

                returnString += skinStats.ArmorBonus.ToString() + " " + _languageService.GetString("armorbonus");
            }

            // The percentage is taken from one minus PoisonResist, for example 0.8 gives 20, shown
            // as "+20 " and the poison text. This line always gets a leading plus.
            int dotResist = (int)Math.Round((1 - skinStats.PoisonResist) * 100);
            if (dotResist != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                returnString += "+" + dotResist + " " + _languageService.GetString("poisonbonus");
            }

            // Only these three skins get an extra localized line, with the number put into the <X>
            // placeholder of "jokestat" plus the skin name.
            int jokeStat = 0;

            switch(skin)
            { 
                case Skin.CoolDude:
                    jokeStat = 100;
                    break;
                case Skin.Tuxedo:
                    jokeStat = 100;
                    break;
                case Skin.Skeleton:
                    jokeStat = 13;
                    break;
            }

            if (jokeStat != 0)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += '\n';
                }

                returnString += "+" + _languageService.GetString("jokestat" + skin.ToString().ToLower()).Replace("<X>", jokeStat.ToString());
            }

            return returnString.ToUpper();
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // Text objects are matched by type: the three named boxes are kept in fields so
            // SetSelectedItem and the tab handlers can rewrite them.
            TextObjectComponent text = _builder.CreateTextComponent(textObject, this);

            if (textObject.Type == "upgradeText")
            {
                _titleBox = text;
                // The boxes start with whatever text the fields hold at creation time.
                _titleBox.SetText(_titleText);
                // The title uses a fixed brown colour; text objects without a recognised type are
                // drawn white.
                text.Color = new Color(80, 50, 12);
            }
            else if (textObject.Type == "nameBox")
            {
                _nameBox = text;
                _nameBox.SetText(_nameText);
                _nameBox.ScaleX *= _smallResScaleMod;
                _nameBox.ScaleY *= _smallResScaleMod;
            }
            else if (textObject.Type == "descriptionBox")
            {
                _descriptionBox = text;
                _descriptionBox.SetText(_descriptionText);
                _descriptionBox.ScaleX *= _smallResScaleMod;
                _descriptionBox.ScaleY *= _smallResScaleMod;

                _descriptionBox.ScaleForeignLatin = 0.84f;
            }
            else
            {
                text.Color = Color.White;
            }

            // Every text object, named or not, goes into the state's children so the base Update
            // and Draw handle it.
            _stateComponent.Children.Add(text);

            return text;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent returnSprite = _builder.CreateSpriteComponent(sprite, this);

            // Only "menulog" sprites follow the small-screen scale.
            if (sprite.Type == "menulog")
            {
                returnSprite.ScaleX *= _smallResScaleMod;
                returnSprite.ScaleY *= _smallResScaleMod;
            }

            _stateComponent.Children.Add(returnSprite);

            RefreshSprite(returnSprite);

            return returnSprite;
        }

        public void PurchaseSelectedSegmentUpgrade(CurrencyType currencyType = CurrencyType.Default)
        {
            // Does nothing when no segment is selected.
            UpgradeSegmentButtonComponent selectedSegement = _segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent;

            if (selectedSegement != null)
            {
                SegmentType type = selectedSegement.SegmentStats.Type;
                SpinnerPause();

                // By default the currency follows the segment level: below 3 costs apples, 3 and
                // above costs star fruit. For example, level 2 pays apples and level 3 pays star
                // fruit. An explicit currency overrides this.
                if (currencyType == CurrencyType.Apples ||
                    (currencyType == CurrencyType.Default && selectedSegement.SegmentStats.Level < 3))
                {
                    _saveGameManager.PurchaseSegmentUpgradeApples(type).ContinueWith(t =>
                    {
                        // Spinner mode ends first, so a not-enough-currency message can open
                        // pop-up mode.
                        SpinnerPause();

                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if (t.Result == PurchaseResult.NotEnoughCurrency)
                            {
                                NotEnoughApples();
                            }
                            else
                            {
                                // The segment's stats are rebuilt after the upgrade and its button
                                // reset, so its level and text reflect the purchase. A failed or
                                // cancelled task changes nothing beyond ending spinner mode.
                                selectedSegement.SegmentStats = _statManager.MakePlayerStats(type, false, Team.Player1);
                                selectedSegement.SetState("default", true);
                                SetSelectedItem(selectedSegement);
                            }
                        }

                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                else if (currencyType == CurrencyType.StarFruit ||
                        (currencyType == CurrencyType.Default && selectedSegement.SegmentStats.Level >= 3))
                {
                    _saveGameManager.PurchaseSegmentUpgradeStarFruit(type).ContinueWith(t =>
                    {
                        SpinnerPause();

                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if (t.Result == PurchaseResult.NotEnoughCurrency)
                            {
                                NotEnoughStarFruit();
                            }
                            else
                            {
                                selectedSegement.SegmentStats = _statManager.MakePlayerStats(type, false, Team.Player1);
                                selectedSegement.SetState("default", true);
                                SetSelectedItem(selectedSegement);
                            }
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
  
        /// <summary>
        /// Runs the prestige purchase for the selected segment. On success its stats are rebuilt
        /// and the prestige button is hidden; without enough star fruit the star fruit message is
        /// shown.
        /// </summary>
        public void PurchaseSelectedSegmentGetPrestige()
        {
            UpgradeSegmentButtonComponent selectedSegement = _segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent;

            if (selectedSegement != null)
            {
                SegmentType type = selectedSegement.SegmentStats.Type;
                SpinnerPause();
                _saveGameManager.PurchaseSegmentGetPrestige(type).ContinueWith(t =>
                {
                    SpinnerPause();

                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (t.Result == PurchaseResult.NotEnoughCurrency)
                        {
                            NotEnoughStarFruit();
                        }
                        else
                        {
                            selectedSegement.SegmentStats = _statManager.MakePlayerStats(type, false, Team.Player1);
                            selectedSegement.SetState("default", true);
                            _prestigeButton.Enabled = false;
                        }  
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public void PurchaseSelectedBaseUpgrade()
        {
            UpgradeBaseButtonComponent selectedUpgrade = _baseCarousel.SelectedElement as UpgradeBaseButtonComponent;

            if (selectedUpgrade != null)
            {
                BaseUpgradeType type = selectedUpgrade.UpgradeType;
                SpinnerPause();

                // Unlike the other purchases, this continuation leaves spinner mode last, after
                // any not-enough-apples message has been shown.
                _saveGameManager.PurchaseBaseUpgrade(type).ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (t.Result == PurchaseResult.NotEnoughCurrency)
                        {
                            NotEnoughApples();
                        }
                        else
                        {
                            // The button's level is read back from the save data rather than
                            // increased locally.
                            selectedUpgrade.Level = _saveGameManager.GetPlayerBaseUpgradeLevel(type);
                            selectedUpgrade.PlayClickAnim();
                        }
                    }

                    SpinnerPause();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public void PurchaseSelectedExpendable()
        {
            UpgradeExpendableButtonComponent selectedExpendable = _expendableCarousel.SelectedElement as UpgradeExpendableButtonComponent;

            if (selectedExpendable != null)
            {
                ExpendableType type = selectedExpendable.ExpendableType;
                SpinnerPause();
                _saveGameManager.PurchaseExpendable(type).ContinueWith(t =>
                {
                    SpinnerPause();

                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (t.Result == PurchaseResult.NotEnoughCurrency)
                        {
                            NotEnoughApples();
                        }
                        else
                        {
                            // The description is refreshed first so its owned count matches the
                            // new quantity set on the button.
                            SetSelectedItem(selectedExpendable);
                            selectedExpendable.QuantityOwned = _saveGameManager.ExpendablesOwned[type];
                            selectedExpendable.PlayClickAnim();
                        }
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public void PurchaseSelectedSkin()
        {
            UpgradeSkinButtonComponent selectedSkin = _skinCarousel.SelectedElement as UpgradeSkinButtonComponent;

            if (selectedSkin != null)
            {
                Skin type = selectedSkin.Skin;
                SpinnerPause();

                _saveGameManager.PurchaseSkin(type).ContinueWith(t =>
                {
                    SpinnerPause();

                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (t.Result == PurchaseResult.NotEnoughCurrency)
                        {
                            NotEnoughApples();
                        }
                        else if (t.Result == PurchaseResult.Unlocked)
                        {
                            selectedSkin.SetState("default");
                            selectedSkin.Unlocked = true;
                            selectedSkin.SelectSkin();
                            selectedSkin.PlayClickAnim();
                        }
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Free entries (BeldaRex offers, BeldaRex videos, sharing) go straight to the carousel
        /// handlers. Paid entries open the buy pop-up under PopUpPause.
        /// </summary>
        public void ApplePurchaseClicked()
        {
            // Ignored unless the store tab is open.
            if (Tab == UpgradeMenuTabType.Apples)
            {
                UpgradeAppleButtonComponent selectedApple = AppleCarousel.SelectedElement as UpgradeAppleButtonComponent;

                if (selectedApple != null)
                {
                    if (selectedApple.PurchaseType == PurchaseType.BeldaRexApp)
                    {
                        AppleCarousel.BeldaRexApps(selectedApple);
                    }
                    else if (selectedApple.PurchaseType == PurchaseType.BeldaRexVid)
                    {
                        AppleCarousel.BeldaRexVideos(selectedApple);
                    }
                    else if (selectedApple.PurchaseType == PurchaseType.FacebookShare)
                    {
                        AppleCarousel.Share(selectedApple);
                    }
                    else
                    {
                        PopUpPause();
                        _buyApplesPopUp.Show(selectedApple.PurchaseID);
                    }
                }
            }
        }

        public void RestorePurchases(ElementComponent sender)
        {
            // The restore flow runs inside the buy-apples pop-up, so pop-up mode is entered as for
            // a purchase.
            PopUpPause();
            _buyApplesPopUp.Restore();
        }

        public void GetPrestige(ElementComponent sender)
        {
            // The confirmation mode depends on level: 3 and above opens the normal confirmation
            // with the segment's stats, lower levels open the prestige variant.
            if (Tab == UpgradeMenuTabType.Segments && _segmentCarousel.SelectedElement != null)
            {
                PopUpPause();
                if ((_segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent).SegmentStats.Level >= 3)
                {
                    _purchaseConfirm.Show((_segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent).SegmentStats);
                }
                else
                {
                    _purchaseConfirm.ShowGetPrestige((_segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent).SegmentStats);
                }
            }
        }

        public void CheckForFirstVisit()
        {
            // The first-visit tip is shown once per save: the tip is recorded and the save flagged
            // before the pop-up appears, so it never shows again.
            if (!this._saveGameManager.TipsShown.Contains(Tips.UpgradeFirstVisit))
            {
                this._saveGameManager.TipsShown.Add(Tips.UpgradeFirstVisit);
                PopUpPause();
                _firstVisit.Show();
                this._saveGameManager.NeedsToSave = true;
            }
        }

        public void CheckForVIPPopup()
        {
            // VIP players never see this pop-up. Others see it at most once per UTC day, because
            // the date is recorded on every call, even when the pop-up was not shown.
            if (!_saveGameManager.VIP)
            {
                if (DateTime.UtcNow.Date > _saveGameManager.LastStoreVisit)
                {
                    PopUpPause();
                    _vipPopup.Show();
                }
            }

            _saveGameManager.LastStoreVisit = DateTime.UtcNow.Date;
            _saveGameManager.NeedsToSave = true;
        }

        public void ShowInfo(ElementComponent sender)
        {
            // Details exist only for segments and skins; on other tabs the call does nothing.
            switch (Tab)
            {
                case UpgradeMenuTabType.Segments:
                    if (_segmentCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _details.Show(_segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent);
                    }
                    break;
                case UpgradeMenuTabType.Skins:
                    if (_skinCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _details.Show(_skinCarousel.SelectedElement as UpgradeSkinButtonComponent);
                    }
                    break;
            }
        }

        public void ShowPurchaseConfirmation(ElementComponent sender)
        {
            // The store tab has no case here; store items are bought through ApplePurchaseClicked.
            switch (Tab)
            {
                case UpgradeMenuTabType.Segments:
                    if (_segmentCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _purchaseConfirm.Show((_segmentCarousel.SelectedElement as UpgradeSegmentButtonComponent).SegmentStats);
                    }
                    break;
                case UpgradeMenuTabType.Base:
                    if (_baseCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _purchaseConfirm.Show(_baseCarousel.SelectedElement as UpgradeBaseButtonComponent);
                    }
                    break;
                case UpgradeMenuTabType.Expendables:
                    if (_expendableCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _purchaseConfirm.Show(_expendableCarousel.SelectedElement as UpgradeExpendableButtonComponent);
                    }
                    break;
                case UpgradeMenuTabType.Skins:
                    if (_skinCarousel.SelectedElement != null)
                    {
                        PopUpPause();
                        _purchaseConfirm.Show(_skinCarousel.SelectedElement as UpgradeSkinButtonComponent);
                    }
                    break;
            }
        }

        public void RefreshSkinCarousel()
        {
            // The skin buttons are removed and rebuilt from current data, for example after the
            // set of unlocked skins changes.
            this._skinCarousel.Children.Clear();
            this._skinCarousel.SetupChildren();
        }
        #endregion
    }
}
