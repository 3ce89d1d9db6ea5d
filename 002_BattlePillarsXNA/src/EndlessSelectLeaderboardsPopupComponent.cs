/*
 * Shows the endless-mode leaderboards as a popup over its parent EndlessSelectMenuComponent,
 * driven by named states. Show enters "loading" or "appear", a finished "appear" moves on to
 * "standard", the tab buttons switch between "standard" and "hardcore", and the confirm buttons
 * lead to "disappear" or "errordisappear"; whenever the state is "default" the popup disables
 * itself. After the first successful fetch the leaderboards stay in _leaderboards, and
 * CreateTextObject fills the score and name rows from the list chosen by _tab. In every state
 * except "default" and the two disappear states, Update keeps the parent menu paused, so the menu
 * stops reacting and draws its dimming overlay.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using Jalreza;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class EndlessSelectLeaderboardsPopupComponent : ElementComponent
    {
        private EndlessSelectMenuComponent _endlessSelect;
        /// <summary>
        /// Picks which list the rows read: 1 selects HardcoreList and any other value selects
        /// StandardList. It is reset to 0 on close, so a reopened popup, which lands on "standard",
        /// reads the standard list.
        /// </summary>
        private int _tab = 0;
        /// <summary>
        /// Null until the first successful fetch; Show uses null to decide whether to load.
        /// </summary>
        private Leaderboards _leaderboards;

        private FacebookService _facebookService;
        private LanguageService _languageService;
        private LeaderBoardService _leaderboardService;

        /// <summary>
        /// State entered once the "appear" animation has finished (see Update).
        /// </summary>
        private string _goToState = "standard";

        /// <summary>
        /// Looks up the Facebook, language and leaderboard services once from the game's service
        /// container, and names the element file this popup loads.
        /// </summary>
        public EndlessSelectLeaderboardsPopupComponent(BattlepillarsGame game, bool network = false)
            : base(game)
        {
            _facebookService = _game.Services.GetService<FacebookService>();
            _languageService = _game.Services.GetService<LanguageService>();
            _leaderboardService = _game.Services.GetService<LeaderBoardService>();

            ElementFile = "endlessselectleaderboardspopup";
        }

        public override void Setup()
        {
            // The parent has to be assigned before Setup, as
            // EndlessSelectMenuComponent.CreateChildElement does. Close, Update and Show all go
            // through _endlessSelect, so a wrong parent type is rejected up front.
            _endlessSelect = ParentElement as EndlessSelectMenuComponent;

            if (_endlessSelect == null)
                throw new Exception("Parent Element must be an EndlessSelectMenuComponent");

            base.Setup();
        }

        public override ElementComponent CreateChildElement(Jalreza.Core.ChildElement childElement)
        {
            ElementComponent component;

            Jalreza.Core.Element element = _binaryLoader.LoadElement(childElement.File);

            // Tab buttons react through OnClickAction and the two confirm buttons through
            // OnClickFinishedAction; any other child is a plain element that does not gray out
            // when pressed.
            switch (childElement.Type)
            {
                case "standard":

                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickAction = ToggleStandard;
                    break;

                case "hardcore":

                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickAction = ToggleHardcore;
                    break;

                case "confirm":

                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickFinishedAction = Close;
                    break;

                case "confirmerror":

                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickFinishedAction = CloseError;
                    break;

                default:

                    component = new ElementComponent(_game as BattlepillarsGame);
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

        /// <summary>
        /// Fills in row text from the loaded leaderboards. Type names such as "score3" or "user3"
        /// carry a 1-based rank, so rank 3 reads list entry 2; a row past the end of a shorter list
        /// stays empty.
        /// </summary>
        public override TextObjectComponent CreateTextObject(Jalreza.Core.TextObject textObject)
        {
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

            // Set when a row belongs to the signed-in user, whose FacebookService id matches the
            // entry's FacebookID; such rows are colored dark red below.
            bool you = false;

            if (textObject.Type.StartsWith("score"))
            {
                // Reads the digits after the five-letter "score" prefix, so "score10" gives 10 and
                // reads entry 9; a non-numeric suffix makes Int32.Parse throw.
                int index = Int32.Parse(textObject.Type.Substring(5, textObject.Type.Length - 5));

                if (_tab == 1 && index <= _leaderboards.HardcoreList.Count)
                {
                    // The "#,0" format adds group separators and no decimals, so 12345 shows as
                    // 12,345 in a culture that groups with commas.
                    textComponent.SetText(_leaderboards.HardcoreList[index - 1].Score.ToString("#,0"), false);

                    // The match is skipped when no user id is available, so an empty id never
                    // marks a row as the user's.
                    if (!String.IsNullOrEmpty(_facebookService.UserId) && _leaderboards.HardcoreList[index - 1].FacebookID.ToString() == _facebookService.UserId)
                        you = true;
                }
                else if (_tab != 1 && index <= _leaderboards.StandardList.Count)
                {
                    textComponent.SetText(_leaderboards.StandardList[index - 1].Score.ToString("#,0"), false);

                    if (!String.IsNullOrEmpty(_facebookService.UserId) && _leaderboards.StandardList[index - 1].FacebookID.ToString() == _facebookService.UserId)
                        you = true;
                }
            }

            if (textObject.Type.StartsWith("user"))
            {
                // Same parse as the score rows, after the four-letter "user" prefix.
                int index = Int32.Parse(textObject.Type.Substring(4, textObject.Type.Length - 4));
                string text = "";

                if (_tab == 1 && index <= _leaderboards.HardcoreList.Count)
                {
                    text = _leaderboards.HardcoreList[index - 1].Name.ToUpperInvariant();

                    if (!String.IsNullOrEmpty(_facebookService.UserId) && _leaderboards.HardcoreList[index - 1].FacebookID.ToString() == _facebookService.UserId)
                    {
                        you = true;
                        // The user's own row shows the localized "you" string instead of the name,
                        // scaled up by 1.3 on both axes, with 5 screen units added to its Top.
                        text = _languageService.GetString("you");
                        textComponent.ScaleX *= 1.3f;
                        textComponent.ScaleY *= 1.3f;
                        textComponent.Top += new ScreenUnit(5f);
                    }
                }
                else if (_tab != 1 && index <= _leaderboards.StandardList.Count)
                {
                    text = _leaderboards.StandardList[index - 1].Name.ToUpperInvariant();

                    if (!String.IsNullOrEmpty(_facebookService.UserId) && _leaderboards.StandardList[index - 1].FacebookID.ToString() == _facebookService.UserId)
                    {
                        you = true;
                        text = _languageService.GetString("you");
                        textComponent.ScaleX *= 1.3f;
                        textComponent.ScaleY *= 1.3f;
                        textComponent.Top += new ScreenUnit(5f);
                    }
                }

                // Names longer than 15 characters become the first 13 plus "...", so a
                // 20-character name shows as 16 characters; the "you" text goes through the same
                // cut.
                if (text.Length > 15)
                    text = text.Substring(0, 13) + "...";

                textComponent.SetText(text, false);
            }

            if (you)
                textComponent.Color = Constants.DarkRed;

            _stateComponent.Children.Add(textComponent);

            return textComponent;
        }

        /// <summary>
        /// Pause flips the parent's flag instead of setting it. While the popup was open, Update
        /// kept the parent paused, so this call resumes it. _tab returns to the standard list
        /// before the closing animation plays.
        /// </summary>
        public void Close(ElementComponent sender = null)
        {
            _endlessSelect.Pause();
            _tab = 0;
            SetState("disappear", false);
        }

        /// <summary>
        /// Same as Close, but plays the error popup's closing state.
        /// </summary>
        public void CloseError(ElementComponent sender = null)
        {
            _endlessSelect.Pause();
            _tab = 0;
            SetState("errordisappear", false);
        }

        /// <summary>
        /// The parent calls this every frame, whether or not the popup is enabled, which is how the
        /// popup hides itself in "default" and keeps the parent paused while open.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // A null current state falls through to the last branch and unpauses the parent, as do
            // the two disappear states, so the menu resumes while the popup animates out.
            if (CurrentState != null && CurrentState.Name == "default")
                Enabled = false;
            else if (CurrentState != null && CurrentState.Name != "disappear" && CurrentState.Name != "errordisappear")
            {
                if (!_endlessSelect.Paused)
                    _endlessSelect.Paused = true;
            }
            else
                _endlessSelect.Paused = false;

            // When the opening animation finishes, the popup moves on to _goToState, which is the
            // standard tab.
            if (CurrentState != null && CurrentState.Name == "appear" && StateComponent.Finished)
                SetState(_goToState);
        }

        /// <summary>
        /// With no cached leaderboards, shows the loading state and starts a fetch. Otherwise it
        /// opens straight into "appear" with the cached data and does not fetch again.
        /// </summary>
        public void Show()
        {
            if (_leaderboards == null)
            {
                Enabled = true;

                if (!_endlessSelect.Paused)
                    _endlessSelect.Paused = true;

                SetState("loading", true);

                // The continuation is scheduled on the current synchronization context so the
                // state changes run on the game thread, not the task's thread. A failed fetch
                // leaves _leaderboards null, so the next Show tries again. A popup closed while
                // loading stays closed.
                _leaderboardService.GetLeaderboard().ContinueWith(t =>
                    {
                        // The result is shown only if the popup is still loading, either as the
                        // current state or as the new state; otherwise a successful fetch is only
                        // cached.
                        bool loading = IsState("loading") || IsNewState("loading");

                        if (!t.IsFaulted)
                        {
                            _leaderboards = t.Result;

                            if (loading)
                                SetState("appear", true);
                        }
                        else if (loading)
                        {
                            SetState("errorappear", true);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                Enabled = true;

                SetState("appear", true);

                if (!_endlessSelect.Paused)
                    _endlessSelect.Paused = true;
            }
        }

        public void ToggleStandard(ElementComponent sender)
        {
            // _tab is set before SetState because CreateTextObject reads it when filling rows.
            _tab = 0;
            SetState("standard");
        }

        public void ToggleHardcore(ElementComponent sender)
        {
            _tab = 1;
            SetState("hardcore");
        }
    }
}
