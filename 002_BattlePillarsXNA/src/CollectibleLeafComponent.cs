/*
 * Moves a leaf collectible each frame from where it spawned toward a target point at a fixed
 * speed. Near the target's height it switches from the "fall" state to "default". When collected,
 * it adds leaves to the battlefield's Team1 total. Spawn must run before Update, because Update
 * steers toward the _destination that Spawn stores.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class CollectibleLeafComponent : CollectibleComponent
	{
		BattlefieldGameState _battlefield;
		Vector2 _destination;
		float _xDelta;
		float _yDelta;
		bool _landed;
		/// <summary>
		/// Both values are ScreenUnit amounts converted to float, so they are in the same units as
		/// Left, Top and _center.
		/// </summary>
		float _tolerance = (float)new ScreenUnit (10f);
		float _speed = (float)new ScreenUnit (150f);

		public CollectibleLeafComponent (JalrezaGame game, BattlefieldGameState battlefield) : base(game, battlefield, CollectibleType.Leaf)
		{
			_battlefield = battlefield;
		}

		public override void Update ()
		{
			base.Update ();
			_xDelta = _center.X - _destination.X;
			// Each axis moves on its own by speed times elapsed time, and stops moving once within
			// tolerance, so a diagonal path finishes one axis before the other.
			if (Math.Abs (_xDelta) > _tolerance) {
				if (_xDelta > 0f)
					Left -= _speed * _game.Elapsed;
				else
					Left += _speed * _game.Elapsed;
			}
			_yDelta = _center.Y - _destination.Y;
			// The switch to "default" fires up to 100 screen units above the stop tolerance, so it
			// happens before landing. The name check keeps SetState from being called again every
			// frame.
			if (Math.Abs (_yDelta) < _tolerance + (float)new ScreenUnit (100f) && _stateComponent != null && CurrentState.Name != "default")
				SetState ("default");
			if (Math.Abs (_yDelta) > _tolerance) {
				if (_yDelta > 0f)
					Top -= _speed * _game.Elapsed;
				else
					Top += _speed * _game.Elapsed;
			} else if (!_landed) {
				_landed = true;
				DrawOrder = _combatGameState.CollectibleFallDrawOrder;
			}
		}

		protected override void OnCollect ()
		{
			base.OnCollect ();
			var leafAmount = 20;
			_battlefield.Leaves [_battlefield.Team1] += leafAmount;
			_battlefield.BattleStats.BonusLeavesCollected++;
			_battlefield.ShowLeafGain (leafAmount);
			_combatGameState.ShowLeafAnim(this);
			Recycle ();
		}

		public void Spawn (Vector2 position, Vector2 destination)
		{
			base.Spawn (position, "fall");
			_destination = destination;
			_lifeSpan = 30;
			_landed = false;
			// While falling, the draw order is the destination's Y; on landing it becomes the game
			// state's CollectibleFallDrawOrder.
			DrawOrder = (int)_destination.Y;
		}
	}
}
