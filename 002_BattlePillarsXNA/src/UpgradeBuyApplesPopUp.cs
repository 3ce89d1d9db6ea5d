/*
 * A popup that runs an in-app purchase or a purchase restore and shows its progress through named
 * states. Show and Restore both play appear first. Update then switches to the state stored in
 * _onAppearState: spinning while the store works, or failure when purchases are unavailable. The
 * store continuation sets success or failure on the synchronization context. On success it also
 * flags the apple carousel to drop offers that no longer apply and refreshes the skin carousel.
 * Close plays disappear and informs the menu through PopUpPause.
 */
using System;
using System.Threading.Tasks;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class UpgradeBuyApplesPopUp : ElementComponent
    {
        UpgradeMenuComponent _upgradeMenu;
        private SaveGameManager _saveGameManager;
        private PurchaseService _purchaseService;
        private string _onAppearState;
        private String _purchaseID;
        private CurrencyType _currencyTypeToBuy;
        private int _currencyAmountToBuy;
        /// <summary>
        /// This is only ever set to false, and only when purchases are disabled or unsupported.
        /// </summary>
        public bool CanBuyApples;

        public CurrencyType CurrencyTypeToBuy
        {
            get { return _currencyTypeToBuy; }
        }

        public int CurrencyAmountToBuy
        {
            get { return _currencyAmountToBuy; }
        }


        public UpgradeBuyApplesPopUp(JalrezaGame game, UpgradeMenuComponent upgradeMenu)
            : base(game)
        {
            _upgradeMenu = upgradeMenu;
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            _purchaseService = game.Services.GetService<PurchaseService>();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            var comp = base.CreateChildElement(childElement);

            switch (childElement.Type)
            {
                case "closebutton":
                    comp.OnClickAction = Close;
                    break;
            }

            return comp;
        }

        public override void Update()
        {
            base.Update();

            // Once the appear animation has finished, the popup switches to the state chosen by
            // Show or Restore.
            if (_stateComponent != null && CurrentState.Name == "appear" && _stateComponent.Finished)
            {
                SetState(_onAppearState);
            }

            // Back closes the popup only once a result is shown, not while the store request is
            // still spinning.
            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                if (IsState("success") || IsState("failure"))
                {
                    Close();
                }
            }
        }


        public void BuyApples(bool result)
        {

        }

        public void Close(ElementComponent sender = null)
        {
            SetState("disappear");
            _upgradeMenu.PopUpPause();
        }

        public void Show(string purchaseID)
        {
            _onAppearState = "spinning";
            _purchaseID = purchaseID;
            // The amount and currency are stored before the store call, for the CurrencyTypeToBuy
            // and CurrencyAmountToBuy getters.
            _currencyAmountToBuy = _saveGameManager.GetAmountForPurchaseID(_purchaseID);
            _currencyTypeToBuy = Constants.GetCurrencyTypeFromPurchaseID(purchaseID);

            if (_game.DisableIAPs || !_purchaseService.Supported)
            {
                CanBuyApples = false;
                _onAppearState = "failure";
                SetState("appear");
            }
            else
            {
                SetState("appear");
                // A failed or cancelled store task is passed through unchanged. Otherwise the save
                // manager's PurchaseSuccessful task is used, and Unwrap lets the last continuation
                // see whichever of the two tasks was chosen.
                _purchaseService.Purchase(_purchaseID).ContinueWith(t => t.IsFaulted || t.IsCanceled ? t : _saveGameManager.PurchaseSuccessful(purchaseID))
                    .Unwrap().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        SetState("success");
                        _upgradeMenu.AppleCarousel.CheckToRemovePurchases = true;
                        _upgradeMenu.RefreshSkinCarousel();
                    }
                    else
                    {
                        SetState("failure");
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        public void Restore()
        {
            _onAppearState = "spinning";

            if (_game.DisableIAPs || !_purchaseService.Supported)
            {
                CanBuyApples = false;
                _onAppearState = "failure";
                SetState("appear");
            }
            else
            {
                // fail is set in the first continuation and read in the second, which only starts
                // after the first has returned.
                bool fail = false;
                SetState("appear");
                _purchaseService.RestorePurchases().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        var result = t.Result;

                        // A null or empty restore result counts as a failure even though the store
                        // task succeeded. The task is passed through so that the final
                        // continuation still runs and shows failure.
                        if (result == null || result.Length == 0)
                        {
                            fail = true;
                            return (Task)t;
                        }

                        return _saveGameManager.RestorePurchases(result);
                    }

                    return t;
                }).Unwrap().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (fail)
                        {
                            SetState("failure");
                            return;
                        }

                        SetState("success");
                        if (_upgradeMenu != null)
                        {
                            if (_upgradeMenu.AppleCarousel != null)
                            {
                                _upgradeMenu.AppleCarousel.CheckToRemovePurchases = true;
                            }
                            _upgradeMenu.RefreshSkinCarousel();
                        }
                    }
                    else
                    {
                        SetState("failure");
                    }

                    
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
