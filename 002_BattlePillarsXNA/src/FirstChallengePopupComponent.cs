/*
 * Runs a pop-up that must sit inside a StageMenuComponent and keeps that menu paused while it
 * shows. Setup resolves the parent and throws if it is missing. The confirm button calls Close,
 * which calls the menu's Pause and starts the disappear state. Update keeps the menu's Paused flag
 * in step with the state and disables the component once it is back in default.
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    class FirstChallengePopupComponent : ElementComponent
    {
        StageMenuComponent _stageMenu;

        public FirstChallengePopupComponent(BattlepillarsGame game) : base(game)
        {
        }

        public override void Setup()
        {
            // ParentElement must be set before Setup. The check runs before base.Setup, so a wrong
            // parent fails before anything is built.
            _stageMenu = ParentElement as StageMenuComponent;
            if (_stageMenu == null)
            {
                throw new Exception("Parent Element must be a StageMenuComponent");
            }
            base.Setup();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent;
            Element element = _binaryLoader.LoadElement(childElement.File);
            switch (childElement.Type)
            {
                case "confirmbutton":
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame) { OnClickAction = Close };
                    break;
                default:
                    // Other buttons keep their colour when pressed.
                    childElementComponent = new ElementComponent(_game as BattlepillarsGame) { GrayOnPressed = false };
                    break;
            }
            childElementComponent.Element = element;
            childElementComponent.ChildElement = childElement;
            childElementComponent.ParentElement = this;
            childElementComponent.Setup();
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);
            return childElementComponent;
        }

        public void Close(ElementComponent sender = null)
        {
            _stageMenu.Pause();
            SetState("disappear");
        }

        public override void Update()
        {
            // Runs after base.Update, so it sees the state as of this frame.
            base.Update();
			if (CurrentState != null && CurrentState.Name == "default")
			{
				// Back in default the pop-up stops updating, and the menu keeps whatever Paused
				// value it last had.
				Enabled = false;
				return;
			}
			if (CurrentState != null && CurrentState.Name != "disappear")
			{
				if (!_stageMenu.Paused)
				{
					_stageMenu.Paused = true;
				}
			}
			else
			{
				// During disappear, or with no state at all, the menu is unpaused.
				_stageMenu.Paused = false;
			}
        }
    }
}
