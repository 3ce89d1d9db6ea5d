/*
 * Draws one skin card in the skin carousel, showing the skin's body, head and optional hat, plus a
 * check mark on the skin currently used in the campaign. The owned and chosen flags are read from
 * the save data in the constructor. Tapping an owned card makes it the campaign skin, and tapping
 * a centred unowned card flags a purchase that OnClickFinished sends to the carousel's
 * ConfirmPurchase. Choosing a skin goes through the carousel's UnchooseAll, which calls Unchoose
 * on every button before this one marks itself chosen.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class UpgradeSkinButtonComponent : ElementComponent
    {
        SaveGameManager _saveGameManager;
        UpgradeSkinCarousel _carousel;
        public Skin Skin;
        public float CarouselPosition;
        public bool Unlocked;
        public bool Chosen;
        public SpriteComponent _check;
        bool _purchase;
        HatComponent _hat;

        public UpgradeSkinButtonComponent(JalrezaGame game, Skin skin, UpgradeSkinCarousel carousel) : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            this.Skin = skin;
            this.Unlocked = _saveGameManager.SkinsOwned.Contains(this.Skin);
            this.Chosen = _saveGameManager.CampaignSkin == this.Skin;
            _carousel = carousel;
            Hat h = Constants.GetHatFromSkin(skin);
            // Only skins that have a hat get a HatComponent, and it is attached later, once the
            // head sprite exists.
            if (h != Hat.None)
            {
                _hat = new HatComponent(_game, h)
                {
                    PositionMethod = 1,
                    ScaleMethod = 1
                };
            }
        }

        public override void Setup()
        {
            if (!Unlocked)
            {
                InitialStateName = "locked";
                Color = DefaultColor = Constants.LockedColor;
            }
            GrayOnPressed = false;
            base.Setup();
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // Each state change restores the tint and check mark from the flags: green with the
            // check for the chosen skin, white without it for other owned skins, and the locked
            // tint without it for unowned skins.
            if (this.Unlocked)
            {
                if (this.Chosen)
                {
                    Color = DefaultColor = Constants.SelectedGreen;
                    if (_check != null)
                        _check.Enabled = true;

                }
                else
                {
                    Color = DefaultColor = Microsoft.Xna.Framework.Color.White;
                    if (_check != null)
                        _check.Enabled = false;
                }


            }
            else
            {
                Color = DefaultColor = Constants.LockedColor;
                if (_check != null)
                    _check.Enabled = false;

            }

        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            // Mouth and eyes are left out entirely for the skins listed in the constants, before
            // any component is built.
            if (sprite.Type == "mouth" && Constants.NoMouthSkins.Contains(this.Skin))
                return null;
            if (sprite.Type == "eyes" && Constants.NoEyesSkins.Contains(this.Skin))
                return null;
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
            bool head = false;
            switch (sprite.Type)
            {
                case "body":
                    spriteComponent.TextureRenamer = TeamSprite;
                    break;
                case "head":
                    spriteComponent.TextureRenamer = TeamSprite;
                    head = true;
                    break;
                case "eyes": spriteComponent.TextureRenamer = EyesName; break;
                case "apple":
                    // The apple cost icon shows only on unowned cards and is not affected by the
                    // parent's tint.
                    if (this.Unlocked)
                        return null;
                    spriteComponent.IgnoreParentColor = true;
                    break;
                case "helmet":
                    if (Constants.NoHelmetSkins.Contains(this.Skin))
                        return null;
                    break;
                case "check":
                    _check = spriteComponent;
                    break;
                case "tuxedo":
                    // The tuxedo sprite is kept only when the skin's lowercased name equals the
                    // sprite type, so only Skin.Tuxedo shows it.
                    if (this.Skin.ToString().ToLower() != sprite.Type)
                        return null;
                    break;
            }
            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            // The hat is set up, bound to the head sprite just created, and added after it in the
            // children list.
            if (head && _hat != null)
            {
                _hat.ParentElement = this;
                _hat.Setup();
                _hat.SetHead(spriteComponent, false);
                _stateComponent.Children.Add(_hat);
            }

            return spriteComponent;
        }

        public string EyesName(string texture)
        {
            switch (this.Skin)
            {
                // Only the Alien skin uses its own eyes texture: a texture name T becomes T_alien,
                // and all other skins keep the layout name.
                case Skin.Alien:
                    texture += "_alien";
                    break;
            }
            return texture;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // Owned cards get no text at all. Unowned cards show the cost from GetSkinCost with
            // true, the same call the carousel sorts by.
            if (this.Unlocked)
                return null;
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            if (textObject.Type == "cost")
            {
                textObjectComponent.SetText(Constants.GetSkinCost(this.Skin, true).ToString(), false);
            }
            _stateComponent.Children.Add(textObjectComponent);

            return textObjectComponent;
        }

        public override void OnClick()
        {
            _purchase = false;
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
            {
                // An owned skin is selected on any tap, wherever the card sits. An unowned skin
                // counts as a purchase only when its card is within 0.06 of the carousel position.
                // In both cases the carousel then scrolls to this card.
                if (this.Unlocked)
                {
                    SelectSkin();
                    base.OnClick();
                }
                else if(Math.Abs(_carousel.Position - CarouselPosition) < 0.06f)
                {
                    _purchase = true;
                    base.OnClick();
                }

                _carousel.ScrollToPosition(CarouselPosition);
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
                SetState(_clickState);
        }

        public void SelectSkin()
        {
            // Selecting the skin that is already chosen does nothing, and no sound is played.
            if (!this.Chosen)
            {
                // UnchooseAll runs before Chosen is set because it also clears this button.
                _carousel.UnchooseAll();
                this.Chosen = true;
                _saveGameManager.CampaignSkin = this.Skin;
                _saveGameManager.NeedsToSave = true;
                Color = DefaultColor = Constants.SelectedGreen;
                if (_check != null)
                    _check.Enabled = true;
                _soundManager.PlaySound("click1");
            }
        }

        public void Unchoose()
        {
            Chosen = false;
            if (_check != null)
            {
                _check.Enabled = false;
                // The reference is dropped as well, so from then on this button no longer toggles
                // its check sprite.
                _check = null;
            }
            if (Unlocked)
            {
                Color = DefaultColor = Microsoft.Xna.Framework.Color.White;
            }
            else
            {
                Color = DefaultColor = Constants.LockedColor;
            }
        }

        public string TeamSprite(string texture)
        {
            return Constants.GetTeamSprite(this.Skin, texture);

        }

        public override void Draw()
        {
            // The hat is drawn and updated here after the base pass, in addition to being in the
            // state's children.
            base.Draw();
            if (_hat != null)
                _hat.Draw();
        }

        public override void Update()
        {
            base.Update();
            if (_hat != null)
                _hat.Update();
        }

    }
}
