/*
 * Title-screen logo element. When the China flag is off and the culture is not English, it swaps
 * three title textures for per-language variants.
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class StartMenuLogoComponent : ElementComponent
	{

		private readonly LanguageService _languageService;
		private readonly BattlepillarsGame _bpGame;

		public StartMenuLogoComponent(BattlepillarsGame game) : base(game)
		{
			_bpGame = game;
			_languageService = game.Services.GetService<LanguageService>();
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent spriteComponent = new SpriteComponent (_game, sprite, this);	

			if (!_bpGame.ChinaVersion && _languageService.Culture != Culture.English) {
				if (sprite.Texture == "titlescreen_chunk" || sprite.Texture == "titlescreen_chunk2" || sprite.Texture == "titlescreen_logo") {
					spriteComponent.TextureRenamer = TextureRenamer;
				}
			}

			spriteComponent.Setup ();
			_stateComponent.Children.Add (spriteComponent);
			RefreshSprite (spriteComponent);

			return spriteComponent;
		}

		public string TextureRenamer(string texture)
		{
			// Appends an underscore and the lowercased culture name, so titlescreen_logo becomes
			// titlescreen_logo_ followed by that name.
			texture = texture + "_" + _languageService.Culture.ToString ().ToLower ();
			return texture;
		}

	}
}
