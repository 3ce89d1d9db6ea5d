/*
 * A tappable apple in the credits scene that scrolls left with the credits camera. Setup mirrors
 * it at random and adds it to the credits lanes. While MoveCamera is set, Update moves it left by
 * _speed scaled by ScaleX, and it leaves the lanes once it passes _vanishPoint. A press inside the
 * enlarged pick-up rectangle collects it: the credits count the apple and play the apple
 * animation, and the apple is disabled and removed.
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	public class CreditsAppleComponent : ElementComponent
	{
		protected CreditsGameState _credits;
		protected Rectangle _pickUpBounds;
		protected int _inflateAmount = new ScreenUnit(16);
		float _speed = new ScreenUnit(6);
		float _vanishPoint = new ScreenUnit(-100);

		public CreditsAppleComponent(JalrezaGame game, CreditsGameState credits) : base(game)
		{
			ElementFile = "collectible_apple";
			_credits = credits;
		}

		public override void Setup()
		{
			base.Setup();
			if (_random.NextDouble() > 0.5)
			{
				FlippedHorizontal = true;
			}
			else
			{
				FlippedHorizontal = false;
			}
			_credits.Lanes.Add(this);
		}

		public override void Update()
		{
			if (!Enabled)
				return;
					
			base.Update();

			if (IsState("collect"))
			{
				if (_stateComponent.Finished)
				{
					Enabled = false;
					_credits.Lanes.Remove(this);
				}

			}
			else if (_inputManager.JustPressed && _pickUpBounds.Contains(_inputManager.WorldPosition))
			{
				SetState("collect");
				OnCollect();
			}

			if (_credits.MoveCamera)
			{
				Left -= _speed * ScaleX;
			}
			if (Left < _vanishPoint)
			{
				Enabled = false;
				_credits.Lanes.Remove(this);
			}

		}

		public override void CalculateRenderGeometry()
		{
			base.CalculateRenderGeometry();
			// The pick-up area is the drawn rectangle grown by _inflateAmount on every side. With
			// 16, a 50 by 50 box at (100,100) becomes 82 by 82 at (84,84), so taps near the edge
			// still count.
			_pickUpBounds = _worldRectangle;
			_pickUpBounds.X -= _inflateAmount;
			_pickUpBounds.Y -= _inflateAmount;
			_pickUpBounds.Width += _inflateAmount * 2;
			_pickUpBounds.Height += _inflateAmount * 2;
			DrawOrder = _worldRectangle.Bottom;
		}

		protected void OnCollect()
		{
			_credits.CollectApple();
			_credits.ShowAppleAnim(this);
			Enabled = false;
			_credits.Lanes.Remove(this);
		}

	}
}
