/*
 * Asks the player to review the app, with the store name filled into the localized text, and
 * records the answer in the save game. Confirm opens the rating service and marks the review page
 * as visited, and Decline marks the review as declined. Delay records nothing. Confirm and Decline
 * save after setting their flag, and all three then start the "disappear" state. Update tells the
 * StartGameState once that animation has finished.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;


namespace BattlePillars.XNA
{
    public class ReviewPopUpComponent : ElementComponent
    {
        readonly SaveGameManager _saveGameManager;
        readonly LanguageService _languageService;
        readonly RatingService _ratingService;

        private StartGameState _startGame;


        public ReviewPopUpComponent(JalrezaGame game, StartGameState startGame) : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _ratingService = _game.Services.GetService<RatingService>();
            _languageService = _game.Services.GetService<LanguageService>();

            _startGame = startGame;

            ElementFile = "reviewpopup";
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            // The base method builds and registers the child. This override only attaches the
            // button handlers by type, and other types get no handler here.
            var component = base.CreateChildElement(childElement);

            switch (childElement.Type)
            {
                case "confirm":
                    {
                        component.OnClickFinishedAction = Confirm;
                        break;
                    }
                case "decline":
                    {
                        component.OnClickFinishedAction = Decline;
                        break;
                    }
                case "delay":
                    {
                        component.OnClickFinishedAction = Delay;
                        break;
                    }
            }
            return component;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent component = new TextObjectComponent(_game)
            {
                TextObject = textObject,
                ParentElement = this,
            };
            // Type is read only after Setup has run, and the localized content is set before
            // RefreshText is called.
            component.Setup();

            if (component.Type == "text")
            {
                // The <STORE> placeholder is filled with the localized string whose key comes from
                // the rating service's StoreNameKey.
                string content = _languageService.GetString(
                    "reviewtext",
                    false).Replace("<STORE>", _languageService.GetString(_ratingService.StoreNameKey, false));

                component.SetText(content, false);
            }

            _stateComponent.Children.Add(component);

            RefreshText(component);

            return component;
        }

        public override void Update()
        {
            base.Update();
            if (IsState("disappear") && _stateComponent.Finished)
            {
                _startGame.ReviewFinished();
            }
        }

        public void Show()
        {
            SetState("appear");
        }

        /// <summary>
        /// Delay leaves both review flags untouched and does not save, so nothing stored marks the
        /// prompt as answered.
        /// </summary>
        public void Delay(ElementComponent sender)
        {
            SetState("disappear");
        }

        public void Decline(ElementComponent sender)
        {
            _saveGameManager.AppReviewDeclined = true;
            _saveGameManager.Save();
            SetState("disappear");
        }

        public void Confirm(ElementComponent sender)
        {
            _ratingService.Rate();
            _saveGameManager.AppReviewPageVisited = true; 
            _saveGameManager.Save();
            SetState("disappear");
        }
    }
}
