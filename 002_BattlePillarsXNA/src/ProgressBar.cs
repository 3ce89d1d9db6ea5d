/*
 * Draws a bar as a black back rectangle with a coloured front rectangle inset on every side, whose
 * width scales with a fraction. UpdatePosition and UpdatePercent recompute only when their value
 * changes, and both keep the front anchored to the left edge, or to the right edge when Facing is
 * Right. Unless OverrideColor is set, the colour runs from red through yellow to green as the
 * fraction rises.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class ProgressBar
	{
		Vector2 _position;
		public Vector2 Size;
		Rectangle _backBounds;
		Rectangle _frontBounds;
		Color _color;
		public Color? OverrideColor;

		int _inset = (int)new Jalreza.Core.ScreenUnit(3);
		public int Inset
		{
			get { return _inset; }
			set {
				_inset = value;
				var position = _position;
				var percent = _percent;
				// NaN equals nothing, so both change checks pass and the bounds are rebuilt with
				// the new inset, position first so the percent step can re-anchor X.
				_position = new Vector2(float.NaN);
				_percent = float.NaN;
				UpdatePosition(position);
				UpdatePercent(percent);
			}
		}
		float _percent;

		protected SpriteBatch _spriteBatch;
		Texture2D _debug;
		public Facing Facing;
		public bool Enabled;

		public ProgressBar(JalrezaGame game, Vector2 size)
		{
			_spriteBatch = game.Services.GetService<SpriteBatch>();
			_debug = game.Services.GetService<ContentLoader>().GetDebugTexture();

			Size = size;
			// Only the constructor sets the back rectangle's size, so changing Size later does not
			// resize it.
			_backBounds = new Rectangle(0, 0, (int)Size.X, (int)Size.Y);

			// _percent starts at 0, so passing 1 passes the change check and builds a full bar.
			UpdatePercent(1);
			Enabled = true;
		}

		public void UpdatePosition(Vector2 position)
		{
			if (_position != position)
			{
				_position = position;

				_backBounds.X = (int)_position.X;
				_backBounds.Y = (int)_position.Y;
				if (Facing == Facing.Right)
				{
					// Keeps the front's right edge inset from the back's right edge: back X 100,
					// width 50, inset 3, front width 22 gives X = 100+3+44-22 = 125.
					_frontBounds.X = _backBounds.X + _inset + (_backBounds.Width - _inset * 2) - _frontBounds.Width;
				}
				else
				{
					_frontBounds.X = _backBounds.X + _inset;
				}
				_frontBounds.Y = _backBounds.Y + _inset;
			}
		}

		public void UpdatePercent(float percent)
		{
			if (percent != _percent)
			{
				_percent = percent;
				// Inner width times the fraction, truncated: width 50, inset 3, fraction 0.5 gives
				// 22.
				_frontBounds.Width = (int)((_backBounds.Width - _inset * 2) * _percent);
				_frontBounds.Height = _backBounds.Height - _inset * 2;
				if (Facing == Facing.Right)
				{
					_frontBounds.X = _backBounds.X + _inset + (_backBounds.Width - _inset * 2) - _frontBounds.Width;
				}

				UpdateColor();
			}
		}

		public void UpdateColor()
		{
			if (!OverrideColor.HasValue)
			{
				Byte red, green;
				// At 0.25, red is 255 and green 127; at 0.75, red is 127 and green 255.
				if (_percent < .5)
				{
					red = 255;
					green = (byte)(255 * _percent / .5);
				}
				else
				{
					red = (byte)(255 * (.5 - (_percent - .5)) / .5);
					green = 255;
				}
				_color = new Color(red, green, 0);
			}
			else
			{
				// A new OverrideColor takes effect only when this method runs.
				_color = OverrideColor.Value;
			}
		}

		public void Draw()
		{
			if (!Enabled)
				return;

			// The debug texture is stretched over each rectangle and tinted.
			_spriteBatch.Draw(_debug, _backBounds, Color.Black);
			_spriteBatch.Draw(_debug, _frontBounds, _color);
		}
	}
}
