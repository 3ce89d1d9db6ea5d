/*
 * Draws one base-upgrade button whose look depends on its Level, from 0 (locked) up to 3. Sprites
 * and texts are created or dropped by level: the arrow appears only at levels 1 and 2, the cost
 * and apple icon below level 3, the level badge once unlocked, and the max label only at level 3.
 * A tap first scrolls the owning UpgradeBaseCarousel to this button. Only a tap on the button that
 * is already centred starts a purchase, which OnClickFinished passes to the carousel for
 * confirmation.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class UpgradeBaseButtonComponent : ElementComponent
    {
        public BaseUpgradeType UpgradeType;
        public int Level;
        private TextObjectComponent _cost;
        UpgradeBaseCarousel _carousel;
        public float CarouselPosition = 0;
        private SaveGameManager _saveGameManager;
        private bool _purchase;

        public UpgradeBaseButtonComponent(JalrezaGame game, BaseUpgradeType type, int level, UpgradeBaseCarousel carousel)
            : base(game)
        {
            UpgradeType = type;
            Level = level;
            _carousel = carousel;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
        }

        /// <summary>
        /// Level 0 starts in the locked colour. ApplyNewState sets white for any unlocked level
        /// after each state change and leaves level 0 alone.
        /// </summary>
        public override void Setup()
        {
            if (Level == 0)
            {
                Color = DefaultColor = Constants.LockedColor;
            }

            base.Setup();

            GrayOnPressed = false;
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();

            if(Level != 0)
            {
                Color = DefaultColor = Color.White;
            }
        }

        /// <summary>
        /// Returning null leaves the sprite out. Only sprites that were created are set up and
        /// added under the state component.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = null;
            switch (sprite.Type)
            {
                case "upgradearrow":
                    if(Level == 0 || Level >= 3)
                    {
                        return null;
                    }
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    break;
                case "level":
                    if(Level > 0)
                    {
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                        spriteComponent.TextureRenamer = LevelImage;
                    }
                    break;
                case "baseButton":
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    spriteComponent.TextureRenamer = ButtonImage;
                    break;
                case "apple":
                    if (Level < 3)
                    {
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                        spriteComponent.IgnoreParentColor = true;
                    }
                    break;
                default:
                    break;
            }

            if (spriteComponent != null)
            {
                spriteComponent.Setup();
                _stateComponent.Children.Add(spriteComponent);
            }

            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent comp = _builder.CreateTextComponent(textObject, this);

            if (textObject.Type == "cost")
            {
                if(Level >= 3)
                {
                    return null;
                }

                _cost = comp;
                // The cost text is filled as soon as the component exists. Level 3 returns
                // earlier, so _cost stays null and RefreshText does nothing.
                RefreshText();
                comp.Color = Color.White;
            }

            if(textObject.Type == "max" && Level < 3)
            {
                return null;
            }

            _stateComponent.Children.Add(comp);

            return comp;
        }

        /// <summary>
        /// Shows the price of the next level. Level 0 shows the level 1 cost, and level 2 reads
        /// index 3 of this type's CostToLevelBaseUpgrade entry. At level 3 no text is set.
        /// </summary>
        public void RefreshText()
        {
            if (_cost != null)
            {
                if (Level < 1)
                {
                    _cost.SetText(Constants.CostToLevelBaseUpgrade[UpgradeType][1].ToString());
                }
                else
                {
                    if (Level < 3)
                    {
                        _cost.SetText(Constants.CostToLevelBaseUpgrade[UpgradeType][Level + 1].ToString());
                    }
                }
            }
        }

        public override void OnClick()
        {
            _purchase = false;
            // Clicks are ignored while the carousel is not ready or is still scrolling.
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
            {
                _carousel.ScrollToPosition(CarouselPosition);
                // Being within 0.06 of this button's position counts as already centred, so a tap
                // on an off-centre button only scrolls to it. The maximum check reads the saved
                // level rather than the Level field.
                if (Math.Abs(_carousel.Position - CarouselPosition) < 0.06f)
                {
                    if (_saveGameManager.PlayerBaseUpgradeLevels[UpgradeType] >= 3)
                    {
                        _soundManager.PlaySound("clickerror");
                        return;
                    }

                    // _purchase tells OnClickFinished whether this click should open the purchase
                    // confirmation.
                    _purchase = true;
                    base.OnClick();
                }
            }
        }

        public override void OnClickFinished()
        {
            if (_purchase)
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
        /// Level 0 reuses the level 1 image. Otherwise the name is the lowercase type followed by
        /// the level, so a level 2 button gives button_base_&lt;type&gt;_lv2.
        /// </summary>
        public string ButtonImage(string texture)
        {
            if (Level < 1) return "button_base_" + UpgradeType.ToString().ToLower() + "_lv1";
            return "button_base_" + UpgradeType.ToString().ToLower() + "_lv" + Level.ToString();
        }
        public string LevelImage(string texture)
        {
            return "level_" + Level;
        }
    }
}
