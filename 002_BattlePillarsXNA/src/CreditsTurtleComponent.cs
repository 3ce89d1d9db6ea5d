/*
 * A credits turtle that Spawn places and starts, and that Update moves through four phases kept in
 * _movingState. Phase 0 speeds it up for 500 ms. Phase 1 slows it until it is slow or half a
 * screen past its start. Phase 2 pauses for 800 ms and asks the credits for a circle transition.
 * Phase 3 backs it left, turns it round and flies it up and to the right. It disables when its
 * state animation finishes, and turtle sounds are replaced by a credits sound.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;
using Screen = Jalreza.Core.Screen;


namespace BattlePillars.XNA
{

	public class CreditsTurtleComponent : ElementComponent
	{
		CreditsGameState _credits;
		byte _movingState;
		float _startFlyDist = new ScreenUnit(300);
		float _initX;
		DateTime _startTime;
		DateTime _exitTime;
		Vector2 _speed;
		bool _transitionStarted;
		public bool Done;
		bool _turnaround;

		public CreditsTurtleComponent(BattlepillarsGame game, CreditsGameState credits) : base(game)
		{
			ElementFile = "expendable_turtle_anim";
			_credits = credits;
			Enabled = false;
			AltFlip = true;
		}

		public override void Setup()
		{
			base.Setup();
			ScaleX = 0.8f;
			ScaleY = 0.8f;
		}

		public override void Update()
		{
			base.Update();
			if (StateComponent != null && StateComponent.Finished)
			{
				Enabled = false;
				return;
			}
			switch (_movingState)
			{
				case 0:
					Move();
					// Speed grows by 8% per update, not per second, so the ramp depends on how
					// many updates run.
					_speed *= 1.08f;
					if (DateTime.UtcNow > _startTime)
						_movingState = 1;
					break;
				case 1:
					Move();
					_speed *= 0.95f;
					if (_speed.X <= 30f || Left > _initX + Screen.Width / 2)
					{
						_movingState = 2;
						_exitTime = DateTime.UtcNow.AddMilliseconds(800);
						_speed = Vector2.Zero;
					}
					break;
				case 2:
					// The circle transition fires once, 500 ms before the exit time, i.e. 300 ms
					// into the 800 ms pause; _transitionStarted keeps it from repeating.
					if (DateTime.UtcNow.AddMilliseconds(500) > _exitTime && !_transitionStarted)
					{
						_credits.CreateCircleTransition(this);
						_transitionStarted = true;
						Done = true;
					}
					if (DateTime.UtcNow > _exitTime)
					{
						_movingState = 3;
						_speed = new Vector2(-180, 0);
					}
					break;
				case 3:
					Move();
					// From -180 the turtle accelerates left at 1800 per second and reaches -420 in
					// about 0.13 s. It then turns and speeds right at 2880 per second. Once moving
					// right it gains a further 540 per second, and it climbs after passing
					// _startFlyDist beyond its start.
					if (_speed.X > -420 && !_turnaround)
					{
						_speed.X -= 1800 * _game.Elapsed;
					}
					else
					{
						if (!_turnaround)
							_turnaround = true;
						_speed.X += 2880 * _game.Elapsed;
					}
					if (_speed.X > 0)
					{
						if (Left > _initX + _startFlyDist)
						{
							_speed.Y -= 2160 * _game.Elapsed;
						}
						_speed.X += 540 * _game.Elapsed; 
					}
					break;
			}

		}
					
		public void Move()
		{
			Left += _speed.X * _game.Elapsed;
			Top += _speed.Y * _game.Elapsed;
		}

		protected override void ApplyNewState()
		{
			base.ApplyNewState();
			// The handler is re-attached after each state change so events from the current state
			// component reach TurtleSound.
			_stateComponent.ExternalEventHandler = TurtleSound;
		}

		public void Spawn(Vector2 position, string state = "default")
		{
			Left = position.X;
			Top = position.Y;
			SetState(state, true);
			_movingState = 0;
			_initX = Left;
			_startTime = DateTime.UtcNow.AddMilliseconds(500);
			_speed = new Vector2(60, 30);
			_transitionStarted = false;
			_turnaround = false;
			Enabled = true;
		}

		public void TurtleSound(Event e)
		{
			if (e.Name == "sound")
			{
				var soundname = e.Parameter;
				if (soundname.StartsWith("turtle", StringComparison.Ordinal))
				{
					soundname = "turtlecredits";
				}
				_soundManager.PlaySound(soundname);
			}
		}

		public override void Draw()
		{
			if (Enabled)
				base.Draw();
		}
	}
}
