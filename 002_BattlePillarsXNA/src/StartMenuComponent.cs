/*
 * Builds the title screen. Each child element type from the loaded layout gets its own component,
 * click action and screen-relative scale. The background sprite is kept apart so it can be drawn
 * separately through DrawBackground. The logo is created disabled and is enabled on the first
 * Update after a Draw, so its falling state starts only once the menu has been shown.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class StartMenuComponent : ElementComponent
	{
		SpriteComponent _background;
		StartGameState _startGameState;
		bool _drawn;
		ElementComponent _logo;
		/// <summary>
		/// Set only when the layout contains a reward child, and null otherwise.
		/// </summary>
		public DailyRewardPopUpComponent RewardPopUp;

		public StartMenuComponent (BattlepillarsGame game, StartGameState startGameState) : base (game)
		{
			_startGameState = startGameState;
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent childComponent = null;

			var element = _binaryLoader.LoadElement(childElement.File); 

			switch (childElement.Type) {
			case "startButton":
				childComponent = new ElementComponent (_game);
				childComponent.OnClickFinishedAction = StartGame;
				// Scales with screen height. At a height of 640 units the ratio is 1, so the
				// button scale is 0.95.
				childComponent.ScaleX = childComponent.ScaleY = 0.95f * (Screen.Height / (float)new ScreenUnit (640));
				break;
			case "reward":
				RewardPopUp = new DailyRewardPopUpComponent (_game);
				childComponent = RewardPopUp;
				break;
			case "logo":
				// The logo, green and red cases do their own setup and return early, skipping the
				// shared block below.
				childComponent = new StartMenuLogoComponent(_game as BattlepillarsGame) {Element = element, ChildElement = childElement, ParentElement = this};
				childComponent.InitialStateName = "falling";
				childComponent.Setup ();
				_stateComponent.Children.Add(childComponent);
				_childElementComponents.Add(childComponent);
				childComponent.Enabled = false;

				_logo = childComponent;

				_logo.ScaleX = _logo.ScaleY = 0.85f * (Screen.Width / (float)new ScreenUnit(960));
				// At a width of 960 units the scale is 0.85, and Top is (1 - 0.85) / 0.85 * -21,
				// about -3.7.
				_logo.Top = (1 - _logo.ScaleX) / 0.85f * -21;

				return childComponent;
			case "startMenuPopOut":
				childComponent = new StartMenuPopOutComponent (_game);
				break;
			case "green":
			case "red":
				childComponent = new ElementComponent (_game) ;

				childComponent.Element = element;
				childComponent.ChildElement = childElement;
				childComponent.ParentElement = this;

				childComponent.Setup ();
				_stateComponent.Children.Add (childComponent);
				_childElementComponents.Add (childComponent);

				var s1 = childComponent.ScaleX;
				var s2 = childComponent.ScaleY;
				var x1 = s1;
				var x2 = s1;

				// Each shrink is 0.6 times how far the screen falls short of the 960 by 640 unit
				// layout. A larger screen gives a negative shrink, which enlarges the scale.
				var widthShrink = (1 - Screen.Width / (float)new ScreenUnit (960)) * 0.6f;
				var heightShrink = (1 - Screen.Height / (float)new ScreenUnit (640)) * 0.6f;
				x2 -= heightShrink;
				x1 -= widthShrink;

				// Only the width shrink moves the element sideways: green from its left edge and
				// red from its right. At 960 units wide both offsets are zero.
				if (childElement.Type == "green")
					childComponent.Left += (x1 - s1) / s1 * childComponent.Width.Value * 0.2f;
				else
					childComponent.Right += (x1 - s1) / s1 * childComponent.Width.Value * 0.2f;				

				// The new uniform scale comes from the height shrink alone. With both scales at 1
				// and a height ratio of 1.1, x2 is 1.06 and Bottom grows by 0.06 * Height * 0.8.
				childComponent.ScaleX = childComponent.ScaleY = x2;
				if (x2 > s2)
					childComponent.Bottom += (x2 - s2) / s2 * childComponent.Height.Value * 0.8f;

				return childComponent;
			case "debug":
				// A debug child gets no component, so null is returned.
				break;
			default:
				childComponent = new ElementComponent(_game);
				break;
			}

			if (childComponent != null)
			{
				childComponent.Element = element;
				childComponent.ChildElement = childElement;
				childComponent.ParentElement = this;

				childComponent.Setup ();
				_stateComponent.Children.Add(childComponent);
				_childElementComponents.Add(childComponent);
			}

			return childComponent;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent newSprite = _builder.CreateSpriteComponent (sprite, this);

			// The background stays out of the state component's children and is drawn only through
			// DrawBackground.
			if (sprite.Type == "background")
			{
				_background = newSprite;
				return newSprite;
			}

			 _stateComponent.Children.Add (newSprite);

			return newSprite;
		}

		public void StartGame(ElementComponent element)
		{
			_startGameState.GoToModeMenu ();
		}

		public void DebugMenu(ElementComponent element)
		{
			_startGameState.DebugMenu ();
		}

		public void DrawBackground()
		{
			if (_background != null)
			{
				_background.Draw ();
			}
		}

		public override void Draw ()
		{
			base.Draw ();
			if (!_drawn)
			{
				_drawn = true;
			}
		}

		public override void Update ()
		{
			base.Update ();
			if (_drawn && !_logo.Enabled)
			{
				_logo.Enabled = true;
			}
		}

		public void RewardPopupPresent(bool present)
		{
			_startGameState.SetRewardPopupPresent (present);
		}
	}
}
