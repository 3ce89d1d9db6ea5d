/*
 * Holds the two popups used by the raid setup menu. RaidNoBattlefliesPopupComponent just appears
 * and disappears, disabling itself when its disappear animation finishes. RaidNotEnoughComponent
 * opens when the upgrade costs more starfruit than the player has. It computes the shortfall and
 * picks a purchase ID, and it may look up the in-app price with a five-second fallback, going from
 * appear through spinning to buy, or straight from appear to buy. Buying runs the purchase,
 * credits it, retries the upgrade and ends in a success or failure state.
 */
using System;
using Android.Graphics.Drawables;
using System.Threading.Tasks;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;
using AnimationState = Jalreza.XNA.AnimationState;

namespace BattlePillars.XNA
{
    public class RaidNoBattlefliesPopupComponent : ElementComponent
    {
        private RaidSetupMenuComponent _menu;

        public RaidNoBattlefliesPopupComponent(JalrezaGame game, RaidSetupMenuComponent menu) : base(game)
        {
            _menu = menu;
        }

        public override ElementComponent CreateChildElement(Jalreza.Core.ChildElement childElement)
        {
            ElementComponent childElementComponent = _builder.CreateElementComponent(childElement, this);
            if (childElement.Type == "confirmbutton")
            {
                // The confirm button closes the popup once its click animation finishes.
                childElementComponent.OnClickFinishedAction = Close;
            }
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);
            RefreshChildElement(childElementComponent);
            return childElementComponent;
        }

        public void Show()
        {
            Enabled = true;
            SetState("appear");
        }

        public void Close(ElementComponent sender = null)
        {
            SetState("disappear");
        }

