/*
 * Drives the pop-up button that buys apples through the pop-up's store purchase. Its cost label
 * and click handling both depend on the pop-up's CanBuyApples flag, which must already be decided
 * when Setup and the text overrides run.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class ExpendableBuyApplesButtonComponent : ElementComponent
	{
		#region Fields

		private LanguageService _languageService;
		ExpendablePopUpComponent _expendablePopUp;

		#endregion

		public ExpendableBuyApplesButtonComponent (JalrezaGame game, ExpendablePopUpComponent expendablePopUp) : base (game)
		{
			_languageService = _game.Services.GetService<LanguageService>();
			_expendablePopUp = expendablePopUp;
		}

		public override void Setup ()
		{
			// Without an offer, pressing the button does not gray it.
			if (!_expendablePopUp.CanBuyApples) {
				GrayOnPressed = false;
			}

			base.Setup ();
		}

		#region TextObjects

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			var text = new TextObjectComponent(_game) { TextObject = textObject, ParentElement = this };

			if (textObject.Type == "cost") {
				text.TextOverride = CostText;
			}

			text.Setup();

			_stateComponent.Children.Add(text);
			return text;
		}

		public string CostText(string key)
		{
			string text = _languageService.GetString(key);

			// Fills the <APPLES> and <COST> placeholders from the pop-up; otherwise the whole
			// label is replaced by the "sorry" string.
			if (_expendablePopUp.CanBuyApples) {
				text = text.Replace("<APPLES>", _expendablePopUp.ApplesToBuy.ToString());
				text = text.Replace("<COST>", _expendablePopUp.PriceOfApples);
			} else {
				text = _languageService.GetString("sorry");
			}

			return text;
		}

		#endregion

		public override void OnClick ()
		{
			if (_expendablePopUp.CanBuyApples) {
				base.OnClick ();
			}
		}
	}
}
