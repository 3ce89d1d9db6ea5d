/*
 * Shows the logon popup loaded from "logonpopup", with a close button and two localized text
 * slots. Close switches the popup to its "unavailable" state. A text key can arrive before or
 * after its text object: a key set early is applied when the object is created, and a key set
 * later updates the object at once.
 */
namespace BattlePillars.XNA
{
	using Jalreza.Core;
	using Jalreza.XNA;

	public class LogonPopupComponent : ElementComponent
	{
		string _spinningTextKey;
		string _failureTextKey;

		TextObjectComponent _spinningTextObject;
		TextObjectComponent _failureTextObject;

		LanguageService _languageService;

		public LogonPopupComponent(JalrezaGame game) : base(game)
		{
			_languageService = game.Services.GetService<LanguageService>();
			ElementFile = "logonpopup";
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent childElementComponent = base.CreateChildElement(childElement);

			// Every other child keeps the base class's behaviour unchanged.
			if(childElement.Type == "closebutton")
			{
				childElementComponent.OnClickFinishedAction = Close;
			}

			return childElementComponent;
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent textObjectComponent = base.CreateTextObject(textObject);

			if(textObjectComponent.Type == "spinningText")
			{
				_spinningTextObject = textObjectComponent;
				// A null or empty key leaves the element's own text in place.
				if(!string.IsNullOrEmpty(_spinningTextKey))
				{
					_spinningTextObject.SetText(_languageService.GetString(_spinningTextKey));
				}
			}
			else if(textObjectComponent.Type == "failureText")
			{
				_failureTextObject = textObjectComponent;
				if(!string.IsNullOrEmpty(_failureTextKey))
				{
					_failureTextObject.SetText(_languageService.GetString(_failureTextKey));
				}
			}

			return textObjectComponent;
		}

		public void SetSpinningTextKey(string key)
		{
			_spinningTextKey = key;

			// Before the text object exists, the key is only stored.
			if(_spinningTextObject != null)
			{
				_spinningTextObject.SetText(_languageService.GetString(_spinningTextKey));
			}
		}

		public void SetFailureTextKey(string key)
		{
			_failureTextKey = key;

			if (_failureTextObject != null)
			{
				_failureTextObject.SetText(_languageService.GetString(_failureTextKey));
			}
		}

		public void Close(ElementComponent e)
		{
			SetState("unavailable");
		}
	}
}
