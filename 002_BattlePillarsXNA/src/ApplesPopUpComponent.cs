/*
 * Runs the "not enough apples" pop-up that sits on the segment select menu. Show pauses the parent
 * menu and switches to the "notEnoughApples" state, and Close unpauses it and returns to
 * "default". Setup needs ParentElement to be a SegmentSelectMenuComponent already, because Show,
 * Close and the store jump all go through that menu and its game state. When building children and
 * text, the saved VisitedStore flag decides what appears: with it, a buy button leads to the
 * store; without it, the buy button is left out and the pop-up text asks the player differently.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;

namespace BattlePillars.XNA
{
    public class ApplesPopUpComponent : ElementComponent
	{
		private SegmentSelectMenuComponent _segmentMenu;
		private SegmentSelectGameState _segmentState;
        private SaveGameManager _saveGameManager;
		private LanguageService _languageService;

		public bool Visible;

		public ApplesPopUpComponent(JalrezaGame game)
			: base(game)
		{
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_languageService = _game.Services.GetService<LanguageService>();
		}

		public override void Setup()
		{
			// ParentElement has to be set before Setup runs. Any other parent type throws here
			// rather than failing later in Show or Close.
			_segmentMenu = ParentElement as SegmentSelectMenuComponent;

			if (_segmentMenu == null)
			{
				throw new Exception("ApplePopUpComonents require a ParentElement that is a SegmentSelectMenuComponent");
			}

			_segmentState = _segmentMenu.SegmentSelectGameState;

			base.Setup();
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent childElementComponent = null;

			var element = _binaryLoader.LoadElement(childElement.File);

			switch (childElement.Type)
			{
				case "closebutton":
					childElementComponent = new ElementComponent(_game);
					childElementComponent.OnClickAction = Close;
					break;

                case "buybutton":
                    // When the store has never been visited, no component is made and null is
                    // returned, so the buy button is not shown. Its element file has still been
                    // loaded above.
                    if (_saveGameManager.VisitedStore)
                    {
                        childElementComponent = new ElementComponent(_game);
                        childElementComponent.OnClickAction = GoToApplesTab;
                    }
			        break;

				default:
					childElementComponent = new ElementComponent(_game);
					break;
			}

			// The null case comes only from the skipped buy button.
			if (childElementComponent != null)
			{
				childElementComponent.Element = element;
				childElementComponent.ChildElement = childElement;
                childElementComponent.ParentElement = this;
                // Element, ChildElement and ParentElement are all assigned before Setup, which
                // matters because this class's own Setup reads ParentElement.
                childElementComponent.Setup();

				_stateComponent.Children.Add(childElementComponent);
				_childElementComponents.Add(childElementComponent);
			}

			return childElementComponent;
		}

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var textComponent = _builder.CreateTextComponent(textObject, this);

	        switch (textObject.Type)
	        {
		        case "popupText":
                    // This is the text-side half of the VisitedStore rule: the same flag that
                    // hides the buy button swaps in the no-store message.
                    if (!_saveGameManager.VisitedStore)
                    {
                        textComponent.SetText(_languageService.GetString("notenoughapplesnostore"));
                    }
                    break;
	        }

            _stateComponent.Children.Add(textComponent);
            return textComponent;
        }

        private void GoToApplesTab(ElementComponent element)
		{
			// Close runs first so the segment menu is unpaused before the game switches to the
			// upgrade menu, which is told to open on the store.
			Close(element);

			_game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, _segmentState.BattlefieldSetup, false)
			{
				GoToStore = true
			}, true);
		}

		public void Close(ElementComponent element = null)
		{
			_segmentMenu.Paused = false;
			Visible = false;
			SetState("default");
		}

		public void Show()
		{
			_segmentMenu.Paused = true;
			Visible = true;
			SetState("notEnoughApples");
		}
	}
}
