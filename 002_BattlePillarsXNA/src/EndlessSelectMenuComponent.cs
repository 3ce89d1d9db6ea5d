/*
 * Runs the endless-mode selection menu. Its buttons either start a standard or hardcore endless
 * game, by passing setup conditions to SegmentSelectGameState, or open one of three popups. The
 * popups and the back button are held in fields rather than among the state component's children,
 * so this class updates and draws them itself, after its own content. The public Paused flag,
 * which the popups set and toggle, stops the menu's own update and back button and draws a
 * translucent black overlay beneath any open popup. The contest button and the automatic contest
 * rules popup only appear between Constants.ContestStart and ContestEnd, and only when
 * ChinaVersion is false.
 */
using System;

using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class EndlessSelectMenuComponent : ElementComponent
    {
        /// <summary>
        /// Updated and drawn by this class directly, so it can be frozen while Paused.
        /// </summary>
        private ElementComponent _backButton;

        private EndlessSelectHighscorePopupComponent _highscores;
        private EndlessSelectLeaderboardsPopupComponent _leaderboards;
        private EndlessSelectContestPopupComponent _contestRules;

        /// <summary>
        /// Written by the popups while they are open and read by them to avoid setting it twice.
        /// </summary>
        public bool Paused;

        private Texture2D _debug;
        /// <summary>
        /// Black at alpha 150; the overlay colour drawn across the screen while Paused.
        /// </summary>
        private Color _pausedColor = Color.Black;
        private SaveGameManager _saveGameManager;

        /// <summary>
        /// Set when the contest button is created. The "leaderboards" case reads it, so it only
        /// changes that button if the contest child is created first.
        /// </summary>
        private bool _contestTime = false;

        public EndlessSelectMenuComponent(BattlepillarsGame game)
            : base(game)
        {
            ElementFile = "endlessselectmenu";

            // Texture stretched over the whole screen, with _pausedColor, to draw the paused
            // overlay.
            _debug = _contentLoader.GetDebugTexture();
            ColorUtil.ApplyAlpha(ref _pausedColor, 150);

            _saveGameManager = _game.Services.GetService<SaveGameManager>();
        }

        public override void Setup()
        {
            base.Setup();

            ApplyExtraSmallRatio();

            ApplyNewState();

            // The contest rules open on their own only if a "contestRules" child created the popup
            // and TipsShown lacks the tip. The tip is recorded before Show, so later Setups that
            // see it recorded skip the automatic show.
            if(!(_game as BattlepillarsGame).ChinaVersion &&
                _contestRules != null && !_saveGameManager.TipsShown.Contains(Tips.ContestRules) &&
                DateTime.UtcNow >= Constants.ContestStart && DateTime.UtcNow < Constants.ContestEnd)
            {
                _saveGameManager.TipsShown.Add(Tips.ContestRules);
                _contestRules.Show();
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            // Starts null so that cases which build their own component, or skip one, bypass the
            // shared wiring below and return null.
            ElementComponent component = null;

            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                case "standard":

                    component = new ElementComponent(_game);
                    component.OnClickFinishedAction = GoToStandardEndless;

                    break;

                case "hardcore":

                    component = new ElementComponent(_game);
                    component.OnClickFinishedAction = GoToHardcoreEndless;
                    break;

                case "endlessSelectHighscorePopup":

                    // Popups are wired and set up here but not added to the state component's
                    // children. Update and Draw drive them directly, so they keep running while
                    // the menu is paused and draw above the overlay.
                    _highscores = new EndlessSelectHighscorePopupComponent(_game as BattlepillarsGame, false);
                    _highscores.Element = element;
                    _highscores.ChildElement = childElement;
                    _highscores.ParentElement = this;
                    _highscores.Setup();

                    RefreshChildElement(_highscores);
                    break;

                case "endlessSelectLeaderboardsPopup":

                    _leaderboards = new EndlessSelectLeaderboardsPopupComponent(_game as BattlepillarsGame, false);
                    _leaderboards.Element = element;
                    _leaderboards.ChildElement = childElement;
                    _leaderboards.ParentElement = this;
                    _leaderboards.Setup();

                    RefreshChildElement(_leaderboards);
                    break;

                case "contest":

                    // Outside the contest window, or when ChinaVersion is true, returning null
                    // creates no contest button at all.
                    if (DateTime.UtcNow >= Constants.ContestStart && DateTime.UtcNow < Constants.ContestEnd &&
                            !(_game as BattlepillarsGame).ChinaVersion)
                    {
                        component = new ElementComponent(_game);
                        component.OnClickFinishedAction = ShowContestRules;
                        _contestTime = true;
                    }
                    else
                        return null;

                    break;

                case "leaderboards":

                    component = new ElementComponent(_game);
                    component.OnClickFinishedAction = ShowLeaderboards;

                    // With no contest button created earlier, the leaderboards button has its Left
                    // and Right offsets set to 0.
                    if (!_contestTime)
                    {
                        component.Left = 0f;
                        component.Right = 0f;
                    }

                    break;

                case "contestRules":

                    _contestRules = new EndlessSelectContestPopupComponent(_game as BattlepillarsGame, false);
                    _contestRules.Element = element;
                    _contestRules.ChildElement = childElement;
                    _contestRules.ParentElement = this;
                    _contestRules.Setup();

                    RefreshChildElement(_contestRules);

                    break;

                case "highscoreButton":

                    component = new ElementComponent(_game);
                    component.OnClickFinishedAction = ShowHighScores;
                    break;

                case "backButton":

                    // The back button is held outside the state component's children, like the
                    // popups, so Update can skip it while paused.
                    _backButton = new ElementComponent(_game);
                    _backButton.OnClickFinishedAction = Back;

                    _backButton.Element = element;
                    _backButton.ChildElement = childElement;
                    _backButton.ParentElement = this;
                    _backButton.Setup();

                    RefreshChildElement(_backButton);
                    break;

                default:

                    component = new ElementComponent(_game);
                    break;
            }

            // Only plain buttons reach this wiring; the popup and back-button cases leave
            // component null and return null.
            if (component != null)
            {
                component.Element = element;
                component.ChildElement = childElement;
                component.ParentElement = this;
                component.Setup();

                _stateComponent.Children.Add(component);
                _childElementComponents.Add(component);

                RefreshChildElement(component);
            }

            return component;
        }

        /// <summary>
        /// Closes the highscores popup if it is enabled, else the leaderboards popup if it is
        /// enabled, else leaves the menu.
        /// </summary>
        public void HardwareBack()
        {
            if (_highscores != null && _highscores.Enabled)
                _highscores.Close();
            else if (_leaderboards != null && _leaderboards.Enabled)
                _leaderboards.Close();
            else
                Back();
        }

        /// <summary>
        /// Replaces the current game state with the mode selection screen.
        /// </summary>
        public void Back(ElementComponent sender = null)
        {
            GameState gameState =  new ModeSelectGameState(_game as BattlepillarsGame);

            _game.SwitchGameState(gameState, true); 
        }

        public void GoToStandardEndless(ElementComponent element)
        {
            // Standard run: a 4000-wide garden field with no weather, level 1, Player1 against the
            // Endless team, allies allowed.
            BattlefieldSetupConditions conditions;

            conditions = new BattlefieldSetupConditions();
            conditions.GameMode = GameMode.Endless;
            conditions.Width = 4000;
            conditions.Environment = EnvironmentType.Garden;
            conditions.Weather = Weather.None;
            conditions.AllowAllies = true;
            conditions.Level = 1;
            conditions.Team1 = new TeamProfile();
            conditions.Team1.Team = Team.Player1;
            conditions.Team2 = new TeamProfile();
            conditions.Team2.Team = Team.Endless;

            _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, conditions), true);
        }

        public void GoToHardcoreEndless(ElementComponent element)
        {
            BattlefieldSetupConditions conditions;

            conditions = new BattlefieldSetupConditions();
            conditions.GameMode = GameMode.Endless;
            conditions.Width = 4000;
            conditions.Environment = EnvironmentType.Garden;
            conditions.Weather = Weather.None;
            conditions.AllowAllies = true;
            conditions.Level = 1;
            conditions.Team1 = new TeamProfile();
            conditions.Team1.Team = Team.Player1;
            conditions.Team2 = new TeamProfile();
            conditions.Team2.Team = Team.Endless;
            // Hardcore repeats the standard setup but overrides AllowAllies to false and turns the
            // minimap off.
            conditions.AllowAllies = false;
            conditions.AllowMinimap = false;

            _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, conditions), true);
        }

        public override void Update()
        {
            // While Paused, the menu's own content stops updating, but the Back key is still read
            // so it can close an open popup.
            if (!Paused)
                base.Update();

            if (_inputManager.IsKeyJustPressed(Keys.Back))
                HardwareBack();

            if (_backButton != null && !Paused)
                _backButton.Update();

            // Popups update even when disabled. The leaderboards popup's Update, for one, is what
            // hides it and pauses or resumes this menu.
            if (_highscores != null)
                _highscores.Update();

            if (_leaderboards != null)
                _leaderboards.Update();

            if (_contestRules != null)
                _contestRules.Update();
        }

        public override void Draw()
        {
            // Layering order: menu content, back button, then the overlay when Paused, then every
            // enabled popup on top, so popups are never dimmed.
            base.Draw();

            if (_backButton != null)
                _backButton.Draw();

            if (Paused)
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), _pausedColor);

            if (_highscores != null && _highscores.Enabled)
                _highscores.Draw();

            if (_leaderboards != null && _leaderboards.Enabled)
                _leaderboards.Draw();

            if (_contestRules != null && _contestRules.Enabled)
                _contestRules.Draw();
        }

        public void Pause()
        {
            // Flips the flag instead of setting it. The leaderboards popup calls this on close
            // while the menu is paused, which resumes the menu.
            Paused = !Paused;
        }

        /// <summary>
        /// Each Show method needs its popup to have been created from the element's children; until
        /// then the field is null.
        /// </summary>
        public void ShowHighScores(ElementComponent sender = null)
        {
            _highscores.Show();
        }

        public void ShowLeaderboards(ElementComponent sender = null)
        {
            _leaderboards.Show();
        }

        public void ShowContestRules(ElementComponent sender = null)
        {
            _contestRules.Show();
        }
    }
}
