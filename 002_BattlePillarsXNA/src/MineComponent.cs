/*
 * A zone that is thrown along an arc to a random nearby landing point before it settles. Spawn
 * picks the target, sets a constant velocity so the flight lasts exactly one run of the sprite's
 * animation, and fits parabola coefficients to the horizontal distance. Update moves the mine each
 * frame until that distance is covered, then only keeps its draw order tied to its bottom edge.
 * Hit checks and expiry come from ZoneComponent.Update, which runs first.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class MineComponent: ZoneComponent
	{
		private Vector2 _distanceToTravel;
		private Vector2 _velocity;
		private float _time;
        private Vector2 _distanceTraveled;
        private float _arcHeight;
        private int _drawOffset = (int)new Jalreza.Core.ScreenUnit(4f);

        private Vector2 _targetPoint;

		// arc coefficients - y = ax^2 + bx + c
		private float _a;
		private float _b;

		private bool _landed;
        private Vector2 _startPoint;

        public MineComponent(JalrezaGame game, BattlefieldGameState battleField)
            : base(game, battleField)
		{
		}

		public override void Update ()
		{
			base.Update ();

			if (!_landed)
			{
	            // Landing depends on horizontal progress alone; with zero X distance the mine
	            // lands on its first update.
	            if (Math.Abs(_distanceTraveled.X) < Math.Abs(_distanceToTravel.X))
	            {
	                float amount = _velocity.X * _game.Elapsed;
	                Left += amount;
	                _distanceTraveled.X += amount;
	            }
                else
                {
                    _landed = true;
                }

				if (Math.Abs(_distanceTraveled.Y) < Math.Abs(_distanceToTravel.Y))
				{
					float amount = _velocity.Y * _game.Elapsed;
					Top += amount;
					_distanceTraveled.Y += amount;
				}

				if (_arcHeight != 0)
				{
                    // Overwrites the Top set just above with linear Y progress plus the offset
                    // a·x² + b·x. That offset is 0 at both ends and −_arcHeight at mid-flight, so
                    // the mine rises above its straight path.
                    Top = _startPoint.Y + _distanceTraveled.Y + (_a * _distanceTraveled.X + _b) * _distanceTraveled.X;
				}
			}
			else
			{
                // Before landing, the draw order stays at the value given to Spawn.
                DrawOrder = _worldRectangle.Bottom - _drawOffset;
			}
		}

        public override void Spawn(Vector2 position, ZoneStats stats, Team team, int drawOrder, bool flip = false)
        {
            base.Spawn(position, stats, team, drawOrder, flip);

            _startPoint = position;
            _targetPoint = position;
            // Because Random.Next excludes its upper bound, the offset ranges from −SegmentSize to
            // +SegmentSize inclusive on each axis.
            _targetPoint.X += _random.Next(-(int)Constants.SegmentSize, (int)Constants.SegmentSize + 1);
            _targetPoint.Y += _random.Next(-(int)Constants.SegmentSize, (int)Constants.SegmentSize + 1);

            // Keeps the landing point at least one segment inside the base faces, whichever team
            // drops the mine.
            if (_targetPoint.X < _battlefield.Team1Base.FaceX)
            {
                _targetPoint.X = _battlefield.Team1Base.FaceX + Constants.SegmentSize;
            }
            else if (_targetPoint.X > _battlefield.Team2Base.FaceX)
            {
                _targetPoint.X = _battlefield.Team2Base.FaceX - Constants.SegmentSize;
            }

			_team = team;

            _distanceToTravel = _targetPoint - _startPoint;
            // Flight time equals the animation length: 10 frames of 0.05 give 0.5, so a 40-unit X
            // distance moves at 80 per unit of elapsed time.
            _time = _stateComponent.MaxFrame * _frameDuration;
			_timeExtant = 0;

            _velocity.X = _distanceToTravel.X / _time;
            _velocity.Y = _distanceToTravel.Y / _time;

            _distanceTraveled = Vector2.Zero;

            _arcHeight = Constants.SegmentSize;

			float xSpan = _distanceToTravel.X;
			// Replacing a zero span with 1 keeps the divisions below finite; the X velocity set
			// above is still zero.
			if(xSpan == 0)
			{
				xSpan = 1;
			}

			Vector2 mid = new Vector2(xSpan/2, _arcHeight);
			
			float xSquared = xSpan * xSpan;
			float midXSquared = mid.X * mid.X;
			
			// With x = span, a = 2h / (x² − x²/2) = 4h/x² and b = −a·x. For x = 100 and h = 20, a
			// = 0.008 and b = −0.8, so at x = 50 the offset is (0.4 − 0.8)·50 = −20.
			_a = (_arcHeight * 2) / (xSquared - (midXSquared * 2));
			
			_b = -(xSquared * _a)/xSpan;

			_landed = false;
        }
	}
}
