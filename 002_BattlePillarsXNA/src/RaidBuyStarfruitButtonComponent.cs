/*
 * Button in the raid's "not enough" popup that sells starfruit. Its cost text fills the starfruit
 * count and price from the popup, or shows the "sorry" string when nothing can be bought. In that
 * case the button also does not gray on press and ignores clicks.
 */
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class RaidBuyStarfruitButtonComponent : ElementComponent
	{
		LanguageService _languageService;
		private RaidNotEnoughComponent _notEnoughPopup;

		public RaidBuyStarfruitButtonComponent(JalrezaGame game, RaidNotEnoughComponent notEnoughPopup)
			: base(game)
		{
			_languageService = game.Services.GetService<LanguageService>();
			_notEnoughPopup = notEnoughPopup;
		}

		public override void Setup()
		{
			// Set before base.Setup so the setup sees the flag already disabled.
			if (!_notEnoughPopup.CanBuyStarfruit)
			{
				GrayOnPressed = false;
			}
			base.Setup();
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent toc = new TextObjectComponent(_game)
										  {
												TextObject = textObject,
												ParentElement = this
											};

			if (textObject.Type == "cost")
			{
				// Only text objects of type "cost" get their text through CostText.
				toc.TextOverride = CostText;
			}

			toc.Setup();
			_stateComponent.Children.Add(toc);
			return toc;
		}

		public string CostText(string key)
		{
			string s = _languageService.GetString(key);

			// Fills the <STARFRUIT> and <COST> placeholders of the localized string; otherwise the
			// whole text is replaced by the "sorry" string.
			if (_notEnoughPopup.CanBuyStarfruit)
			{
				s = s.Replace("<STARFRUIT>", _notEnoughPopup.StarfruitToBuy.ToString());
				s = s.Replace("<COST>", _notEnoughPopup.PriceOfStarfruit);
			}
			else
			{
				s = _languageService.GetString("sorry");
			}
			return s;
		}

		public override void OnClick()
		{
			if (_notEnoughPopup.CanBuyStarfruit)
			{
				base.OnClick();
			}
		}
	}
}
