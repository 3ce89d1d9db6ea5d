/*
 * Draws one stage button on the stage map. Setup picks its look from the level's saved state and
 * from nightmare mode. It turns the state into a state name with Leaf, Gold and Locked_Gold
 * variants, marks levels the save counts as defeated as completed, settles one-shot JustCompleted
 * and JustUnlocked states, and reports a just-completed level to the stage menu. A click selects
 * the level only while the map is ready, not scrolling and not zoomed in. In nightmare mode, a
 * stage with no completed challenge opens the gold requirement popup instead.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class StageButtonComponent : ElementComponent
	{
		#region "Fields"

		/// <summary>
		/// This is used as a key into both the normal and nightmare LevelStates collections, so it
		/// must be valid in each.
		/// </summary>
		short _stageNumber;

		StageMapComponent _stageMap;

		StageSelectGameState _stageSelect;

		SaveGameManager _saveGameManager;
		#endregion

		#region "Properties"

		public short Level
		{
			get { return _stageNumber; }
		}

		#endregion

		#region "Constructors"

		public StageButtonComponent(JalrezaGame game, StageMapComponent stageMapComponent, short stageNumber)
			: base(game)
		{
			_stageMap = stageMapComponent;
			_stageNumber = stageNumber;

			_stageSelect = stageMapComponent.StageSelect;


			_saveGameManager = _game.Services.GetService<SaveGameManager>();
		}
		#endregion

		#region "Jalreza Setup"

		public override void Setup()
		{
			LevelState levelState;

			if (_stageSelect.Nightmare)
				levelState = _stageSelect.NightmareLevelStates[_stageNumber];
			else
				levelState = _stageSelect.LevelStates[_stageNumber];

			// Normal mode only. If the save has, for example, 12 levels defeated, a locked stage
			// 12 is marked Completed in both the stage select and the save game.
			if (!_stageSelect.Nightmare && (_saveGameManager.TotalLevelsDefeated) >= _stageNumber && levelState == LevelState.Locked)
			{
				levelState = LevelState.Completed;
				_stageSelect.LevelStates[_stageNumber] = LevelState.Completed;
				_saveGameManager.LevelStates[_stageNumber] = LevelState.Completed;
			}

			// State names come straight from LevelState member names, so the element must define
			// states with matching names.
			InitialStateName = levelState.ToString();

			// Contains also matches "JustCompleted", so a leaf challenge becomes "CompletedLeaf"
			// or "JustCompletedLeaf".
			if (Constants.GetBattlefieldMode(_stageNumber) == BattlefieldMode.LeafChallenge && InitialStateName.Contains("Completed"))
				InitialStateName = InitialStateName.Replace("Completed", "CompletedLeaf");


			// The suffix follows any leaf rename, for example "CompletedLeaf_Gold".
			if (!_stageSelect.Nightmare && _saveGameManager.ChallengeLevelsCompleted.Contains(_stageNumber))
			{
				InitialStateName += "_Gold";
			}


			if (_stageSelect.Nightmare)
			{
				// In nightmare mode the Just states are settled in NightmareLevelStates and keep
				// their enum name. Unlocked shows "NotCompleted", and any other state, such as
				// Locked, shows "Locked_Gold".
				switch (levelState)
				{
					case LevelState.Completed:
						break;
					case LevelState.JustCompleted:
						_stageSelect.NightmareLevelStates[_stageNumber] = LevelState.Completed;
						_stageSelect.StageMenuComponent.LevelJustCompleted = _stageNumber;
						break;
					case LevelState.JustUnlocked:
						_stageSelect.NightmareLevelStates[_stageNumber] = LevelState.Unlocked;
						break;
					case LevelState.Unlocked:
						InitialStateName = "NotCompleted";
						break;
					default:
						InitialStateName = "Locked_Gold";
						break;
				}
			}
			else if (levelState == LevelState.JustCompleted)
			{
				_stageSelect.LevelStates[_stageNumber] = LevelState.Completed;
				_stageSelect.StageMenuComponent.LevelJustCompleted = _stageNumber;
			}
			else if (levelState == LevelState.JustUnlocked || levelState == LevelState.Unlocked || levelState == LevelState.Locked)
			{
				if (levelState == LevelState.JustUnlocked)
				{
					_stageSelect.LevelStates[_stageNumber] = LevelState.Unlocked;
				}

				// This matches the first stage of each ten-stage pack below 50: 1, 11, 21, 31 and
				// 41.
				if (_stageNumber % 10 == 1 && _stageNumber < 50)
				{
					short goldPartsRequired = Constants.GetGoldRequirement(_stageNumber);
					
					// For stage 21 this is 21 - 1 + 1 = 21.
					short firstLevelInPack = (short)(_stageNumber - ((_stageNumber) % 10) + 1);

					// The gold lock shows only when the stage is not bypassed, fewer challenge
					// levels are done than required, and the pack's first level is not Completed
					// in the save.
					if (!_saveGameManager.GoldLocksBypassed.Contains(_stageNumber) && _saveGameManager.ChallengeLevelsCompleted.Count < goldPartsRequired && _saveGameManager.LevelStates[firstLevelInPack] != LevelState.Completed)
					{
						InitialStateName = "Locked_Gold";
					}
				}
			}

			GrayOnPressed = false;
			base.Setup();
		}
		#endregion

		#region "OnClick Methods"

		public override void OnClick()
		{
			// Pack-first stages still Locked in the normal states ignore clicks, even in nightmare
			// mode.
			if (_stageNumber % 10 == 1 && _stageNumber < 50 && _stageSelect.LevelStates[_stageNumber] == LevelState.Locked)
				return;

			if (_stageMap.Ready && !_stageMap.Scrolling && !_stageMap.ZoomedIn)
			{
				if (_stageSelect.Nightmare && !_saveGameManager.ChallengeLevelsCompleted.Contains(_stageNumber))
				{
					_stageSelect.StageMenuComponent.GoldRequirement.Show(_stageNumber, true);
					return;
				}

				_stageMap.SelectLevel(Level);
				base.OnClick();
			}
		}

		#endregion

		/// <summary>
		/// Unlike OnClick, this does not check whether the map is zoomed in.
		/// </summary>
		public override void OnClickFinished()
		{
			if (_stageMap.Ready && !_stageMap.Scrolling)
			{
				base.OnClickFinished();
			}
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent component = _builder.CreateTextComponent(textObject, this);

			if (textObject.Type == "gold")
			{
				// Returning null drops the gold counter in nightmare mode.
				if (_stageSelect.Nightmare)
					return null;

				int challengeCompletedCount = _saveGameManager.ChallengeLevelsCompleted.Count;
				short req = Constants.GetGoldRequirement(_stageNumber);
				// For example, 7 completed challenges against a requirement of 10 shows "7/10".
				component.SetText(challengeCompletedCount + "/" + req);
			}

			_stateComponent.Children.Add(component);
			RefreshText(component);

			return component;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			// Flower sprites are dropped in nightmare mode. Every other sprite there passes
			// through NightmareFlowers.
			if (sprite.Type == "flower" && _stageSelect.Nightmare)
				return null;


			SpriteComponent component;

			if (_stageSelect.Nightmare)
				component = _builder.CreateSpriteComponent(sprite, this, NightmareFlowers);
			else
				component = _builder.CreateSpriteComponent(sprite, this);

			_stateComponent.Children.Add(component);

			RefreshSprite(component);
			return component;
		}

		public string NightmareFlowers(string texture)
		{
			// Only the listed map textures change, for example "map_leaf" becomes
			// "map_leaf_nightmare"; any other name is returned unchanged.
			switch(texture)
			{
				case "map_flower":
				case "map_flower_gold":
				case "levsel_mound":
				case "map_flowerstem":
				case "map_leaf":
				case "map_leafchallenge":
				case "map_leafchallenge_gold":
					texture += "_nightmare";
					break;
			}

			return texture;
		}
	}
}
