/*
 * Shows a modal popup over its parent stage menu that announces an unlocked environment. Show or
 * ShowNightmare pauses the menu, enables the popup, remembers which state to reveal and plays
 * "appear". Update switches to that remembered state once the appear animation finishes. It keeps
 * the menu paused while the popup is up, releases the pause during "disappear", and disables the
 * popup when it returns to "default". The okay button and Close both lead to "disappear".
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;
namespace BattlePillars.XNA
{
    public class EnvironmentUnlockPopup : ElementComponent
    {
        string _goToState;
        StageMenuComponent _stageMenu;
        public EnvironmentUnlockPopup(JalrezaGame game) : base(game)
        {
        }

        public override void Setup()
        {
            // Setup needs a StageMenuComponent parent because every other method reads _stageMenu;
            // any other parent fails here, before base setup runs.
            _stageMenu = ParentElement as StageMenuComponent;
            if (_stageMenu == null)
            {
                throw new Exception("Parent Element must be a StageMenuComponent");
            }

            base.Setup();
            
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent = base.CreateChildElement(childElement);

            if(childElementComponent.Type == "okaybutton")
            {
                childElementComponent.OnClickAction = Close;
            }
            return childElementComponent;
        }

        public void Show(EnvironmentType environment)
        {
            _stageMenu.Paused = true;
            this.Enabled = true;
            // Environments without a case, such as Garden, leave _goToState at whatever the
            // previous call stored.
            switch (environment)
            {
                case EnvironmentType.Jungle:
                    _goToState = "jungle";
                    break;
                case EnvironmentType.Spooky:
                    _goToState = "spooky";
                    break;
                case EnvironmentType.Junk:
                    _goToState = "junk";
                    break;
                    case EnvironmentType.Robot:
                    _goToState = "robot";
                    break;
            }
            SetState("appear");
        }

        public void ShowNightmare()
        {
            _stageMenu.Paused = true;
            this.Enabled = true;
            _goToState = "nightmare";
            SetState("appear");
        }

        public void Close(ElementComponent sender = null)
        {
            _stageMenu.Paused = false;
            SetState("disappear");
        }

        public override void Update()
        {
            base.Update();
            if(_stateComponent != null && _stateComponent.Finished && IsState("appear"))
            {
                SetState(_goToState);
                return;
            }

            if(IsState("default"))
            {
                this.Enabled = false;
                return;
            }

            if(IsState("disappear"))
            {
                _stageMenu.Paused = false;
                return;
            }

            // This line runs during "appear" before the animation finishes and in every revealed
            // environment state, so the menu stays paused each frame until Close.
            _stageMenu.Paused = true;
        }
    }
}
