/*
 * Draws a map tree element whose foliage is tinted by environment once its level is unlocked. The
 * constructor picks the color, and CreateSprite applies it to the two textures that take a tint.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class MapTreeComponent : ElementComponent
    {
        private Color _treecolor;
        bool _unlocked;

        public MapTreeComponent(JalrezaGame game, EnvironmentType environment, bool unlocked, bool player = false) : base(game)
        {
            _unlocked = unlocked;

            // Garden is the only case split by side: the player's tree is green and the other tree
            // is red. Environment values without a case leave _treecolor at its default.
            switch (environment)
            {
                case EnvironmentType.Garden:
                    if (player)
                    {
                        _treecolor = Constants.MapTreeGreen;
                    }
                    else
                    {
                        _treecolor = Constants.MapTreeRed;
                    }
                        break;
                case EnvironmentType.Jungle:
                    _treecolor = Constants.MapTreeDarkGreen;
                    break;
                case EnvironmentType.Spooky:
                    _treecolor = Constants.MapTreePurple;
                    break;
                case EnvironmentType.Junk:
                    _treecolor = Constants.MapTreeBrown;
                    break;
                case EnvironmentType.Robot:
                    _treecolor = Constants.MapTreeGray;
                    break;
            }
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
            spriteComponent.HardCull = false;

            // HardCull is off for every sprite. Locked trees keep their sprites' own colors. When
            // unlocked, only "map_playertreetop" and "map_leafwhite" take the tint, and
            // IgnoreParentColor is set on them.
            if (_unlocked)
            {
                switch (sprite.Texture)
                {
                    case "map_playertreetop":
                    case "map_leafwhite":
                        spriteComponent.Color = _treecolor;
                        spriteComponent.IgnoreParentColor = true;
                        break;
                }
            }

            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            
            return spriteComponent;
        }
    }
}
