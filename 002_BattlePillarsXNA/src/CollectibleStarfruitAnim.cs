/*
 * Plays the apple collect animation with starfruit textures: CreateSprite swaps any sprite whose
 * file contains collect_apple for one renamed to collect_starfruit. Show places it above the
 * source element, and each Update slides it toward the fixed point (ScreenUnit(20),
 * ScreenUnit(20)) for half a second before disabling it. Mirroring applies only when the source is
 * a CollectibleStarfruitComponent.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CollectibleStarfruitAnim : ElementComponent
	{
		#region Fields

		private Vector2 _delta;
		private float _moveTime = 0.5f;
		private float _moveCounter;

		#endregion

		public CollectibleStarfruitAnim (JalrezaGame game) : base (game)
		{
			// Shares the apple animation element; only the texture differs.
			ElementFile = "collectibleappleanim";
			AltFlip = true;
		}

		public void Show(ElementComponent starfruit, bool flipControl = true)
		{
			Vector2 where = _camera.PointToScreen( new Vector2(starfruit.WorldOrigin.X, starfruit.WorldOrigin.Y - (float)new ScreenUnit(30)));

			_flippedHorizontal = starfruit.FlippedHorizontal;

			bool isStarFruit = starfruit is CollectibleStarfruitComponent;

			// Other element types keep the unmirrored position and direction, even when flipped.
			if (flipControl && _flippedHorizontal) 
			{
				if (isStarFruit) 
				{
					where.X = Screen.Width - where.X - starfruit.WorldRectangle.Width;
				}
			}

			_left = where.X;
			_top = where.Y;

			var state = GetState("default");
			SetState(state);
			CalculateRenderGeometry();

			_moveCounter = _moveTime;

			_frameDuration = _moveTime / state.MaxFrame;
			if (state != null) {
				_delta = (new Vector2((float)new ScreenUnit(20), (float)new ScreenUnit(20)) - _center) / _moveTime;
			}

			if (flipControl && _flippedHorizontal) 
			{
				if (isStarFruit) {
					_delta.X = -_delta.X;
				}
			}

			Enabled = true;
		}

		public override void Setup ()
		{
			base.Setup ();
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

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent comp = _builder.CreateSpriteComponent (sprite, this);

			// Matching sprites are rebuilt directly so StarfruitTexture is attached as the renamer
			// before Setup runs.
			if (comp.Image.SpriteTile.File.Contains ("collect_apple")) 
			{
				comp = new SpriteComponent (_game, sprite, this);
				comp.TextureRenamer = StarfruitTexture;
				comp.Setup ();
			}
			_stateComponent.Children.Add (comp);
			RefreshSprite (comp);
			return comp;
		}

		/// <summary>
		/// Ignores the incoming name and always returns the starfruit texture.
		/// </summary>
		public string StarfruitTexture(string texture)
		{
			return "collect_starfruit";
		}
	}
}