        public override void Update()
        {
            base.Update();

			// The popup disables itself only after the disappear animation has finished, so that
			// animation plays out.
			if (_stateComponent != null && IsState("disappear") && _stateComponent.Finished)
			{
				Enabled = false;
			}
        }
    }

	public class RaidNotEnoughComponent : ElementComponent
	{
		private RaidSetupMenuComponent _raidSetup;
		private SaveGameManager _saveGameManager;
		private Jalreza.Core.LanguageService _languageService;
		private PurchaseService _purchaseService;

		/// <summary>
		/// _onAppearState is where "appear" leads once it finishes; _onGetPurchaseState is the
		/// state entered when the price lookup ends.
		/// </summary>
		private string _onAppearState;
		private string _onGetPurchaseState;

		public int UpgradeCost;

		/// <summary>
		/// Starfruit shortfall for the next upgrade, also shown in the insufficient-starfruit text.
		/// </summary>
		private int _neededCurrency;
		private string _purchaseID;
		private int _starfruitToBuy;
		private string _priceOfStarfruit;

		/// <summary>
		/// While set, a price lookup is pending; _purchaseLookupTimeLeft is the seconds left before
		/// Update gives up on it.
		/// </summary>
		private bool _tryingGetPurchase;
		private float _purchaseLookupTimeLeft;

		/// <summary>
		/// Read when the buy button is created, which decides whether clicking it starts a
		/// purchase.
		/// </summary>
		public bool CanBuyStarfruit;

		public int StarfruitToBuy
		{
			get { return _starfruitToBuy; }
		}

		public string PriceOfStarfruit
		{
			get { return _priceOfStarfruit; }
		}

		public RaidNotEnoughComponent(BattlepillarsGame game, RaidSetupMenuComponent raidSetup) : base(game)
		{
			_raidSetup = raidSetup;
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			_languageService = game.Services.GetService<Jalreza.Core.LanguageService>();
			_purchaseService = game.Services.GetService<PurchaseService>();
		}

		public override ElementComponent CreateChildElement(Jalreza.Core.ChildElement childElement)
		{
			ElementComponent childElementComponent;
			Jalreza.Core.Element element = _binaryLoader.LoadElement(childElement.File);

			switch (childElement.Type)
			{
				case "closebutton":
					childElementComponent = new ElementComponent(_game as BattlepillarsGame);
					// The close button reacts on click, without waiting for a finished action.
					childElementComponent.OnClickAction = Close;
					break;
				case "buyStarfruitButton":
					childElementComponent = new RaidBuyStarfruitButtonComponent(_game as BattlepillarsGame, this);
					// The click handler is attached only if buying was possible at the time this
					// child was created.
					if (CanBuyStarfruit)
					{
						childElementComponent.OnClickFinishedAction = TryBuyStarfruit;
					}
					break;
				default:
					childElementComponent = new ElementComponent(_game as BattlepillarsGame);
					break;
			}

			childElementComponent.Element = element;
			childElementComponent.ChildElement = childElement;
			childElementComponent.ParentElement = this;
			childElementComponent.Setup();

			_stateComponent.Children.Add(childElementComponent);
			_childElementComponents.Add(childElementComponent);

			return childElementComponent;
		}

		public override void Update()
		{
			base.Update();

			// When an animation ends, "appear" moves on to _onAppearState and "disappear" disables
			// the popup.
			if (_stateComponent != null && _stateComponent.Finished)
			{
				if (CurrentState.Name == "appear")
				{
					SetState(_onAppearState);
				}
				else if (CurrentState.Name == "disappear")
				{
					Enabled = false;
				}
			}

			// Once the five-second lookup window runs out, GetPurchase(null) moves to the buy
			// state with no price.
			if (_tryingGetPurchase)
			{
				if (_purchaseLookupTimeLeft > 0)
				{
					_purchaseLookupTimeLeft -= _game.Elapsed;
					return;
				}
				if (_tryingGetPurchase)
				{
					GetPurchase(null);
				}
			}
		}

		public void TryBuyStarfruit(ElementComponent sender)
		{
			SetState("spinning");
			_purchaseService.Purchase(_purchaseID).ContinueWith(t =>
				{
					if (!t.IsFaulted && !t.IsCanceled)
					{
						_saveGameManager.PurchaseSuccessful(_purchaseID, true);
						// A successful store purchase is credited first, then the raid upgrade is
						// attempted again. The inner task is unwrapped so the next step sees the
						// upgrade result.
						return _saveGameManager.PurchaseRaidUpgrade();
					}
					// A failed or canceled purchase becomes an Error result, so the chain still
					// reaches the failure state.
					return Task.Factory.StartNew(() => PurchaseResult.Error);
				}).Unwrap().ContinueWith(t =>
				{
					// Only a Success result counts; any other result, fault or cancel shows
					// "failure".
					if (!t.IsFaulted && !t.IsCanceled && t.Result == PurchaseResult.Success)
					{
						SetState("success");
						_raidSetup.UpgradeSuccess();
					}
					else
					{
						SetState("failure");
					}
				}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		public void GetPurchase(Purchase purchase)
		{
			// A lookup is acted on only while pending, so the first of the lookup result and the
			// timeout wins and later calls change nothing. A non-empty price makes buying
			// possible.
			CanBuyStarfruit = false;

			if (_tryingGetPurchase)
			{
				if (purchase != null && _tryingGetPurchase)
				{
					if (!string.IsNullOrEmpty(purchase.Price))
					{
						_priceOfStarfruit = purchase.Price;
						CanBuyStarfruit = true;
					}
				}
				SetState(_onGetPurchaseState);
				_tryingGetPurchase = false;
			}
		}

		public override TextObjectComponent CreateTextObject(Jalreza.Core.TextObject textObject)
		{
			TextObjectComponent textObjectComponent = new TextObjectComponent(_game) {
				ParentElement = this,
				TextObject = textObject,
			};
			if (textObject.Type == "insufficientstarfruit")
			{
				textObjectComponent.TextOverride = InsufficientStarfruitText;
			}

			textObjectComponent.Setup();
			_stateComponent.Children.Add(textObjectComponent);
			return textObjectComponent;
		}

		public void Close(ElementComponent element = null)
		{
			// Closing is ignored while the popup is still appearing or spinning.
			if (IsState("success") || IsState("buy") || IsState("failure"))
			{
				SetState("disappear");
			}
		}

		public void Show(TaskScheduler context)
		{
			Enabled = true;
			// Cost of the next upgrade level.
			UpgradeCost = Constants.GetRaidUpgradeCost(_saveGameManager.RaidUpgrades + 1);
			_onAppearState = "spinning";
			_onGetPurchaseState = "buy";

			// For example, a cost of 30 with 12 starfruit gives a shortfall of 18, which chooses
			// the purchase ID and the amount offered.
			_neededCurrency = UpgradeCost - _saveGameManager.PlayerStarFruit;

			_purchaseID = Constants.GetPurchaseIDForCurrency(_neededCurrency, CurrencyType.StarFruit);
			_starfruitToBuy = _saveGameManager.GetAmountForPurchaseID(_purchaseID);

			// The price is looked up only when in-app purchases are enabled and supported and the
			// shortfall is under 100. Otherwise "appear" leads straight to "buy" and buying stays
			// off.
			if (!_game.DisableIAPs && _purchaseService.Supported && _neededCurrency < 100)
			{
				_tryingGetPurchase = true;
				_purchaseLookupTimeLeft = 5f;

				try
				{
					_purchaseService.GetPurchase(_purchaseID).ContinueWith(t =>
						{
							// The lookup continuation runs on the context passed in by the menu
							// and stops the menu's spinner before handling the result.
							_raidSetup.StopSpinner();

							if (t.IsFaulted || t.IsCanceled)
							{
								GetPurchase(null);
							}
							else
							{
								GetPurchase(t.Result);
							}
						},
						context);
				}
				catch (Exception)
				{
					CanBuyStarfruit = false;

					_onAppearState = _onGetPurchaseState;
				}
			}
			else
			{
				CanBuyStarfruit = false;

				_onAppearState = _onGetPurchaseState;
			}

			SetState("appear");
		}

		public override void Draw()
		{
			base.Draw();
		}

		public string InsufficientStarfruitText(string key)
		{
			string text = _languageService.GetString(key);
			// The <STARFRUIT> placeholder in the localized text is replaced with the shortfall.
			text = text.Replace("<STARFRUIT>", _neededCurrency.ToString());

			return text;
		}

		public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
		{
			SpriteComponent spriteComponent = _builder.CreateSpriteComponent(sprite, this);
			if (sprite.Type == "treetop")
			{
				// The tree top is tinted with the colour of the next raid level.
				spriteComponent.Color = spriteComponent.RenderColor = Constants.GetTreeColorFromRaidLevel(_saveGameManager.RaidUpgrades + 1);
				spriteComponent.CalculateRenderColor();
			}
			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}
	}
}
