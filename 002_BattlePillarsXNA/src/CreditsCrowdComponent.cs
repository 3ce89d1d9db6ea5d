/*
 * A crowd layer for the credits celebration, drawn at a given camera distance. Its child elements
 * and sprites are built as background variants with the same distance. Draw skips it when its
 * rectangle lies outside the matching camera bounds. While the credits camera moves, Update
 * scrolls it left, and until the celebrators have left it wraps back to the right edge.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CreditsCrowdComponent : ElementComponent
	{
		public float Speed;
		public int BGwidth;
		public float initx;
		public bool Glitch;
		BattlepillarsCamera _bpCamera;
		CameraDistance _cameraDistance;
		CreditsGameState _credits;

		public CreditsCrowdComponent(JalrezaGame game, CameraDistance cameraDistance, CreditsGameState credits, int type = 1) : base(game)
        {

			_cameraDistance = cameraDistance;
			_bpCamera = _camera as BattlepillarsCamera;
			_credits = credits;
			ElementFile = "celebration_crowd" + type;
			ScaleX = ScaleY = 0.8f;
        }
			
		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			var element = _binaryLoader.LoadElement(childElement.File);
			var elementComponent = new BackgroundElementComponent(_game, _cameraDistance, false)
			{
				Element = element,
				ChildElement = childElement,
				ParentElement = this
			};
			elementComponent.Setup();

			_stateComponent.Children.Add(elementComponent);
			_childElementComponents.Add(elementComponent);
			return elementComponent;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = new BackgroundSpriteComponent(_game, sprite, this, _cameraDistance);
			spriteComponent.Setup();

			_stateComponent.Children.Add(spriteComponent);
			return spriteComponent;
		}
			
		public override void Draw()
		{
			if (!Enabled || _spriteBatch == null) return;
			switch (_cameraDistance)
			{
				case CameraDistance.Far:
					// Only Far and Normal distances are culled; any other distance is drawn
					// whenever the crowd is enabled.
					if (!_bpCamera.FarBounds.Intersects(_worldRectangle)) return;
					break;
				case CameraDistance.Normal:
					if (!_bpCamera.Bounds.Intersects(_worldRectangle)) return;
					break;
			}
			if (_stateComponent != null && _stateComponent.Enabled)
				_stateComponent.Draw();
		}

		public override void Update()
		{
			if (Speed != 0 && _credits.MoveCamera)
			{
				Left -= Speed * ScaleX * 0.8f;
				if (_credits.CelebratorsLeft == false)
				{
					// The crowd wraps once it is fully off the left edge: with a width of 300, a
					// Left below -300 jumps to Screen.Width.
					if (Left < 00 - (Width.Value))
					{
						Left = Screen.Width * 1;
					}
				}

						
			}

			base.Update();
		}

		public void SetX(float x)
		{
			Left = (int)x;
			initx = (int)x;
		}

		public void ChangeScale(float scalediff)
		{
			ScaleX *= 1 + scalediff;
			ScaleY *= 1 + scalediff;
			// Left scales by the same factor as the size. For example, a scalediff of 0.25 turns
			// ScaleX 0.8 into 1.0 and Left 400 into 500.
			Left *= 1 + scalediff;
		}

	}
}
