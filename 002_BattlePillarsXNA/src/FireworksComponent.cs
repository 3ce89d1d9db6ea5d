/*
 * A fireworks display that, once Show is called, bursts at set times, positions and colors. Show
 * turns each second offset into an absolute time counted from the call. Update then moves the
 * element to the next burst's position, tints it with that burst's color and restarts the default
 * state, while drifting it left on every update. Gun sound events become one of five random
 * firework sounds.
 */
using System;
using Jalreza.XNA;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class FireworksComponent : ElementComponent
	{
		DateTime _startTime;
		List<Color> _colors;
		List<Vector2> _positions;
		List<float> _floatTimes; 
		List<DateTime> _times;
		int _nextBurst;
		public bool Showing;

		public FireworksComponent(JalrezaGame game, List<Color> colors, List<Vector2> positions, List<float> times) : base(game)
		{
			ElementFile = "fireworks";
			_colors = colors;
			_positions = positions;
			_floatTimes = times;
			_startTime = DateTime.UtcNow;
			_scaleX = _scaleY = 0.8f;
			// The element is parked far off screen until the first burst positions it.
			Left = -10000;
			Top = -10000;
		}

		public override void Setup()
		{
			base.Setup();
		}

		public override void Update()
		{
			if (Showing)
			{
				// Every time that has a position fires in turn (the lists may differ in length);
				// _times must exist, so Show must run before Showing is set another way.
				if (_nextBurst < _times.Count && _nextBurst < _positions.Count && DateTime.UtcNow > _times[_nextBurst])
				{
					// Burst positions are screen-unit offsets from the screen center, and half the
					// size is subtracted so the burst is centered there; an offset of (0,0)
					// centers it on screen.
					Left = Screen.Width / 2 + (float)new ScreenUnit(_positions[_nextBurst].X) - Width.Value/2;
					Top = Screen.Height / 2 + (float)new ScreenUnit(_positions[_nextBurst].Y) - Height.Value/2;
					Color = DefaultColor = _colors[_nextBurst];
					SetState("default", true);
					_nextBurst++;
				}

				Left -= (float)new ScreenUnit(4) * _scaleX;



				base.Update();
			}
		}

		public override void Draw()
		{
			if (Showing)
				base.Draw();
		}

		protected override void ApplyNewState()
		{
			base.ApplyNewState();
			_stateComponent.ExternalEventHandler = Sound;
		}

		public void Show()
		{
			_startTime = DateTime.UtcNow;
			_times = new List<DateTime>();
			foreach (var time in _floatTimes)
			{
				_times.Add(_startTime.AddSeconds(time));
			}
			Showing = true;
		}

		public void Sound(Event e)
		{
			if (e.Name == "sound")
			{
				var soundname = e.Parameter;
				if (soundname.StartsWith("gun", StringComparison.Ordinal))
				{
					// The upper bound of Next is exclusive, so this picks fireworks1 to
					// fireworks5.
					soundname = "fireworks" + _random.Next(1, 6);
				}
				_soundManager.PlaySound(soundname, Center);
			}
		}
	}
}
