/*
 * Renders a sprite whose texture comes from the Battlepillars content loader's glitch-texture
 * method. Each time render geometry is recalculated, its source rectangle is randomly enlarged on
 * top of the base result.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class GlitchSpriteComponent : SpriteComponent
    {
        private BattlePillarsContentLoader _bpContentLoader;

        public GlitchSpriteComponent(BattlepillarsGame game, Jalreza.Core.Sprite sprite, ElementComponent elementComponent)
            : base(game, sprite, elementComponent)
        {
            _bpContentLoader = _game.Services.GetService<ContentLoader>() as BattlePillarsContentLoader;
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();

            // Adds a random amount from half the size up to one less than the full size. For
            // example, a width of 64 gains 32 to 63 and becomes 96 to 127, while a width of 0 or 1
            // gains nothing.
            _sourceRectangle.Width += _random.Next(_sourceRectangle.Width / 2, _sourceRectangle.Width);
            _sourceRectangle.Height += _random.Next(_sourceRectangle.Height / 2, _sourceRectangle.Height);
        }

        public override void LoadImage(string texture)
        {
            if (TextureRenamer != null)
            {
                texture = TextureRenamer(texture);
            }

            Image = _bpContentLoader.LoadGlitchTexture(texture, false);
            if (Image == null)
                throw new ArgumentException("A sprite in element " + ParentElement.Name + " could not load an Image from texture " + texture);
        }
    }
}
