/*
 * Draws a full-screen frame of a background tiled across the width with an icon centred on top,
 * using textures loaded through a ContentManager of its own. LoadContent picks size-specific asset
 * names from Screen.Scale, takes the shared SpriteBatch and ScreenManager from the game's services
 * and precomputes every rectangle and position. Draw depends on LoadContent having run first.
 * Unload releases the textures and the content manager and clears IsLoaded.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using BattlePillars.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars
{
	public class ResumeManager : IResumeManager
	{
		private readonly Game _game;
		private ScreenManager _screenManager;

		private SpriteBatch _spriteBatch;
		private Texture2D _background, _icon;
		private Rectangle _destinationRect, _sourceRect;
		private Vector2 _iconPosition;

		private ContentManager _content;
		/// <summary>
		/// Set to true only at the end of LoadContent and back to false by Unload.
		/// </summary>
		public bool IsLoaded;

		public ResumeManager(Game game)
		{
			_game = game;
		}

		public void LoadContent()
		{
			string bgPath = "Images/tiled_bluegradient",
				iconPath = "Images/splash";

			// A scale of exactly 2 or 0.5 selects the _large or _small asset, for example
			// Images/splash_large. Any other scale keeps the base name.
			if (Screen.Scale == 2)
			{
				bgPath += "_large";
				iconPath += "_large";
			}
			else if (Screen.Scale == .5)
			{
				bgPath += "_small";
				iconPath += "_small";
			}

			// This separate ContentManager lets Unload dispose these two textures without touching
			// content loaded elsewhere.
			_content = new ContentManager(_game.Services, "Content");
			_spriteBatch = _game.Services.GetService<SpriteBatch>();
			_screenManager = _game.Services.GetService<ScreenManager>();
			_background = _content.Load<Texture2D>(bgPath);
			_icon = _content.Load<Texture2D>(iconPath);

			_destinationRect = new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height);
			// The source takes the screen's width but the texture's height. With the LinearWrap
			// sampler in Draw, a 1280-wide screen over a 512-wide texture repeats it 2.5 times
			// across, while its height is stretched to fill the screen.
			_sourceRect = _destinationRect;
			_sourceRect.Height = _background.Height;
			// Integer centring: an 800-wide screen and a 200-wide icon give x = 300.
			_iconPosition = new Vector2(
				(_destinationRect.Width - _icon.Width) / 2,
				(_destinationRect.Height - _icon.Height) / 2);
				
			IsLoaded = true;
		}

		public void Draw()
		{
			// LinearWrap is what makes the oversized source rectangle tile. The ScreenManager's
			// AdjustedMatrix transforms everything drawn in this batch.
			_spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.LinearWrap,
				null, null, null, _screenManager.AdjustedMatrix);
			_spriteBatch.Draw(_background, _destinationRect, _sourceRect, Color.White);
			_spriteBatch.Draw(_icon, _iconPosition, Color.White);
			_spriteBatch.End();
		}

		/// <summary>
		/// The null checks let this run before LoadContent or twice in a row. The textures are
		/// disposed before the content manager that loaded them.
		/// </summary>
		public void Unload()
		{
			if (_icon != null)
			{
				_icon.Dispose();
				_icon = null;
			}
			if (_background != null)
			{
				_background.Dispose();
				_background = null;
			}

			if (_content != null)
			{
				_content.Dispose();
				_content = null;
			}
			
			IsLoaded = false;
		}
	}
}
