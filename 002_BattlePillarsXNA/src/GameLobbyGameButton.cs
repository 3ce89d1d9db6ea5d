/*
 * Lobby button labelled with a multiplayer game's name in upper case, or with the localized "new
 * game" text when there is no game or its name is empty.
 */
#region Using Statements
using System;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
#endregion

namespace BattlePillars.XNA
{
	/// <summary>
	/// Button role for selecting from the 2P menu.
	/// </summary>
	public class GameLobbyGameButton : ElementComponent
	{		
        private readonly LanguageService _languageService;

        public int GameIndex;

        public MultiplayerGame MultiplayerGame;

        public GameLobbyGameButton(JalrezaGame game)
            : base(game)
		{
            _languageService = Game.Services.GetService<LanguageService>();
        }
        
        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textComponent =  base.CreateTextObject(textObject);
            string label;
            if (MultiplayerGame != null && !string.IsNullOrEmpty(MultiplayerGame.Name))
            {
                label = MultiplayerGame.Name.ToUpperInvariant();
                // Long names are cut to their first 14 characters plus "...", so a 20-character
                // name becomes 17 characters.
                if (label.Length > 14)
                {
                    label = label.Remove(14) + "...";
                }
            }
            else
            {
                label = _languageService.GetString("newgame");
            }

            textComponent.SetText(label);
            return textComponent;
        }
    }
}
