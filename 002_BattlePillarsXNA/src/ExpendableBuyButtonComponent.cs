/*
 * Shows the pop-up's apple price on the button that buys an expendable with apples; only text
 * objects of type "cost" are overridden, and the others keep their own text.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;


namespace BattlePillars.XNA
{
	public class ExpendableBuyButtonComponent : ElementComponent
	{
		#region Fields

		ExpendablePopUpComponent _expendablePopUp;

		#endregion

		public ExpendableBuyButtonComponent (JalrezaGame game, ExpendablePopUpComponent expendablePopUp) : base (game)
		{
			_expendablePopUp = expendablePopUp;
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
			// Ignores the key and reads AppleCost, which the pop-up sets in Show.
			return _expendablePopUp.AppleCost.ToString();
		}

		#endregion
	}
}
