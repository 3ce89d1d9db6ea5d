/*
 * Shows a reward-skin popup built from the "skinrewardballoon" element file and tells the start
 * game state once it has closed. Child elements, sprites and text objects are created through the
 * override hooks as the element loads, and each is added to the state component's children. Show
 * and Hide only switch between the "appear" and "disappear" states. Update waits for the disappear
 * animation to finish and then calls CoolDudeFinished on the StartGameState passed to the
 * constructor.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class CoolDudePopupComponent : ElementComponent
    {
        private StartGameState _startGame;

        private SaveGameManager _saveGameManager;
        private LanguageService _languageService;

        public CoolDudePopupComponent(JalrezaGame game, StartGameState startGame) : base (game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _languageService = _game.Services.GetService<LanguageService>();
            _startGame = startGame;

            ElementFile = "skinrewardballoon";
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            var component = _builder.CreateElementComponent(childElement, this);

            switch (childElement.Type)
            {
                case "confirmbutton":
                case "confirm":
                    {
                        // Both confirm child types close the popup. Hide's optional sender
                        // parameter lets it be assigned here as a click action and also be called
                        // with no argument from Update.
                        component.OnClickAction = Hide;
                        break;
                    }
            }

            _stateComponent.Children.Add(component);
            _childElementComponents.Add(component);

            RefreshChildElement(component);

            return component;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            // Helmet and eyes sprites are not created at all. Returning null keeps them out of the
            // state component's children.
            if (sprite.Type == "helmet")
                return null;

            if (sprite.Type == "eyes")
                return null;


            var component = new SpriteComponent(_game, sprite, this);

            // Only body and head textures go through TeamSprite, which maps each texture name
            // through Constants.GetTeamSprite for the CoolDude skin.
            if (sprite.Type == "body" || sprite.Type == "head")
                component.TextureRenamer = TeamSprite;

            component.Setup();

            _stateComponent.Children.Add(component);

            return component;
        }

        public string TeamSprite(string texture)
        {
            return Constants.GetTeamSprite(Skin.CoolDude, texture);
        }


        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var component = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "tip":
                    component.SetText(_game.Services.GetService<LanguageService>().GetString("skinrewardcooldude", false), false);
                    break;
            }

            _stateComponent.Children.Add(component);

            return component;
        }

        public override void Update()
        {
            base.Update();
            // The Back key closes the popup only in the "available" state, so this check does
            // nothing during the appear or disappear animation.
            if (IsState("available") && _inputManager.IsKeyJustPressed(Keys.Back))
            {
                Hide();
            }
            // The start state is notified only after the disappear animation has finished, not
            // when Hide is called.
            if (IsState("disappear") && _stateComponent.Finished)
            {
                _startGame.CoolDudeFinished();
            }
        }

        public void Show()
        {
            SetState("appear");
        }

        public void Hide(ElementComponent sender = null)
        {
            SetState("disappear");
        }


    }
}
