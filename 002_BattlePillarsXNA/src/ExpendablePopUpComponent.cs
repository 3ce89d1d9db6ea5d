/*
 * Runs the pop-up that sells an expendable for apples and, when the player has too few apples,
 * offers an apple pack from the store. Show picks the states. With enough apples, the pop-up plays
 * "appear" and then the per-type offer. Otherwise it works out the shortfall and purchase ID and
 * queries the store behind a five-second spinner, and GetPurchase then moves to the per-type buy
 * state. Update handles the end of "appear" and the timeout. The buttons built in
 * CreateChildElement read AppleCost, ApplesToBuy, PriceOfApples and CanBuyApples.
 */
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using System.Threading.Tasks;
using System;

namespace BattlePillars.XNA
{
	public class ExpendablePopUpComponent : ElementComponent
	{
		#region Fields

		private BattlefieldGameState _battlefield;
		private SaveGameManager _saveGameManager;
		private LanguageService _languageService;
		private PurchaseService _purchaseService;
		private ExpendableType _expendableType;
		private string _onAppearState;
		private string _onGetPurchaseState;
		public int AppleCost;
		private int _neededCurrency;
		private string _purchaseID;
		private int _applesToBuy;
		public int ApplesToBuy
		{
			get
			{
				return _applesToBuy;
			}
		}

		private string _priceOfApples;
		public string PriceOfApples
		{
			get
			{
				return _priceOfApples;
			}
		}
		/// <summary>
		/// True while a store price query is pending; GetPurchase acts only while it is set, so the
		/// first answer or the timeout wins.
		/// </summary>
		private bool _tryingGetPurchase;
		/// <summary>
		/// Seconds left before Update gives up on the price query.
		/// </summary>
		private float _spinning;
		public bool CanBuyApples;

		#endregion

		public ExpendablePopUpComponent (BattlepillarsGame game, BattlefieldGameState battlefield) : base (game)
		{
			_battlefield = battlefield;
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_languageService = _game.Services.GetService<LanguageService>();
			_purchaseService = _game.Services.GetService<PurchaseService>();
		}

		#region BuildElement

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			var element = _binaryLoader.LoadElement(childElement.File);
			ElementComponent elementComponent;

			switch (childElement.Type)
			{
				case "closebutton":
					elementComponent = new ElementComponent(_game as BattlepillarsGame);
					elementComponent.OnClickAction = Close;
					break;
				case "expendableBuyButton":
					elementComponent = new ExpendableBuyButtonComponent(_game as BattlepillarsGame, this);
					elementComponent.OnClickFinishedAction = BuyExpendable;
					break;
				case "expendableBuyApplesButton":
					elementComponent = new ExpendableBuyApplesButtonComponent(_game as BattlepillarsGame, this);
					// The buy-apples click is wired only if a price was already found, so
					// CanBuyApples must be settled before this child is built.
					if (CanBuyApples)
					{
						elementComponent.OnClickFinishedAction = TryBuyApples;
					}
					break;

				default:
					elementComponent = new ElementComponent(_game as BattlepillarsGame);
					break;
			}

			elementComponent.Element = element;
			elementComponent.ChildElement = childElement;
			elementComponent.ParentElement = this;
			elementComponent.Setup();

			_stateComponent.Children.Add(elementComponent);
			_childElementComponents.Add(elementComponent);
			return elementComponent;
		}

		#endregion

		#region Update

		public override void Update ()
		{
			base.Update ();

			// Once "appear" finishes, switches to the state chosen in Show.
			if (_stateComponent != null && CurrentState.Name == "appear" && _stateComponent.Finished) {
				SetState (_onAppearState);
			}

			if (_tryingGetPurchase) {
				// Counts down the spinner; at zero the query is treated as failed through
				// GetPurchase(null).
				if (_spinning > 0) {
					_spinning -= _game.Elapsed;
				} else if (_tryingGetPurchase) {
					GetPurchase (null);
				}
			}
		}

