/*
 * Tab button in the upgrade menu that swaps the texture of its icon sprite based on the tab type
 * it was created with, while other sprites keep the texture from the layout.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class UpgradeMenuTabComponent : ElementComponent
    {
        public UpgradeMenuTabType TabType;

        public UpgradeMenuTabComponent(JalrezaGame game, UpgradeMenuTabType type) : base(game)
        {
            TabType = type;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
            if (sprite.Type == "icon")
            {
                spriteComponent.TextureRenamer = ButtonImage;
                spriteComponent.Setup();
                _stateComponent.Children.Add(spriteComponent);
            }
            else
            {
                spriteComponent.Setup();
                _stateComponent.Children.Add(spriteComponent);
            }

            return spriteComponent;
        }

        /// <summary>
        /// The incoming name is ignored: the Apples tab uses the star fruit icon, and every other
        /// type maps to menu_tab_ plus its lowercased enum name.
        /// </summary>
        public string ButtonImage(string texture)
        {
            if (this.TabType == UpgradeMenuTabType.Apples)
                return "menu_tab_starfruit";

            return "menu_tab_"+TabType.ToString().ToLowerInvariant();
        }

    }
}
