/*
 * Builds one mode-select button whose texture and label come from its GameMode. Its locked status
 * is read once from the save manager's unlocked modes at construction. Sprites and text objects of
 * type "mode" get callbacks that swap in mode-specific names, and once a click animation finishes,
 * Update returns the button to "locked" or "default".
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class ModeSelectButtonComponent : ElementComponent
	{
		private readonly LanguageService _languageService;
		private SaveGameManager _saveGameManager;
		private GameMode _gameMode;
		private bool _locked;

		public ModeSelectButtonComponent(JalrezaGame game, GameMode gameMode) : base(game)
		{
			_gameMode = gameMode;
			_languageService = _game.Services.GetService<LanguageService>();
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			// _locked is assigned only here, so the button keeps the unlock status it had when it
			// was built.
			_locked = ! _saveGameManager.UnlockedModes.Contains(_gameMode);

			// Only Endless and TestZone can start in the "locked" state with the locked colour.
			// Every other mode is tinted white whatever _locked holds.
			if (_gameMode == GameMode.Endless || _gameMode == GameMode.TestZone)
			{
				if (_locked)
				{
					InitialStateName = "locked";
					Color = DefaultColor = Constants.LockedColor;							
				}
			}
			else
			{
				Color = DefaultColor = Color.White; 
			}
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
			if (sprite.Type == "mode")
			{
				spriteComponent.TextureRenamer = buttonImage;
			}
			spriteComponent.Setup();
			_stateComponent.Children.Add(spriteComponent);

			return spriteComponent;
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent textObjectComponent = new TextObjectComponent(_game);
			textObjectComponent.TextObject = textObject;
			textObjectComponent.ParentElement = this;

			if (textObject.Type == "mode")
			{
				textObjectComponent.TextOverride = buttonText;
			}

			textObjectComponent.Setup();
			_stateComponent.Children.Add(textObjectComponent);

			return textObjectComponent;
		}

		/// <summary>
		/// The incoming texture name is ignored, so GameMode.Endless always yields
		/// "modeselect_endless".
		/// </summary>
		public string buttonImage(string texture)
		{
			return "modeselect_" + _gameMode.ToString().ToLower();
		}

		public string buttonText(string text)
		{
			return _languageService.GetString("mode" + _gameMode.ToString().ToLower());
		}

		public override void Update()
		{
			base.Update();

			// Once the click state's animation has finished, the button goes back to its resting
			// state, and a locked button stays locked.
			if (IsState("click") && _stateComponent.Finished)
			{
				if (_locked)
				{
					SetState("locked");					
				}
				else
				{
					SetState("default");										
				}
			}
		}
	}
}
