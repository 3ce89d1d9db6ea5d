/*
 * A boss missile for the credits that starts small beyond the right edge and flies toward _xTarget
 * on an arc. Over _moveTime seconds it grows from _initScale to full size and covers the whole
 * horizontal distance. Meanwhile _yMomentum rises from -9 to +9 screen units, so the missile
 * climbs and then falls. It disables once it drops below its starting height.
 */
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CreditsMissileComponent : ElementComponent
	{
		float _initScale, _moveTime;
		float _xTarget,_yMomentum,_yDelta;
		float _initX,_initY;

		public CreditsMissileComponent(JalrezaGame game) : base(game)
		{
			_initScale = 0.2f;
			_moveTime = 1.2f;
			_xTarget = Screen.Width / 2 - new ScreenUnit(350);
			_yMomentum = -(float)new ScreenUnit(9);
			_yDelta = new ScreenUnit(18);
			_initX = Screen.Width + (float)new ScreenUnit(100);
			_initY = Screen.Height/2 - (float)new ScreenUnit(100); 
			ElementFile = "boss_missiles";
			Enabled = false;
			ScaleX = ScaleY = _initScale;
			Left = _initX;
			Top = _initY;

		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = new SpriteComponent(_game, sprite, this)
			{ HardCull = false };
			spriteComponent.Setup();

			_stateComponent.Children.Add(spriteComponent);
			return spriteComponent;
		}

		public override void Update()
		{
			base.Update();
			if (ScaleX < 1)
			{
				// Scale grows by 0.8 / 1.2, about 0.67 per second, so it reaches 1 after 1.2
				// seconds and is then clamped.
				ScaleX += _game.Elapsed * (1 - _initScale) / _moveTime;
				ScaleY = ScaleX;
				if (ScaleX > 1)
				{
					ScaleX = ScaleY = 1;
				}
			}
			Top += _yMomentum;
			_yMomentum += _yDelta * _game.Elapsed / _moveTime;
			Left += (_xTarget - _initX) * _game.Elapsed / _moveTime;
			if (Top > _initY)
			{
				Enabled = false;
			}
		}

		public override void UpdateFrameCounter()
		{
			if (_frameTimer == 0)
			{
				IncrementFrame();
			}
			else if (_frameTimer > _frameDuration)
			{
				IncrementFrame();
				_frameTimer -= _frameDuration;
			}
			// The frame timer advances at 0.6 of elapsed time, which slows the animation; a zero
			// timer advances a frame at once.
			_frameTimer += _game.Elapsed * 0.6f;
		}
	}
}