		public void TryBuyApples(ElementComponent sender)
		{
			SetState ("spinning");
			// Buys the pack, records the store purchase, then spends apples on the expendable; the
			// final step runs on the captured synchronization context, where the state is set.
			_purchaseService.Purchase (_purchaseID).ContinueWith( t => 
				{
					if (!t.IsFaulted && !t.IsCanceled) 
					{
						_saveGameManager.PurchaseSuccessful(_purchaseID, true);
						return _saveGameManager.PurchaseExpendable (_expendableType);
					} 
					else 
					{
						// A failed or canceled store purchase becomes an Error result, so both
						// paths yield a PurchaseResult task for Unwrap.
						return Task.Factory.StartNew<PurchaseResult>(() => {return PurchaseResult.Error;});
					}
				}
																).Unwrap().ContinueWith( t =>
					{
						// Only a completed Success result shows "success"; a fault anywhere in the
						// chain shows "failure".
						if (!t.IsFaulted && !t.IsCanceled && t.Result == PurchaseResult.Success) 
						{
							SetState ("success");
						} else
						{
							SetState ("failure");
						}
					}, TaskScheduler.FromCurrentSynchronizationContext	());

		}

		public void BuyExpendable(ElementComponent sender)
		{
			_saveGameManager.PurchaseExpendable (_expendableType);
			_battlefield.HideExpendablePopUp ();
		}

		public void GetPurchase(Purchase purchase)
		{
			// Cleared on every call, even when the query is no longer pending.
			CanBuyApples = false;
			if (_tryingGetPurchase) {
				if (purchase != null) {
					// An offer counts only with a non-empty store price.
					if (_tryingGetPurchase && !string.IsNullOrEmpty (purchase.Price)) {
						_priceOfApples = purchase.Price;
						CanBuyApples = true;
					}
				}
				SetState (_onGetPurchaseState);
				_tryingGetPurchase = false;
			}
		}

		#endregion

		#region TextObjects

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			var text = new TextObjectComponent(_game) { ParentElement = this, TextObject = textObject };

			if (textObject.Type == "insufficientapples") {
				text.TextOverride = InsufficientApplesText;
			}

			text.Setup();

			_stateComponent.Children.Add(text);
			return text;
		}

		#endregion

		public void Close(ElementComponent element)
		{
			_battlefield.HideExpendablePopUp();
		}

		public void Show(ExpendableType expendableType)
		{
			_expendableType = expendableType;
			AppleCost = Constants.ExpendableCost[_expendableType];
			// With enough apples, goes straight to the per-type offer without a store query.
			if (_saveGameManager.PlayerApples >= AppleCost) {
				switch (expendableType) {
					case ExpendableType.Bird:
						_onAppearState = "bird";
						break;
					case ExpendableType.Squirrel:
						_onAppearState = "leaf";
						break;
					case ExpendableType.Turtle:
						_onAppearState = "turtle";
						break;
				}
				CanBuyApples = false;
			}
			else 
			{
				_onAppearState = "spinning";
				switch (expendableType)
				{
					case ExpendableType.Bird:
						_onGetPurchaseState = "birdbuy";
						break;
					case ExpendableType.Squirrel:
						_onGetPurchaseState = "leafbuy";
						break;
					case ExpendableType.Turtle:
						_onGetPurchaseState = "turtlebuy";
						break;
				}
			    // With AppleCost 30 and 12 apples owned, the shortfall is 18, which picks the
			    // purchase ID and the pack size.
			    _neededCurrency = AppleCost - _saveGameManager.PlayerApples;
				_purchaseID = Constants.GetPurchaseIDForCurrency (_neededCurrency, CurrencyType.Apples);
				_applesToBuy = _saveGameManager.GetAmountForPurchaseID (_purchaseID);
				// The store query is skipped when IAPs are disabled or unsupported, or in
				// multiplayer; the pop-up then goes straight to the buy state with no apple offer.
				if (!_game.DisableIAPs && _purchaseService.Supported && _battlefield.SetupConditions.GameMode != GameMode.Multiplayer) {
					_tryingGetPurchase = true;
					_spinning = 5;
					// A synchronous throw from GetPurchase is handled like the skipped case.
					try {
						_purchaseService.GetPurchase (_purchaseID).ContinueWith( t =>
							{
								if (t.IsFaulted || t.IsCanceled) {

									GetPurchase (null);

								} else 
								{
									GetPurchase (t.Result); 
								}
							}, TaskScheduler.FromCurrentSynchronizationContext	());
					} catch {
						CanBuyApples = false;
						_onAppearState = _onGetPurchaseState;
					}
				} else {
					CanBuyApples = false;
					_onAppearState = _onGetPurchaseState;
				}


			}
			SetState("appear");
		}

		public override void Draw()
		{
			base.Draw();
		}

		public string InsufficientApplesText(string key)
		{
			string text = _languageService.GetString(key);
			// Shows the shortfall computed in Show, not the full cost.
			text = text.Replace ("<APPLES>", _neededCurrency.ToString ());
			return text;
		}
	}
}
