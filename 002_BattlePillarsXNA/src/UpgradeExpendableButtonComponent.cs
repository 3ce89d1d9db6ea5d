/*
 * Draws one consumable-item button that shows how many of the item the player owns, capped at 99.
 * Below the cap the apple sprite and cost text are shown. At the cap they are dropped and the max
 * text is shown instead. A tap scrolls the UpgradeExpendableCarousel to the button. A tap on the
 * centred button with fewer than 99 owned hands it to the carousel for purchase confirmation.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{

    public class UpgradeExpendableButtonComponent : ElementComponent
    {
        SaveGameManager _saveGameManager;
        public ExpendableType ExpendableType;
        UpgradeExpendableCarousel _carousel;
        public float CarouselPosition = 0;
        public int QuantityOwned;
        private bool _purchase;

        public UpgradeExpendableButtonComponent(JalrezaGame game, ExpendableType type, UpgradeExpendableCarousel carousel)
            : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            this.ExpendableType = type;
            _carousel = carousel;
        }

        public override void Setup()
        {
            base.Setup();
            GrayOnPressed = false;
            // QuantityOwned is a snapshot taken during Setup. OnClick reads the live count from
            // the save manager instead.
            QuantityOwned =  _saveGameManager.ExpendablesOwned[this.ExpendableType];
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            var spriteComponent = new SpriteComponent(_game, sprite, this);
            if(sprite.Type == "expendableButton")
            {
                spriteComponent.TextureRenamer = ButtonImage;
            }

            // At 99 owned the apple icon is left out, and the sprite created above is discarded.
            if (sprite.Type == "apple")
            {
                if (QuantityOwned >= 99)
                {
                    return null;
                }
            }

            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);

            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent comp = _builder.CreateTextComponent(textObject, this);

            if (textObject.Type == "cost")
            {
                if(QuantityOwned < 99)
                {
                    // The price comes from Constants.ExpendableCost. At 99 owned, the cost text is
                    // not created at all.
                    comp.SetText(Constants.ExpendableCost[this.ExpendableType].ToString());
                }
                else
                {
                    return null;
                }
            }

            if(textObject.Type == "count")
            {
                comp.SetText(QuantityOwned.ToString());
            }

            if (textObject.Type == "max" && QuantityOwned < 99)
            {
                return null;
            }

            _stateComponent.Children.Add(comp);

            return comp;
        }

        public override void OnClick()
        {
            _purchase = false;
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
            {
                _carousel.ScrollToPosition(CarouselPosition);
                // Being within 0.06 of this button's position counts as centred, so a tap on an
                // off-centre button only scrolls to it. At 99 owned, the tap plays the error sound
                // instead.
                if (Math.Abs(_carousel.Position - CarouselPosition) < 0.06f)
                {
                    if(_saveGameManager.ExpendablesOwned[this.ExpendableType] < 99)
                    {
                        // OnClickFinished reads _purchase to decide whether to open the
                        // confirmation.
                        _purchase = true;
                        base.OnClick();
                    }
                    else
                    {
                        _soundManager.PlaySound("clickerror");
                    }
                }
            }
        }

        public override void OnClickFinished()
        {
            if(_purchase)
            {
                _carousel.ConfirmPurchase(this);
            }

            base.OnClickFinished();
        }

        public void PlayClickAnim()
        {
            if (_clickState != null)
            {
                SetState(_clickState);
            }
        }

        /// <summary>
        /// The texture name is button_ followed by the lowercase type name, whatever texture was
        /// requested.
        /// </summary>
        public string ButtonImage(string texture)
        {
            return "button_" + this.ExpendableType.ToString().ToLower();
        }
    }
}
