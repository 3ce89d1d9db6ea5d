/*
 * Plays a short collect animation for a fruit. Show places it just above the picked-up element on
 * screen, stores the fruit type and starts the "default" state. Each Update then slides it toward
 * the fixed screen point (ScreenUnit(20), ScreenUnit(20)) for half a second and disables it.
 * CreateSprite reads the fruit type stored in Show to decide whether RareName renames the
 * textures.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CollectibleAppleAnim : ElementComponent
	{	
		#region Fields

		private Vector2 _delta;
		private float _moveTime = 0.5f;
		private float _moveCounter;

		private FruitType _fruitType;
		#endregion

		public CollectibleAppleAnim (JalrezaGame game) : base (game)
		{
			ElementFile = "collectibleappleanim";
			AltFlip = true;
		}

		public void Show(ElementComponent apple, bool flipControl = true)
		{
			Vector2 where = _camera.PointToScreen( new Vector2(apple.WorldOrigin.X, apple.WorldOrigin.Y - (float)new ScreenUnit(30)));

			_flippedHorizontal = apple.FlippedHorizontal;

			// Mirrors X across the screen for flipped sources: with Screen.Width 800, X 100 and
			// width 50, X becomes 650.
			if (flipControl && _flippedHorizontal) 
			{
				where.X = Screen.Width - where.X - apple.WorldRectangle.Width;
			}

			var apC = apple as CollectibleAppleComponent;

			if (apC != null) 
			{
				_fruitType = apC.FruitType;
			} else {
				_fruitType = FruitType.Default;
			}

			_left = where.X;
			_top = where.Y;

			var state = GetState("default");
			SetState(state);
			CalculateRenderGeometry();

			_moveCounter = _moveTime;

			// Frames are spread over the move time so the animation ends with the movement; 10
			// frames give 0.05 s each.
			_frameDuration = _moveTime / state.MaxFrame;
			if (state != null) {
				// Velocity that carries the center to the target within _moveTime: a
				// center-to-target offset of (-80, -280) gives (-160, -560) per second.
				_delta = (new Vector2((float)new ScreenUnit(20), (float)new ScreenUnit(20)) - _center) / _moveTime;
			}

			if (flipControl && _flippedHorizontal) 
			{
				// Negated so the motion matches the mirrored X coordinate.
				_delta.X = -_delta.X;
			}

			Enabled = true;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent comp = null;

			// Only non-default fruit get RareName as the texture renamer.
			if (_fruitType != FruitType.Default) 
			{
				comp = _builder.CreateSpriteComponent (sprite, this, RareName);
			} else {
				comp = _builder.CreateSpriteComponent (sprite, this);
			}

			_stateComponent.Children.Add (comp);
			RefreshSprite (comp);
			return comp;
		}

		public override void Update()
		{
			base.Update();

			if (_moveCounter > 0) {
				_moveCounter -= _game.Elapsed;
				_left += _delta.X * _game.Elapsed;
				_top +=  _delta.Y * _game.Elapsed;
				RenderGeometryInvalid = true;
			} 
			else
			{
				Enabled = false;
			}
		}

		/// <summary>
		/// Default and any unlisted type return the texture name unchanged.
		/// </summary>
		public string RareName(string texture)
		{
			switch( _fruitType )
			{
				case FruitType.Gold:
					texture += "_gold";
					break;
				case FruitType.Green:
					texture += "_green";
					break;
				case FruitType.Health:
					texture += "_health";
					break;
				case FruitType.Posion:
					texture += "_poison";
					break;
			}

			return texture;
		}
	}
}
