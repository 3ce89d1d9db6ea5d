/*
 * Shows the end-of-match result screen for a multiplayer battle. Victory or Defeat pauses the
 * battlefield, stops the music, sets the music volume to 0.5 and switches to the matching state.
 * That state's text objects are filled as they are created with wins, losses, kills, battle time
 * and apples. After a victory, Update counts the apples text up from the starting total to the
 * ending total. The quit and start buttons open the disconnect popup or request the next match
 * start.
 */
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class MultiplayerVictoryDefeat : ElementComponent
    {
        private readonly BattlepillarsMultiplayerService _bpMultiplayer;
        private MultiplayerGameState _battlefield;
        private LanguageService _languageService;
        /// <summary>
        /// True for a non-ChinaVersion build in English or a ChinaVersion build in Simplified
        /// Chinese; it chooses between the usText sprite and the globalText text, so exactly one of
        /// the two is kept.
        /// </summary>
        private bool _victoryImage;
        private int _newApples;
        private int _currentApples;
        private TextObjectComponent _applesText;
        /// <summary>
        /// Seconds left before the next one-apple step of the count-up.
        /// </summary>
        private float _appleCounter = 0.05f;

        public MultiplayerVictoryDefeat(BattlepillarsGame game, MultiplayerGameState battlefield) : base(game)
        {
            ElementFile = "multiplayervictorydefeat";

            _languageService = _game.Services.GetService<LanguageService>();
            _victoryImage =
                (game.ChinaVersion == false && _languageService.Culture == Culture.English) ||
                (game.ChinaVersion == true && _languageService.Culture == Culture.ChineseSimpl);

            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();
            _battlefield = battlefield;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            var element = base.CreateChildElement(childElement);
            switch (element.Type)
            {
                case "quitButton":
                    element.OnClickFinishedAction = Quit;
                    break;
                case "startButton":
                    element.OnClickFinishedAction = Continue;
                    break;
            }
            return element;
        }

        public void Victory()
        {
            // CreateTextObject shows _currentApples when it builds the apples text, so both totals
            // are set before SetState.
            _currentApples = _battlefield.BattleStats.StartingApples;
            _newApples = _battlefield.BattleStats.EndingApples;

            _battlefield.TogglePause();
            _soundManager.StopMusic();
            _soundManager.SetMusicVolume(0.5f);
            SetState("victory");
        }

        /// <summary>
        /// Defeat leaves the apple totals as they are, so no count-up runs unless they were set
        /// earlier.
        /// </summary>
        public void Defeat()
        {
            _battlefield.TogglePause();
            _soundManager.StopMusic();
            _soundManager.SetMusicVolume(0.5f);
            SetState("defeat");
        }

        public void Quit(ElementComponent sender)
        {
            _battlefield.ShowDisconnectPopup();
        }

        public void Continue(ElementComponent sender)
        {
            _bpMultiplayer.RequestMatchStart();
        }

        public override void Update()
        {
            base.Update();

            // Nothing counts until the applestext object exists; starting 10 and ending 13 show
            // 11, 12 and 13 about 0.05 s apart, then the count-up stops once the totals match.
            if (_applesText != null && _currentApples < _newApples)
            {
                if (_appleCounter > 0)
                {
                    _appleCounter -= _game.Elapsed;
                }
                else
                {
                    _currentApples++;
                    // "#,0" adds group separators for the current culture, e.g. 1234 shows as
                    // 1,234 in English.
                    _applesText.SetText(_currentApples.ToString("#,0"), false);
                    _appleCounter = 0.05f;
                }
            }
        }
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent component = _builder.CreateSpriteComponent(sprite, this);

            // Returning null keeps the usText sprite out of the state's children when
            // _victoryImage is false.
            if (sprite.Type == "usText" && !_victoryImage)
            {
                return null;
            }

            _stateComponent.Children.Add(component);

            RefreshSprite(component);

            return component;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent component = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "wins":
                    component.SetText(_bpMultiplayer.Wins.ToString(), false);
                    break;

                case "losses":
                    component.SetText(_bpMultiplayer.Losses.ToString(), false);
                    break;

                case "killstext":
                    component.SetText(_battlefield.BattleStats.Team1Kills.ToString("#,0"), false);
                    break;

                case "applestext":
                    _applesText = component;
                    _applesText.SetText(_currentApples.ToString("#,0"), false);
                    break;

                case "timetext":
                    // Minutes and two-digit seconds, e.g. 125 seconds shows as 2:05.
                    component.SetText(_battlefield.BattleStats.BattleDuration.ToString(@"m\:ss"), false);
                    break;

                case "globalText":
                    // With the victory-image layout, the global text is blanked and left out of
                    // the state's children.
                    if (_victoryImage)
                    {
                        component.SetText("", false);
                        return null;
                    }
                    break;
            }
            _stateComponent.Children.Add(component);

            return component;
        }

    }

}
