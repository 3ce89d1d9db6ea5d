/*
 * Builds and runs the test-range menu for a TestRangeGameState. While child elements load, it
 * creates a component for each named type and keeps references to the launch button, minimap, two
 * camera buttons and the two cost text fields. It wires click handlers to the game state's launch,
 * restart and camera-mode actions. ApplyNewState places the camera buttons on either side of the
 * minimap, and Update sets the launch button's look from the two builders' ready flags. The game
 * state writes pillar costs into Team1Cost and Team2Cost and calls ResetCameraButton when the
 * camera is moved by hand.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class TestMenuComponent : ElementComponent
    {
        private TestRangeGameState _battlefield;

        /// <summary>
        /// Set from text objects of type "team1Cost"; the game state writes the team 1 pillar cost
        /// here.
        /// </summary>
        public TextObjectComponent Team1Cost;
        /// <summary>
        /// Set from text objects of type "team2Cost"; the game state writes the team 2 pillar cost
        /// here.
        /// </summary>
        public TextObjectComponent Team2Cost;

        protected MinimapComponent _minimap;

        protected ElementComponent _greenCameraControl;
        protected ElementComponent _redCameraControl;

        protected ElementComponent _launchButton;

        public TestMenuComponent (JalrezaGame game, TestRangeGameState battlefield) : base (game)
        {
            _battlefield = battlefield;
        }

        public override TextObjectComponent CreateTextObject (TextObject textObject)
        {
            TextObjectComponent textObjectComponent = base.CreateTextObject (textObject);

            // Picks out the two cost fields by their Type string as text objects are created;
            // other types are only passed back.
            switch (textObjectComponent.Type)
            {
                case "team1Cost":
                    Team1Cost = textObjectComponent;
                    break;
                case "team2Cost":
                    Team2Cost = textObjectComponent;
                    break;
            }

            return textObjectComponent;
        }

        public override ElementComponent CreateChildElement (ChildElement childElement)
        {
            ElementComponent elementComponent = null;
            // Each child's element data is loaded from its file before its type is checked, so
            // every branch gets the same element.
            Element fileElement = _binaryLoader.LoadElement (childElement.File);
            switch (childElement.Type)
            {
                case "launchButton":
                    elementComponent = new ElementComponent (_game);
                    elementComponent.OnClickAction = LaunchBattlepillar;
                    _launchButton = elementComponent;
                    break;
                case "minimap":
                    _minimap = new MinimapComponent (_game, _battlefield);
                    elementComponent = _minimap;
                    break;
                case "greenCameraControl":
                    elementComponent = new ElementComponent (_game);
                    _greenCameraControl = elementComponent;
                    _greenCameraControl.OnClickAction = ChangeCameraMode;
                    break;
                case "redCameraControl":
                    elementComponent = new ElementComponent (_game);
                    _redCameraControl = elementComponent;
                    _redCameraControl.OnClickAction = ChangeCameraMode;
                    break;
                case "resetButton":
                    elementComponent = new ElementComponent (_game);
                    // The reset button is bound to the click-finished action, while the other
                    // buttons use the click action.
                    elementComponent.OnClickFinishedAction = ResetBattlefield;
                    break;
                default:
                    // Unknown types still get a plain ElementComponent, so elementComponent is
                    // never null by the time the check below runs.
                    elementComponent = new ElementComponent (_game);
                    break;
            }

            if (elementComponent != null)
            {
                // Element, child data and parent are assigned before Setup, then the component is
                // added to the state's children so it is updated and drawn.
                elementComponent.Element = fileElement;
                elementComponent.ChildElement = childElement;
                elementComponent.ParentElement = this;
                elementComponent.Setup ();
                _stateComponent.Children.Add (elementComponent);
            }

            return elementComponent;
        }

        public override void Setup ()
        {
            base.Setup ();
            // Applies the extra-small screen ratio after base setup, once the child elements
            // exist.
            ApplyExtraSmallRatio ();
        }

        protected override void ApplyNewState ()
        {
            base.ApplyNewState ();
            // Defaults to 1 so positions stay unscaled when no extra-small ratio is set.
            float ESRatio = 1f;

            if (_screenManager.ExtraSmallRatio != null)
            {
                ESRatio = (float)_screenManager.ExtraSmallRatio;
            }

            if (_minimap != null)
            {
                if (_greenCameraControl != null)
                {
                    // Places the green button left of the minimap with a 20-unit gap. For example,
                    // a minimap 200 wide and a button 40 wide give x = -(100 + 20 + 20) = -140, so
                    // Left is -140 and Right is 140, divided by ESRatio when a ratio is set.
                    float x = (float)(-_minimap.Width / 2f - _greenCameraControl.WorldRectangle.Width / 2 - (float)new ScreenUnit (20f)) / ESRatio;
                    _greenCameraControl.Left = x;
                    _greenCameraControl.Right = -x;
                }
                if (_redCameraControl != null)
                {
                    // Mirrors the green button on the right side, giving a positive x.
                    float x = (float)(_minimap.Width / 2f + _redCameraControl.WorldRectangle.Width / 2 + (float)new ScreenUnit (20f)) / ESRatio;
                    _redCameraControl.Left = x;
                    _redCameraControl.Right = -x;
                }
            }
        }

        public void ChangeCameraMode (ElementComponent sender)
        {
            // A click on the green button toggles following the player; any other sender is
            // treated as the red button and toggles following the AI. Both buttons must exist,
            // because both have their state set.
            if (sender == _greenCameraControl)
            {
                if (_battlefield.CameraControlMode != CameraMode.FollowPlayer)
                {
                    _battlefield.CameraControlMode = CameraMode.FollowPlayer;
                    _greenCameraControl.SetState ("greenSelected");
                    _redCameraControl.SetState ("red");
                    // Entering a follow mode turns off MoveFreely; the game state switches back to
                    // Free when it finds MoveFreely set.
                    _battlefield.CameraControl.MoveFreely = false;
                }
                else
                {
                    _battlefield.CameraControlMode = CameraMode.Free;
                    _greenCameraControl.SetState ("green");
                    _redCameraControl.SetState ("red");
                }

            }
            else
            {
                if (_battlefield.CameraControlMode != CameraMode.FollowAI)
                {
                    _battlefield.CameraControlMode = CameraMode.FollowAI;
                    _greenCameraControl.SetState ("green");
                    _redCameraControl.SetState ("redSelected");
                    _battlefield.CameraControl.MoveFreely = false;
                }
                else
                {
                    _battlefield.CameraControlMode = CameraMode.Free;
                    _greenCameraControl.SetState ("green");
                    _redCameraControl.SetState ("red");
                }
            }
        }

        /// <summary>
        /// Puts both camera buttons back in their unselected states; the game state calls this when
        /// a manual camera move forces Free mode.
        /// </summary>
        public void ResetCameraButton ()
        {
            if (_greenCameraControl != null)
            {
                _greenCameraControl.SetState ("green");
            }
            if (_redCameraControl != null)
            {
                _redCameraControl.SetState ("red");
            }
        }

        public void LaunchBattlepillar (ElementComponent sender)
        {
            _battlefield.LaunchBattlepillars ();
        }

        public void GoToTitle (ElementComponent sender)
        {
            // Replaces the current state with a new start state, passing true to SwitchGameState.
            _game.SwitchGameState (new StartGameState (_game as BattlepillarsGame), true);
        }

        public void ResetBattlefield (ElementComponent sender)
        {
            _battlefield.Restart ();
        }

        public override void Update ()
        {
            base.Update ();
            if (_launchButton != null)
            {
                // If either builder is ready, the button goes to "ready" and turns white; the
                // return skips the colour checks for that frame.
                if (_battlefield.Team1Builder.ReadyForLaunch || _battlefield.Team2Builder.ReadyForLaunch)
                {
                    if (!_launchButton.IsState ("ready"))
                    {
                        _launchButton.SetState ("ready");
                        _launchButton.Color = _launchButton.DefaultColor = Microsoft.Xna.Framework.Color.White;
                        return;
                    }
                }

                // In "default" the button is grayed, and DefaultColor is set too. In any other
                // state, including "ready", only Color is set to white. This method never moves
                // the button out of "ready" itself.
                if (_launchButton.IsState ("default"))
                {
                    if (_launchButton.Color != Microsoft.Xna.Framework.Color.Gray)
                    {
                        _launchButton.Color = _launchButton.DefaultColor = Microsoft.Xna.Framework.Color.Gray;
                    }
                }
                else
                {
                    if (_launchButton.Color != Microsoft.Xna.Framework.Color.White)
                    {
                        _launchButton.Color = Microsoft.Xna.Framework.Color.White;
                    }
                }
            }



        }
    }
}
