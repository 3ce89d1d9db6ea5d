/*
 * Builds the carousel of apple-shop offers, one button per PurchaseType that passes the
 * save-state, platform and service checks, and keeps it in step with the upgrade menu. Selection
 * changes and finished clicks are passed to the menu, which shows the chosen offer and handles the
 * purchase. The two share handlers run the share first, update the carousel on the synchronization
 * context, and then credit the reward apples and save. After a purchase elsewhere sets
 * CheckToRemovePurchases, the next Update drops the offers the save state no longer allows, and
 * the remaining buttons are renumbered.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using System.Threading.Tasks;

namespace BattlePillars.XNA
{
    public class UpgradeAppleCarousel : CarouselComponent
    {
        private BattlepillarsGame _bpGame;
        private SaveGameManager _saveGameManager;
        private UpgradeMenuComponent _upgradeMenu;
        private BeldarexService _beldaRexService;
        private FacebookService _facebookService;
        /// <summary>
        /// Kept so that a finished share or a later purchase can remove these particular buttons.
        /// Each one stays null when its button was filtered out in SetupChildren.
        /// </summary>
        private ElementComponent _facebookShareButton;
        private ElementComponent _bundleButton;
        private ElementComponent _disableAdsButton;
        private LanguageService _languageService;
        private SharingService _shareService;
        private GoogleAnalyticsService _googleAnalytics;

        /// <summary>
        /// Set from outside after a purchase or restore. Update acts on it once and then clears it.
        /// </summary>
        public bool CheckToRemovePurchases;


        public UpgradeAppleCarousel(JalrezaGame game, UpgradeMenuComponent upgradeMenu)
            : base(game)
        {
            _bpGame = game as BattlepillarsGame;
            _upgradeMenu = upgradeMenu;
            _beldaRexService = _game.Services.GetService<BeldarexService>();
            _facebookService = _game.Services.GetService<FacebookService>();
            _languageService = _game.Services.GetService<LanguageService>();
            _shareService = _game.Services.GetService<SharingService>();
            _googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();
        }

        public override void Setup()
        {
            // Fetched before base.Setup() because SetupChildren and Update both read it, so
            // neither may run before this assignment.
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            // This is the fallback starting position. SetupChildren overwrites it with the index
            // of the bundle button or the Starfruit1 button.
            _startingPosition = 1f;
            base.Setup();
        }

        public override void SetupChildren()
        {
            // index counts only the buttons actually added, so CarouselPosition values run from 0
            // to n-1 without gaps.
            var index = 0;
            UpgradeAppleButtonComponent btn;

            foreach (PurchaseType type in Enum.GetValues(typeof(PurchaseType)))
            {

                switch (type)
                {
                    // The Apples2 to Apples6 types get no button and do not advance index.
                    case PurchaseType.Apples2:
                    case PurchaseType.Apples3:
                    case PurchaseType.Apples4:
                    case PurchaseType.Apples5:
                    case PurchaseType.Apples6:
                        break;

                    default:

                        // The start position is the index that the bundle (when on offer) or
                        // Starfruit1 will take. For example, if three buttons were added before
                        // Bundle, the carousel starts at 3. Each of these types passes every later
                        // filter in its own case, so its button really lands at that index.
                        if (_saveGameManager.BundleAvailable)
                        {
                            if (type == PurchaseType.Bundle)
                            {
                                _startingPosition = (float)index;
                            }
                        }
                        else 
                        {
                            if (type == PurchaseType.Starfruit1)
                            {
                                _startingPosition = (float)index;
                            }
                        }

                        // Beldarex entries appear only when Beldarex is supported, and the app offer
                        // also needs website support; every non-Beldarex type passes this test.
                        if (
                            (type != PurchaseType.BeldaRexApp && type != PurchaseType.BeldaRexVid) ||
                            (_beldaRexService.Supported && (_beldaRexService.OpenWebsiteSupported || type != PurchaseType.BeldaRexApp))
                            )
                        {

                            // The Facebook share offer is hidden once its reward has been claimed,
                            // or when social features are disabled.
                            if (!(type == PurchaseType.FacebookShare && (_saveGameManager.UpgradeFacebookShared || _game.DisableSocial)))
                            {
                                // The bundle is listed only while BundleAvailable is true.
                                if (!(type == PurchaseType.Bundle && !_saveGameManager.BundleAvailable))
                                {
                                    // The disable-ads offer is hidden when ads are already off or
                                    // when the game uses reward ads.
                                    if (!(type == PurchaseType.DisableAds && (_saveGameManager.AdsDisabled || _bpGame.RewardAds)))
                                    {

                                        btn = new UpgradeAppleButtonComponent(_game, type, this);
                                        btn.ElementFile = "upgradeapplebutton";
                                        // Every button's finished click goes to
                                        // PurchaseSelectedElement, whatever its type.
                                        btn.OnClickFinishedAction = PurchaseSelectedElement;
                                        btn.CarouselPosition = index;
                                        btn.Setup();
                                        Children.Add(btn);

                                        if (type == PurchaseType.FacebookShare)
                                        {
                                            _facebookShareButton = btn;
                                        }
                                        if (type == PurchaseType.Bundle)
                                        {
                                            _bundleButton = btn;
                                        }
                                        if (type == PurchaseType.DisableAds)
                                        {
                                            _disableAdsButton = btn;
                                        }

                                        index++;
                                    }
                                }
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the menu's selected item matched to the carousel's selection. PostAddChildren and
        /// PostRemoveChildren also call it.
        /// </summary>
        public override void OnSelectedElementChanged()
        {
            base.OnSelectedElementChanged();
            _upgradeMenu.SetSelectedItem(SelectedElement);
        }

        /// <summary>
        /// The element argument is ignored. The menu is only told that an apple purchase was
        /// clicked, and the element itself is not passed on.
        /// </summary>
        public void PurchaseSelectedElement(ElementComponent element)
        {
            _upgradeMenu.ApplePurchaseClicked();
        }

        public void BeldaRexApps(ElementComponent sender)
        {
            _beldaRexService.OpenWebsite();
        }

        public void BeldaRexVideos(ElementComponent sender)
        {
            _beldaRexService.OpenOfferwall();
        }

        /// <summary>
        /// On success, the first continuation removes the share button and scrolls back to the
        /// start. The second continuation then credits the FacebookShare apple amount, sets
        /// UpgradeFacebookShared and saves, so a rebuilt carousel leaves this offer out.
        /// </summary>
        public void FacebookShare(ElementComponent sender)
        {
            _facebookService.Share(
                "http://www.gamestudio.example/games/battlepillars#download",
                "http://share.gamesite.example/images/share/shareimage.jpg",
                _languageService.GetString("battlepillars"),
                _languageService.GetString("sharedescription", true))
                .ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        _facebookShareButton.Enabled = false;
                        Remove(_facebookShareButton);
                        ScrollToPosition(0);
                    }
                    else
                    {
                        System.Console.WriteLine(t.Exception.InnerException.StackTrace);
                    }

                    
                    // Returning the share task and unwrapping it lets the next continuation see
                    // the original share's fault or cancellation. As a result, apples are credited
                    // only for a completed share.
                    return t;
                    
                },
                TaskScheduler.FromCurrentSynchronizationContext()
                ).Unwrap().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        _saveGameManager.AddApples(_saveGameManager.GetAmountFromPurchaseType(PurchaseType.FacebookShare));
                        _saveGameManager.UpgradeFacebookShared = true;
                        _saveGameManager.Save();
                    }
                }
                );
        }
        /// <summary>
        /// Follows the same flow as FacebookShare but goes through the general sharing service. The
        /// Facebook button may not exist here, hence the null check. The reward is also reported to
        /// analytics before the apples are added.
        /// </summary>
        public void Share(ElementComponent sender)
        {
            _shareService.Share(
                "http://share.gamesite.example/images/share/shareimage.jpg", 
                _languageService.GetString("battlepillars") + " " + _languageService.GetString("sharedescription", true) + " http://www.gamestudio.example/games/battlepillars#download"
                )
                .ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (_facebookShareButton != null)
                        {
                            _facebookShareButton.Enabled = false;
                            Remove(_facebookShareButton);
                        }

                        ScrollToPosition(0);
                    }
                    else
                    {
                        // Reading Exception marks the task's exception as observed, so a failed
                        // share is not raised later as an unobserved task exception.
                        _ = t.Exception;
                    }


                    return t;

                },
                TaskScheduler.FromCurrentSynchronizationContext()
                ).Unwrap().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        var amount = _saveGameManager.GetAmountFromPurchaseType(PurchaseType.FacebookShare);
                        _googleAnalytics.RewardCurrency(amount, "Facebook Share Apples");
                        _saveGameManager.AddApples(amount);
                        _saveGameManager.UpgradeFacebookShared = true;
                        _saveGameManager.Save();
                    }
                }
                );
        }

        /// <summary>
        /// After children are added, CarouselPosition is renumbered from 0 to n-1 in child order,
        /// so each button's position matches its slot.
        /// </summary>
        protected override void PostAddChildren()
        {
            base.PostAddChildren();

            var index = 0;
            foreach (UpgradeAppleButtonComponent child in Children)
            {
                child.CarouselPosition = index;
                index++;
            }

            OnSelectedElementChanged();
        }

        /// <summary>
        /// Renumbering after a removal closes the gap. For example, removing the second of four
        /// buttons leaves positions 0, 1, 2 instead of 0, 2, 3.
        /// </summary>
        protected override void PostRemoveChildren()
        {
            base.PostRemoveChildren();

            var index = 0;
            foreach (UpgradeAppleButtonComponent child in Children)
            {
                child.CarouselPosition = index;
                index++;
            }

            OnSelectedElementChanged();
        }

        public override void Update()
        {
            base.Update();

            // A VIP save removes the bundle, and disabled ads remove the disable-ads offer. The
            // remaining buttons are reset to their default state, and the flag is cleared so this
            // runs once per request.
            if (CheckToRemovePurchases)
            {
                if (_saveGameManager.VIP && _bundleButton != null)
                {
                    Remove(_bundleButton);
                }
                if (_saveGameManager.AdsDisabled && _disableAdsButton != null)
                {
                    Remove(_disableAdsButton);
                }
                foreach (UpgradeAppleButtonComponent element in Children)
                {
                    element.SetState("default", true);
                }

                CheckToRemovePurchases = false;
            }
        }
    }
}
