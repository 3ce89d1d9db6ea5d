/*
 * Draws one skin in the skin select carousel, built from a shared element whose sprites are
 * filtered and renamed per skin, with an optional hat on the head. Clicking while the carousel is
 * ready and still chooses the skin: every button is unchosen, this one turns green and shows its
 * check, the skin is saved as Team1Skin and the carousel scrolls to this button. ApplyNewState
 * keeps that look across state changes.
 */
using System;
using System.Linq;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class SkinSelectButtonComponent : ElementComponent
    {
        SaveGameManager _saveGameManager;
        SkinSelectCarousel _carousel;

        public Skin Skin;
        public float CarouselPosition;

        public bool Chosen = false;

        /// <summary>
        /// Set from the sprite typed "check" in CreateSprite and stays null if the element has
        /// none; each use checks for that.
        /// </summary>
        public SpriteComponent _check = null;

        HatComponent _hat;

        public SkinSelectButtonComponent(JalrezaGame game, Skin skin, SkinSelectCarousel carousel) : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            Skin = skin;
            Chosen = (_saveGameManager.Team1Skin == Skin);

            _carousel = carousel;

            Hat h = Constants.GetHatFromSkin(skin);
            // Only skins that map to a hat get one, and it is set up later, once the head sprite
            // exists.
            if (h != Hat.None)
                _hat = new HatComponent(_game, h) { PositionMethod = 1, ScaleMethod = 1 };
        }

        public override void Setup()
        {
            GrayOnPressed = false;

            base.Setup();
        }

        public override void Update()
        {
            base.Update();

            if (_hat != null)
                _hat.Update();
        }

        public override void Draw()
        {
            base.Draw();

            // Drawn after the button so the hat sits on top.
            if (_hat != null)
                _hat.Draw();
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // Applied after the base, so every state ends green with the check shown when chosen,
            // and white with it hidden otherwise.
            if (Chosen)
            {
                Color = DefaultColor = Constants.SelectedGreen;
                if (_check != null)
                    _check.Enabled = true;
            }
            else
            {
                Color = DefaultColor = Color.White;
                if (_check != null)
                    _check.Enabled = false;
            }
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            // Returning null leaves a sprite out. This covers mouths and eyes for skins listed
            // without them, every "apple", helmets for helmetless skins, and "tuxedo" unless the
            // skin's lowercased name is "tuxedo".
            if (sprite.Type == "mouth" && Constants.NoMouthSkins.Contains(Skin))
                return null;
            if (sprite.Type == "eyes" && Constants.NoEyesSkins.Contains(Skin))
                return null;

            SpriteComponent returnable = new SpriteComponent(_game, sprite, this);

            bool isHeadPlaceholder = false;

            switch(sprite.Type)
            {
                case "body":
                    returnable.TextureRenamer = TeamSprite;
                    break;
                case "head":
                    returnable.TextureRenamer = TeamSprite;
                    isHeadPlaceholder = true;
                    break;
                case "eye":
                    returnable.TextureRenamer = EyesName;
                    break;
                case "apple":
                    return null;
                case "helmet":
                    if (Constants.NoHelmetSkins.Contains(Skin))
                        return null;
                    break;
                case "check":
                    _check = returnable;
                    break;
                case "tuxedo":
                    if (Skin.ToString().ToLower() != sprite.Type)
                        return null;
                    break;
            }

            returnable.Setup();
            _stateComponent.Children.Add(returnable);

            // The hat attaches only after the head sprite is set up and added, so SetHead gets a
            // ready sprite and the hat follows the head among the children.
            if (isHeadPlaceholder && _hat != null)
            {
                _hat.ParentElement = this;
                _hat.Setup();
                _hat.SetHead(returnable);
                _stateComponent.Children.Add(_hat);
            }

            return returnable;
        }

        public override TextObjectComponent CreateTextObject(Jalreza.Core.TextObject textObject)
        {
            return null;
        }

        public override void OnClick()
        {
            // Clicks do nothing without a carousel, before it is Ready, or while it is scrolling.
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
            {
                SelectSkin();
                base.OnClick();
                _carousel.ScrollToPosition(CarouselPosition);
            }
        }

        public void PlayClickAnim()
        {
            if (_clickState != null)
                SetState(_clickState);
        }

        public void SelectSkin()
        {
            // Choosing an already chosen button is silent and saves nothing. Otherwise UnchooseAll
            // clears every button, this one included, before it is marked chosen.
            if (!Chosen)
            {
                _carousel.UnchooseAll();

                Chosen = true;
                _saveGameManager.Team1Skin = Skin;
                Color = DefaultColor = Constants.SelectedGreen;
                if (_check != null)
                    _check.Enabled = true;
                _soundManager.PlaySound("click1");
            }
        }

        public override void CalculateRenderColor()
        {
            base.CalculateRenderColor();
        }

        public void Unchoose()
        {
            Chosen = false;
            if (_check != null)
                _check.Enabled = false;
            Color = DefaultColor = Color.White;
        }

        public string TeamSprite(string texture)
        {
            return Constants.GetTeamSprite(Skin, texture);
        }

        public string EyesName(string texture)
        {
            // Only the Alien skin gets an alternate eye texture; for example, "eye" becomes
            // "eye_alien".
            if (Skin == Skin.Alien)
                texture = texture + "_alien";

            return texture;
        }
    }
}
