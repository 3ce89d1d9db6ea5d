/*
 * Base for pooled elements that stay disabled after Setup until Spawn places and enables them, so
 * one instance can be reused. Sprites are hard-culled. When the prestige flag is set, sprites
 * typed "prestigeswap" load a "_prestige" texture variant.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class RecyclableElementComponent : ElementComponent
    {
        protected bool _prestige;
        public RecyclableElementComponent(JalrezaGame game) : base(game){}

        public override void Setup()
        {
            base.Setup();
            Enabled = false;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);

            if (_prestige)
            {
                switch (sprite.Type)
                {
                    case "prestigeswap":
                        spriteComponent.TextureRenamer = PresigeSwapName;
                        break;
                }
            }

            spriteComponent.HardCull = true;

            spriteComponent.Setup();

            _stateComponent.Children.Add(spriteComponent);

            return spriteComponent;
        }

        public virtual void Spawn(Vector2 position, string state = "default")
        {
            ElementState newState = GetState(state);

            // The position is the element's center, measured with the unscaled size. An element
            // 100 wide spawned at X 500 gets Left 450.
            this.Left = position.X  - PreScaledWidth * 0.5f;
            this.Top = position.Y - PreScaledHeight * 0.5f;

            CalculateRenderGeometry();
            Enabled = true;
            // The requested state is queued and applied at once, after the element is enabled and
            // its geometry is set.
            _newState = newState;
            ApplyNewState();
        }

        public string PresigeSwapName(string texture)
        {
            texture = texture + "_prestige";

            return texture;
        }
    }
}
