/*
 * Runs a popup on the stage menu that offers to replay the tutorial. Show pauses the menu, sets
 * Visible and plays "appear". The cancel child calls Close, which undoes both steps and plays
 * "disappear". The confirm child calls ReplayTutorial, which builds battlefield conditions for a
 * level 1 tutorial against a GardenGeneralProfile, gives the player the starting segments in the
 * campaign skin, and switches to a splash screen state that carries those conditions.
 */
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class ReplayTutorialPopUpComponent : ElementComponent
	{
		#region "Fields"

		SaveGameManager _saveGameManager;
		SegmentStatManager _segmentStatManager;
		StageMenuComponent _stageMenu;
		LanguageService _languageService;

		/// <summary>
		/// Show sets this and Close clears it, so it tells whether the popup was last opened or
		/// closed.
		/// </summary>
		public bool Visible;
		#endregion

		#region Constructors

		public ReplayTutorialPopUpComponent(JalrezaGame game, StageMenuComponent stageMenu)
			: base(game)
		{
			// The services are fetched once here, so they must be registered before this popup is
			// constructed.
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_segmentStatManager = game.Services.GetService<SegmentStatManager>();
			_languageService = game.Services.GetService<LanguageService>();

			_stageMenu = stageMenu;
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent component;

			Jalreza.Core.Element element = _binaryLoader.LoadElement(childElement.File);

			switch (childElement.Type)
			{
				case "confirm":
					component = new ElementComponent(_game as BattlepillarsGame);
					component.OnClickAction = ReplayTutorial;
					break;
				case "cancel":
					component = new ElementComponent(_game as BattlepillarsGame);
					component.OnClickAction = Close;
					break;
				default:
					component = new ElementComponent(_game as BattlepillarsGame);
					// Children other than confirm and cancel get no click action and do not gray
					// when pressed.
					component.GrayOnPressed = false;
					break;
			}

			component.Element = element;
			component.ChildElement = childElement;
			component.ParentElement = this;
			component.Setup();
			_stateComponent.Children.Add(component);
			_childElementComponents.Add(component);

			return component;
		}
		#endregion

		#region "Methods"

		public void Show()
		{
			_stageMenu.Paused = true;
			Visible = true;
			SetState("appear");
		}

		public void ReplayTutorial(ElementComponent element)
		{
			// The tutorial is always level 1. Environment, width and weather are not set directly;
			// they are looked up from Constants for that level.
			short level = 1;
			BattlefieldSetupConditions conditions = new BattlefieldSetupConditions();
			conditions.Level = level;
			conditions.Environment = Constants.GetLevelEnviroment(level);
			conditions.Width = Constants.GetLevelWidth(level);
			conditions.Weather = Constants.GetLevelWeather(level);

			conditions.Team1 = new TeamProfile();
			conditions.Team1.Team = Team.Player1;

			// Allies are turned off and Tutorial is flagged on the conditions passed to the splash
			// screen.
			conditions.AllowAllies = false;
			conditions.Tutorial = true;

			conditions.Team2 = new GardenGeneralProfile(_game as BattlepillarsGame, level, false);

			List<SegmentStats> segments = new List<SegmentStats>();

			Skin skin = _saveGameManager.CampaignSkin;

			foreach (SegmentType segmentType in Constants.StartingSegments)
			{
				// The cannon is left out. Every other starting segment gets stats for Player1 in
				// the campaign skin.
				if (segmentType != SegmentType.Cannon)
				{
					SegmentStats stats = _segmentStatManager.MakeStats(segmentType, Team.Player1, 1, true, skin);
					segments.Add(stats);
				}
			}

			// Heads are added to the same list, with the same skin, before the list is given to
			// Team1.
			_segmentStatManager.AddHeadsToAvailableState(segments, Team.Player1, skin);

			conditions.Team1.AvailableSegments = segments;

			_game.SwitchGameState(new SplashScreenState(_game as BattlepillarsGame, conditions), true);
		}

		public void Close(ElementComponent element = null)
		{
			_stageMenu.Paused = false;
			Visible = false;
			SetState("disappear");
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent component = _builder.CreateTextComponent (textObject, this);

			// The cultures differ, so at most one scale applies: Russian text is drawn at 0.6 and
			// Persian at 0.4. Other cultures keep the scale from the builder.
			if (_languageService.Culture == Culture.Russian)
				component.ScaleX = component.ScaleY = 0.6f;

			if (_languageService.Culture == Culture.Persian)
				component.ScaleX = component.ScaleY = 0.4f;

			_stateComponent.Children.Add (component);
			RefreshText (component);

			return component;
		}
		#endregion
	}
}
