/*
 * A background sprite that culls itself against the camera bounds chosen by its camera distance.
 * When visible, it draws its texture straight to the sprite batch at layer depth 0.
 */
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class BackgroundSpriteComponent:SpriteComponent
    {
        private BattlepillarsCamera _bpCamera;
        private CameraDistance _cameraDistance;

        public BackgroundSpriteComponent(JalrezaGame game, Sprite sprite, ElementComponent elementComponent, CameraDistance cameraDistance)
            : base(game, sprite, elementComponent)
        {
            _cameraDistance = cameraDistance;
        }

        public override void Setup()
        {
            // The camera is fetched in Setup, not in the constructor, and HardCull is set before
            // base.Setup runs.
            _bpCamera = _game.Services.GetService<Camera>() as BattlepillarsCamera;

            HardCull = true;

            base.Setup();
        }

        public override void Draw()
        {
            if (!Enabled || _spriteBatch == null)
            {
                return;
            }

            // Same rule as the element: Far uses FarBounds, Normal uses Bounds, and other
            // distances always draw.
            switch (_cameraDistance)
            {
                case CameraDistance.Far:
                    {
                        if (!_bpCamera.FarBounds.Intersects(_cullBounds))
                        {
                            return;
                        }
                        break;
                    }
                case CameraDistance.Normal:
                    {
                        if (!_bpCamera.Bounds.Intersects(_cullBounds))
                        {
                            return;
                        }
                        break;
                    }
            }

            if (_spriteBatch != null)
            {
                _spriteBatch.Draw(Image.Texture, _renderDestination, _sourceRectangle, RenderColor, _renderRotate, _renderOrigin, _spriteEffects, 0);
            }
        }
    }
}
