/*
 * Drives one button in the purchase carousel, built for a single PurchaseType that fixes its
 * purchase ID, its texture and its amount texts. The price string comes later through SetPrice and
 * is kept until the price text exists. Sale badges and sale texts appear only before SaleEnds, and
 * never for offers, bundle or ad-removal entries. A tap first scrolls the carousel to this button,
 * and the base click runs only once the button is already centered.
 */
using System;
using BattlePillars.XNA;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class UpgradeAppleButtonComponent : ElementComponent
    {
        /// <summary>
        /// Derived from PurchaseType by Constants in the constructor.
        /// </summary>
        public string PurchaseID;
        /// <summary>
        /// Carousel position that centers this button; OnClick compares it with the carousel's
        /// current position.
        /// </summary>
        public float CarouselPosition;
        public PurchaseType PurchaseType;

        private TextObjectComponent _price;
        /// <summary>
        /// Holds the price until the "price" text exists; it reads "N/A" until SetPrice supplies a
        /// real value.
        /// </summary>
        public string _textPrice = "N/A";
        private UpgradeAppleCarousel _carousel;
        private SaveGameManager _saveGameManager;
        public UpgradeAppleButtonComponent(JalrezaGame game, PurchaseType applePurchase, UpgradeAppleCarousel carousel)
            :base(game)
        {
            _carousel = carousel;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            PurchaseType = applePurchase;
            PurchaseID = Constants.GetPurchaseIDFromPurchaseType(PurchaseType);
        }
        public override void Setup()
        {
            base.Setup();
            GrayOnPressed = false;
        }
        protected override void ApplyNewState()
        {
            base.ApplyNewState();
        }
        /// <summary>
        /// SetPrice may run before the layout builds the price text; RefreshText then does nothing,
        /// and CreateTextObject applies the stored value when the text is created.
        /// </summary>
        public void SetPrice(string price)
        {
            _textPrice = price;
            RefreshText();
        }
        public void RefreshText()
        {
            if (_price != null)
                _price.SetText(_textPrice);
        }
        
        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            // Offers, share, Beldarex, bundle and ad-removal buttons never get the sale badge. Other
            // buttons show it only until SaleEnds. Returning null leaves the badge out.
            if (sprite.Type == "sale")
            {
                switch (PurchaseType)
                {
                    case PurchaseType.FacebookShare:
                    case PurchaseType.BeldaRexApp:
                    case PurchaseType.BeldaRexVid:
                    case PurchaseType.Bundle:
                    case PurchaseType.DisableAds:
                        return null;
                    default:
                        if (DateTime.UtcNow > _saveGameManager.SaleEnds)
                            return null;
                        break;
                }
            }

            // Only the main button sprite gets a texture renamer, which picks its image from
            // PurchaseType.
            var s = new SpriteComponent(_game, sprite, this);
            if (sprite.Type == "appleButton")
            {
                s.TextureRenamer = ButtonImage;
            }
            
            s.Setup();
            _stateComponent.Children.Add(s);
            return s;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // Uses the same sale rule as the badge sprite, so the badge and its text appear or
            // vanish together.
            if (textObject.Type == "sale")
            {
                switch (PurchaseType)
                {
                    case PurchaseType.FacebookShare:
                    case PurchaseType.BeldaRexApp:
                    case PurchaseType.BeldaRexVid:
                    case PurchaseType.Bundle:
                    case PurchaseType.DisableAds:
                        return null;
                    default:
                        if (DateTime.UtcNow > _saveGameManager.SaleEnds)
                            return null;
                        break;
                }
            }

            var t = _builder.CreateTextComponent(textObject, this);

            if (textObject.Type == "price")
            {
                _price = t;
                RefreshText();
            }
            if(textObject.Type == "count")
            {
                // Offer, bundle and ad-removal buttons show no count. Other types show the amount
                // from Constants, while the sale text below takes its amount from the save game
                // manager.
                switch (PurchaseType)
                {
                    case PurchaseType.BeldaRexApp:
                    case PurchaseType.BeldaRexVid:
                    case PurchaseType.Bundle:
                    case PurchaseType.DisableAds:
                        t.SetText(""); 
                        break;
                    default:
                        t.SetText(Constants.GetAmountFromPurchaseType(PurchaseType).ToString());
                        break;
                }
            }
            if (textObject.Type == "sale")
            {
                t.SetText(_saveGameManager.GetAmountFromPurchaseType(PurchaseType).ToString());
            }
            _stateComponent.Children.Add(t);
            return t;
        }

        public override void OnClick()
        {
            // Without a carousel the click is ignored. A tap on an off-center button only starts
            // scrolling; the purchase fires when the carousel is already within 0.06 of this
            // button, for example a tap on position 2.0 while the carousel sits at 1.97.
            if (_carousel != null)
            {
                if (_carousel.Ready && !_carousel.Scrolling)
                {
                    _carousel.ScrollToPosition(CarouselPosition);
                    if (Math.Abs(_carousel.Position - CarouselPosition) < 0.06f)
                        base.OnClick();
                }
            }
        }

        /// <summary>
        /// Any type not listed falls back to the first apple texture.
        /// </summary>
        public string ButtonImage(string texture)
        {
            switch (PurchaseType)
            {
                case PurchaseType.Apples1:
                    return "button_apples01";
                case PurchaseType.Apples2:
                    return "button_apples02";
                case PurchaseType.Apples3:
                    return "button_apples03";
                case PurchaseType.Apples4:
                    return "button_apples04";
                case PurchaseType.Apples5:
                    return "button_apples05";
                case PurchaseType.Apples6:
                    return "button_apples06";
                case PurchaseType.Starfruit1:
                    return "button_starfruit1";
                case PurchaseType.Starfruit2:
                    return "button_starfruit2";
                case PurchaseType.Starfruit3:
                    return "button_starfruit3";
                case PurchaseType.Starfruit4:
                    return "button_starfruit4";
                case PurchaseType.Starfruit5:
                    return "button_starfruit5";
                case PurchaseType.Starfruit6:
                    return "button_starfruit6";
                case PurchaseType.BeldaRexApp:
                    return "button_tapjoyapps";
                case PurchaseType.BeldaRexVid:
                    return "button_tapjoyvideos";
                case PurchaseType.FacebookShare:
                    return "button_facebook";
                case PurchaseType.Bundle:
                    return "button_vipbundle";
                case PurchaseType.DisableAds:
                    return "button_disableads";
                default:
                    return "button_apples01";
            }
        }
    }
}
