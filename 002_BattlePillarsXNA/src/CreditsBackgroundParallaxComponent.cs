/*
 * Draws one horizontally scrolling layer of the credits background, with its child elements and
 * sprites built as background components at the layer's camera distance. Update slides the layer
 * left while the credits state allows camera movement and wraps it back by one background width.
 * Draw skips the layer when it lies outside the matching camera bounds, and SetX and ChangeScale
 * set its start position and its scale.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class CreditsBackgroundParallaxComponent : ElementComponent
    {
        private BattlepillarsCamera _bpCamera;
        private CameraDistance _cameraDistance;
        public float Speed;
        public bool Glitch;
        public int BGwidth;
        public float initx;
        private CreditsGameState _credits;

        public CreditsBackgroundParallaxComponent(JalrezaGame game, CameraDistance cameraDistance, CreditsGameState credits)
            : base(game)
        {
            _cameraDistance = cameraDistance;
            _bpCamera = _camera as BattlepillarsCamera;
            _credits = credits;
        }
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            var element = _binaryLoader.LoadElement(childElement.File);
            // Child elements are registered both as state children, which draw them, and in the
            // child element list.
            var component = new BackgroundElementComponent(_game, _cameraDistance, false) { Element = element, ChildElement = childElement, ParentElement = this };

            component.Setup();
            _stateComponent.Children.Add(component);
            _childElementComponents.Add(component);

            return component;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            var component = new BackgroundSpriteComponent(_game, sprite, this, _cameraDistance);

            component.Setup();

            _stateComponent.Children.Add(component);

            return component;
        }

        public override void Draw()
        {
            if (!Enabled || _spriteBatch == null) { return; }

            // Only Far and Normal distances are culled; any other distance always draws.
            switch (_cameraDistance)
            {
                case CameraDistance.Far:
                    if (!_bpCamera.FarBounds.Intersects(_worldRectangle)) { return; }
                    break;

                case CameraDistance.Normal:
                    if (!_bpCamera.Bounds.Intersects(_worldRectangle)) { return; }
                    break;
            }

            if (_stateComponent != null && _stateComponent.Enabled) { _stateComponent.Draw(); }
        }

        public override void Update()
        {
            if (Speed != 0 && _credits.MoveCamera)
            {
                // Movement is applied per Update call, not per elapsed second, and is multiplied
                // by ScaleX.
                Left = Left - (Speed * ScaleX);

                // Wraps by one background width: with ScaleX 1, initx 0, BGwidth 800 and Speed 2,
                // Left runs 0, -2, … -800, then jumps back to 0.
                if (Left - (initx * ScaleX) <= (-BGwidth * ScaleX))
                {
                    Left += BGwidth * ScaleX;
                }
            }

            base.Update();
        }

        public void SetX(int x)
        {
            // Both values are stored already multiplied by ScaleX.
            Left = (int)(x * ScaleX);
            initx = (int)(x * ScaleX);

        }

        public void ChangeScale(float scalediff)
        {
            // Left is scaled along with the sizes, so the layer keeps its proportional place:
            // scalediff 0.1 turns ScaleX 1 and Left -200 into 1.1 and -220.
            ScaleX = ScaleX * (1 + scalediff);
            ScaleY = ScaleY * (1 + scalediff);
            Left = Left * (1 + scalediff);
        }


    }

}
