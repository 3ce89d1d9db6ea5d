/*
 * Draws one segment card in the upgrade carousel and turns a tap on it into a purchase request.
 * Layout sprites and text objects are filtered or retextured from the segment's unlocked flag and
 * Level: below level 6 the card shows a cost and a currency icon, and at 6 or above it shows only
 * the max label. A tap first asks the carousel to scroll to this card, and OnClick flags a
 * purchase only when the card is already centred, which OnClickFinished then passes to the
 * carousel's ConfirmPurchase.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class UpgradeSegmentButtonComponent : ElementComponent
    {
        public SegmentStats SegmentStats;
        UpgradeSegmentCarousel _carousel;
        public float CarouselPosition;
        TextObjectComponent _cost;
        bool _purchase;

        public UpgradeSegmentButtonComponent(JalrezaGame game, SegmentStats segmentStats, UpgradeSegmentCarousel carousel) : base(game)
        {
            this.SegmentStats = segmentStats;
            _carousel = carousel;
        }

        public override void Setup()
        {
            // The locked tint is set before base.Setup runs, so setup starts from it.
            if (!this.SegmentStats.Unlocked)
            {
                Color = DefaultColor = Constants.LockedColor;
            }
            base.Setup();
            GrayOnPressed = false;
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // Only unlocked cards are reset to white on each state change; locked cards keep the
            // tint from Setup.
            if (this.SegmentStats.Unlocked)
            {
                Color = DefaultColor = Microsoft.Xna.Framework.Color.White;
            }

        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
            switch (sprite.Type)
            {
                case "upgradearrow":
                    // The upgrade arrow appears only for unlocked segments below level 6, and
                    // returning null keeps it out of the children.
                    if(this.SegmentStats.Unlocked && this.SegmentStats.Level <6)
                        break;
                    return null;
                case "segmentButton":
                    spriteComponent.TextureRenamer = ButtonImage;
                    break;
                case "level":
                    spriteComponent.TextureRenamer = LevelImage;
                    break;
                case "apple":
                    // Below level 6 the currency icon is drawn without the parent's tint, so a
                    // locked card does not color it; at 6 or more the icon is dropped.
                    if (this.SegmentStats.Level < 6)
                    {
                        spriteComponent.TextureRenamer = CurrencyImage;
                        spriteComponent.IgnoreParentColor = true;
                    }
                    else
                        return null;
                    break;
                default:
                    break;
            }
            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            if (textObject.Type == "cost")
            {
                if (this.SegmentStats.Level < 6)
                {
                    _cost = textObjectComponent;
                    // Levels 3 to 5 are paid in star fruit and get black cost text, while lower
                    // levels are paid in apples and get white text.
                    if (this.SegmentStats.Level >= 3)
                        _cost.Color = Microsoft.Xna.Framework.Color.Black;
                    else
                        _cost.Color = Microsoft.Xna.Framework.Color.White;
                    RefreshText();
                }
                else
                    return null;
            }

            if (textObject.Type == "max")
            {
                if (this.SegmentStats.Level < 6)
                    return null;
            }
            _stateComponent.Children.Add(textObjectComponent);

            return textObjectComponent;
        }

        /// <summary>
        /// A locked segment shows the apple cost at its current Level index. Unlocked levels below
        /// 3 show the apple cost of the next level, levels 3 to 5 show the star fruit cost of the
        /// next level with the text moved, and anything higher shows MAX. Example: an unlocked
        /// segment at Level 3 reads SegmentCostStarFruit[type][4].
        /// </summary>
        public void RefreshText()
        {
            if (_cost != null)
            {
                if (!this.SegmentStats.Unlocked)
                {
                    _cost.SetText(Constants.SegmentCostApples[this.SegmentStats.Type][this.SegmentStats.Level].ToString(), false);
                }
                else if (this.SegmentStats.Level < 3)
                {
                    _cost.SetText(Constants.SegmentCostApples[this.SegmentStats.Type][this.SegmentStats.Level + 1].ToString(), false);
                }
                else if (this.SegmentStats.Level < 6)
                {
                    _cost.Left = new ScreenUnit(-9.699f);
                    _cost.Top = new ScreenUnit(159);
                    _cost.SetText(Constants.SegmentCostStarFruit[this.SegmentStats.Type][this.SegmentStats.Level + 1].ToString(), false);
                }
                else
                {
                    _cost.SetText("MAX", false);
                }
            }
        }

        public override void OnClick()
        {
            _purchase = false;
            // A tap while the carousel is scrolling or not ready is ignored. _purchase is cleared
            // first so a flag from an earlier tap does not carry over to OnClickFinished.
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
            {
                _carousel.ScrollToPosition(CarouselPosition);
                // The scroll request is sent either way, but only a card already within 0.06 of
                // the carousel position counts as a purchase, so a tap on a card that is not
                // centred only scrolls to it.
                if (Math.Abs(_carousel.Position - CarouselPosition) < 0.06f)
                {
                    if (this.SegmentStats.Level < 6)
                    {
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

        public string CurrencyImage(string texture)
        {
            if (this.SegmentStats.Level >= 3)
                texture = "menu_upgradestarfruit";
            return texture;
        }

        public string ButtonImage(string texture)
        {
            return "button_" + this.SegmentStats.Name;
        }

        public string LevelImage(string texture)
        {
            // Levels above 3 switch to the prestige image set, and both sets are indexed by
            // ModLevel rather than Level.
            if (this.SegmentStats.Level > 3)
            {
                return "prestige_level_" + this.SegmentStats.ModLevel;
            }
            else return "level_" + this.SegmentStats.ModLevel;
        }
    }
}
