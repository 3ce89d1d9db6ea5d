/*
 * Animates a collected leaf flying into the battle menu's leaf counter. Show places it at the
 * leaf's screen position. Update keeps it still until frame seven, then moves it each tick until
 * half a second has passed, and then disables it.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CollectibleLeafAnim : ElementComponent
	{
		#region Fields

		private BattleMenuComponent _menu;

		private Vector2 _delta;

		private float _animTime = 0.5f;

		private short _moveFrame = 7;

		private float _moveCounter;
		private float _moveTime;

		#endregion

		public CollectibleLeafAnim (JalrezaGame game, BattleMenuComponent menu) : base (game)
		{
			ElementFile = "collectibleleafanim";
			AltFlip = true;
			_menu = menu;
		}

		public void Show(CollectibleLeafComponent leaf)
		{
			Vector2 where = _camera.PointToScreen( new Vector2(leaf.WorldOrigin.X, leaf.WorldOrigin.Y));

			_flippedHorizontal = leaf.FlippedHorizontal;

			if (_flippedHorizontal) 
			{
				where.X = Screen.Width - where.X - leaf.WorldRectangle.Width;
			}

			_left = where.X;
			_top = where.Y;

			var state = GetState("default");
			SetState(state);
			CalculateRenderGeometry();

			_moveCounter = _animTime;

			_frameDuration = _animTime / state.MaxFrame;

			// Movement covers only the frames from _moveFrame on, so MaxFrame must exceed it: 10
			// frames over 0.5 s give 0.05 s each and a 0.15 s move.
			_moveTime = (state.MaxFrame - _moveFrame) * _frameDuration;

			if (state != null) {
				_delta = (_menu.LeafCounter.Center - _center) / _moveTime;
			}

			if (_flippedHorizontal) 
			{
				_delta.X = -_delta.X;
			}

			Enabled = true;
		}

		public override void Setup ()
		{
			base.Setup ();
		}

		public override void Update ()
		{
			base.Update ();

			if (_moveCounter > 0) {
				_moveCounter -= _game.Elapsed;
				// Holds position until the animation reaches _moveFrame.
				if (StateComponent.CurrentFrame >= _moveFrame) {
					_left += _delta.X * _game.Elapsed;
					_top += _delta.Y * _game.Elapsed;
				}
				RenderGeometryInvalid = true;
			} 
			else
			{
				Enabled = false;
			}
		}
	}
}
