/*
 * Shows a not-enough-currency popup inside an upgrade menu. Show picks a target state from the
 * currency type and purchase availability, then plays appear. Update moves to that target once the
 * appear animation finishes. The close and buy buttons both end by calling back into the parent
 * menu.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	class PopUpComponent : ElementComponent
	{
		/// <summary>
		/// The state entered after appear finishes. Show overwrites it on each call.
		/// </summary>
		public string GoToState = "notEnoughApples";

		UpgradeMenuComponent _upgradeMenu;
		PurchaseService _purchaseService;

		public PopUpComponent (JalrezaGame game) : base (game)
		{
			_purchaseService = _game.Services.GetService<PurchaseService> ();
		}

		public override void Setup ()
		{
			// The parent must be an upgrade menu because Close and GoToApplesTab call into it, so
			// any other parent throws here.
			_upgradeMenu = ParentElement as UpgradeMenuComponent;
			if (_upgradeMenu == null)
				throw new Exception ("PopupComponent requires a ParentElement that is an UpgradeMenuComonent");
				
			base.Setup ();
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent element = base.CreateChildElement (childElement);


			switch (element.Type) {
			case "closebutton":
				{
					element.OnClickAction = Close;
					break;
				}
			case "buybutton":
				{
					element.OnClickAction = GoToApplesTab;
					break;
				}
			}
			return element;
		}

		public void GoToApplesTab (ElementComponent element)
		{
			// Closes first, so the parent's PopUpPause call runs just as it does for the close
			// button, then switches the menu to its apples tab.
			Close(element);
			_upgradeMenu.TabApples (element);
		}

		public void Close (ElementComponent element)
		{
			_upgradeMenu.PopUpPause ();
			SetState ("disappear");
		}

		public void Show (CurrencyType currencyType)
		{
			if (currencyType == CurrencyType.Apples || currencyType == CurrencyType.Default) {
				GoToState = "notEnoughApples";
			} else {
				if (!_game.DisableIAPs && _purchaseService.Supported) {
					GoToState = "notEnoughStarfruit";
				} else {
					GoToState = "notEnoughStarfruitNoPurchase";
				}
			}
			SetState ("appear");
		}

		public override void Update ()
		{
			base.Update ();
			// Back closes the popup from any state other than default. Null is passed because no
			// button sent it.
			if (CurrentState.Name != "default" && _inputManager.IsKeyJustPressed (Keys.Back)) {
				Close (null);
			}
			if (StateComponent != null && CurrentState.Name == "appear" && StateComponent.Finished)
			{
				SetState (GoToState);
			}
		}
	}
}
