/*
 * A starfruit collectible that travels at a set speed from its spawn point to a destination. When
 * it arrives it switches from "fall" to "default", and when collected it reports the pickup to the
 * combat game state. It is built from the apple element, so CreateSprite points the apple sprite
 * at the starfruit texture. Spawn sets the destination, lifespan, scale and optional speed that
 * Update then uses.
 */
using JalrezaGame = Jalreza.XNA.JalrezaGame;
using System;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using SpriteComponent = Jalreza.XNA.SpriteComponent;

namespace BattlePillars.XNA
{
	public class CollectibleStarfruitComponent : CollectibleComponent
	{
		Vector2 _destination;
		float _xDelta;
		float _yDelta;
		bool _landed;
		float _tolerance = (float)new ScreenUnit (10f);
		/// <summary>
		/// A speed passed to Spawn overwrites this field and is not reset on later spawns, so a
		/// pooled starfruit keeps the last speed it was given.
		/// </summary>
		float _speed = (float)new ScreenUnit (600f);

		public CollectibleStarfruitComponent (JalrezaGame game, CombatGameState battleField) : base(game, battleField, CollectibleType.Starfruit)
		{
		}

		public override void Update ()
		{
			base.Update ();
			_xDelta = _center.X - _destination.X;
			if (Math.Abs (_xDelta) > _tolerance) {
				if (_xDelta > 0f)
					Left -= _speed * _game.Elapsed;
				else
					Left += _speed * _game.Elapsed;
			}
			_yDelta = _center.Y - _destination.Y;
			// Each axis moves on its own by speed times elapsed time until it is within tolerance
			// of the destination.
			if (Math.Abs (_yDelta) > _tolerance) {
				if (_yDelta > 0f)
					Top -= _speed * _game.Elapsed;
				else
					Top += _speed * _game.Elapsed;
			} else if (!_landed) {
				// Arrival is handled once per spawn: the state goes to "default" and the draw
				// order becomes the landing Top.
				_landed = true;
				SetState ("default");
				DrawOrder = (int)Top;
			}
		}

		protected override void OnCollect ()
		{
			base.OnCollect ();
			_combatGameState.CollectStarfruit ();
			_combatGameState.ShowStarfruitAnim(this);
			Recycle ();
		}

		public void Spawn (Vector2 position, Vector2 destination, float? speed = null, float scale = 1f)
		{
			base.Spawn (position, "fall");
			_destination = destination;
			_lifeSpan = 30;
			_landed = false;
			// While flying, it uses the game state's land draw order; Update replaces this when it
			// lands.
			DrawOrder = _combatGameState.CollectibleLandDrawOrder;
			ScaleX = scale;
			ScaleY = scale;
			if (speed.HasValue)
				_speed = speed.Value;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent spriteComponent = _builder.CreateSpriteComponent (sprite, this, false);
			// Only sprites whose tile file name contains "collect_apple" get a new SpriteComponent
			// that renames the texture, and the builder's component is then left unused.
			if (spriteComponent.Image.SpriteTile.File.Contains ("collect_apple")) {
				spriteComponent = new SpriteComponent (_game, sprite, this) {
					TextureRenamer = StarfruitTexture
				};
				spriteComponent.Setup ();
			}
			_stateComponent.Children.Add (spriteComponent);
			RefreshSprite (spriteComponent);
			return spriteComponent;
		}

		/// <summary>
		/// Ignores its input and always returns the starfruit texture name.
		/// </summary>
		public string StarfruitTexture (string texture)
		{
			return "collect_starfruit";
		}
	}
}
