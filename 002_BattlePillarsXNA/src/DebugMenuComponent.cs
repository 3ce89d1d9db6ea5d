/*
 * Builds the debug menu screen from its element file. Each child element becomes a component, and
 * most are buttons whose click action calls a handler on the owning DebugMenuGameState. Text
 * objects get fixed English labels chosen by their Type. The apple counter and the
 * levels-completed label are kept in fields as they are created, so RefreshCounters can later
 * update them from the SaveGameManager service.
 */
namespace BattlePillars.XNA
{
	using Jalreza.Core;
	using Jalreza.XNA;
	using System;

	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Input;
	using Microsoft.Xna.Framework.Graphics;

	public class DebugMenuComponent : ElementComponent
	{
		SaveGameManager _saveGameManager;
		DebugMenuGameState _debugMenuGameState;

		TextObjectComponent _levelsCompleted;
		AppleCounterComponent _appleCounter;

		public DebugMenuComponent(BattlepillarsGame game, DebugMenuGameState debugMenuGameState) : base(game)
		{
			_debugMenuGameState = debugMenuGameState;
			_saveGameManager = game.Services.GetService<SaveGameManager>();
		}

		/// <summary>
		/// The child's element data is loaded before the switch, so every branch gets it. The child
		/// Type then picks both the component class and the click handler. Unknown types get a
		/// plain ElementComponent with no click action.
		/// </summary>
		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent childElementComponent = null;

			Element e = _binaryLoader.LoadElement(childElement.File);

			switch (childElement.Type)
			{
				case "testGame":
					childElementComponent = new TestButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.StartTestGame;
					break;
				case "reset":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.DeleteSave;
					break;
				case "unlockAll":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.UnlockAll;
					break;
				case "advanceLevel":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.AdvanceLevel;
					break;
				case "maxApples":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.MaxApples;
					break;
				case "maxExpendables":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.MaxAllies;
					break;
				case "backButton":
					childElementComponent = new ElementComponent(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.GoToPreviousState;
					break;
				// The counter gets no click action; only its reference is kept, for
				// RefreshCounters.
				case "appleCounter":
					childElementComponent = new AppleCounterComponent(_game);
					_appleCounter = childElementComponent as AppleCounterComponent;
					break;
				case "vip":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.GiveVIP;
					break;
				case "hatch":
					childElementComponent = new DebugMenuButton(_game);
					childElementComponent.OnClickFinishedAction = _debugMenuGameState.HatchAll;
					break;
				default:
					childElementComponent = new ElementComponent(_game);
					break;
			}

			// Element, ChildElement and ParentElement are assigned before Setup is called, so
			// Setup runs with them in place. Only then is the component added to both child lists.
			if (childElementComponent != null)
			{
				childElementComponent.Element = e;
				childElementComponent.ChildElement = childElement;
				childElementComponent.ParentElement = this;
				childElementComponent.Setup();
				_stateComponent.Children.Add(childElementComponent);
				_childElementComponents.Add(childElementComponent);
			}

			return childElementComponent;
		}

		/// <summary>
		/// Types without a case keep whatever text the builder gave them. The "levelscompleted"
		/// label gets no text here; it is stored and filled in by RefreshCounters.
		/// </summary>
		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

			switch (textObject.Type)
			{
				case "debugmenu":
					textComponent.SetText("DEBUG MENU");
					break;
				case "testrange":
					textComponent.SetText("TEST RANGE");
					break;
				case "unlockall":
					textComponent.SetText("UNLOCK ALL");
					break;
				case "advance1level":
					textComponent.SetText("ADVANCE 1 LEVEL");
					break;
				case "maxapples":
					textComponent.SetText("MAX APPLES");
					break;
				case "maxallies":
					textComponent.SetText("MAX ALLIES");
					break;
				case "resetgame":
					textComponent.SetText("RESET GAME");
					break;
				case "vip":
					textComponent.SetText("UNLOCK VIP");
					break;
				case "hatch":
					textComponent.SetText("HATCH BATTLEFLIES");
					break;
				case "levelscompleted":
					_levelsCompleted = textComponent;
					break;
			}

			_stateComponent.Children.Add(textComponent);
			return textComponent;
		}
	
		public override void Update()
		{
			base.Update();
		}

		/// <summary>
		/// Both fields stay null until the matching child or text object has been created, hence
		/// the checks. The apple counter is refreshed by calling its Update. For example, with 12
		/// levels defeated the label reads "LEVELS COMPLETED: 12".
		/// </summary>
		public void RefreshCounters()
		{
			if(_appleCounter != null)
			{
				_appleCounter.Update();
			}

			if(_levelsCompleted != null)
			{
				_levelsCompleted.SetText("LEVELS COMPLETED: " + _saveGameManager.TotalLevelsDefeated);
			}
		}
	}
}
