/*
 * Shows a pop-up of battle statistics for one of two teams, with buttons to switch between the
 * teams and a confirm button. Child elements and text objects are built from the element file, and
 * each one is wired up or filled by its Type string when it is created. RefreshText supplies the
 * per-team numbers from the BattleStats given to the constructor. The selected team starts as
 * Team1 and changes only through ToggleTeam1 and ToggleTeam2, which also switch the element state.
 * ShowHide moves between the appear and disappear states and calls the pause menu's Pause each
 * time.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class BattleStatsPopUpComponent : ElementComponent
    {
        /// <summary>
        /// Team whose numbers are shown. It is compared by reference with Team1 to choose between
        /// the Team1 and Team2 fields of the stats.
        /// </summary>
        Team _selectedTeam;
        BattleStats _battleStats;
        PauseMenuComponent _pauseMenu;

        public BattleStatsPopUpComponent(JalrezaGame game, PauseMenuComponent pauseMenu, BattleStats battleStats)
            : base(game)
        {
            _battleStats = battleStats;

            _pauseMenu = pauseMenu;

            // Team1 is selected at the start, so pillar children and text filled at creation show
            // Team1 values until a team button is pressed.
            _selectedTeam = _battleStats.Team1;

            ElementFile = "battlestatspopup";
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            // Each child gets its click action, initial state and colour here, before its Setup
            // call below.
            ElementComponent childElementComponent = new ElementComponent(_game);

            childElementComponent.ElementFile = childElement.File;
            childElementComponent.ChildElement = childElement;
            childElementComponent.ParentElement = this;

            switch (childElement.Type)
            {
                case "confirm":
                    childElementComponent.OnClickAction = ShowHide;
                    break;
                case "playerButton":
                    childElementComponent.OnClickAction = ToggleTeam1;
                    break;
                case "enemyButton":
                    childElementComponent.OnClickAction = ToggleTeam2;
                    break;
                case "shortestPillar":
                    // The state name is chosen once, when the child is created, from the team
                    // selected at that moment. For Team1 a shortest length of 3 gives "segment3",
                    // and for Team2 the same length gives "segment3red". A value of 8 also sets
                    // both the default colour and the current colour to black.
                    if (_selectedTeam == _battleStats.Team1)
                    {
                        childElementComponent.InitialStateName = "segment" + _battleStats.Team1ShortestCaterpillar.ToString();

                        if (_battleStats.Team1ShortestCaterpillar == 8)
                            childElementComponent.DefaultColor = childElementComponent.Color = Color.Black;
                    }
                    else
                    {
                        childElementComponent.InitialStateName = "segment" + _battleStats.Team2ShortestCaterpillar.ToString() + "red";

                        if (_battleStats.Team2ShortestCaterpillar == 8)
                            childElementComponent.DefaultColor = childElementComponent.Color = Color.Black;
                    }
                    break;
                case "longestPillar":
                    // Naming works as for the shortest pillar, but here the colour turns black
                    // when the longest length is 0.
                    if (_selectedTeam == _battleStats.Team1)
                    {
                        childElementComponent.InitialStateName = "segment" + _battleStats.Team1LongestCaterpillar.ToString();

                        if (_battleStats.Team1LongestCaterpillar == 0)
                            childElementComponent.DefaultColor = childElementComponent.Color = Color.Black;
                    }
                    else
                    {
                        childElementComponent.InitialStateName = "segment" + _battleStats.Team2LongestCaterpillar.ToString() + "red";

                        if (_battleStats.Team2LongestCaterpillar == 0)
                            childElementComponent.DefaultColor = childElementComponent.Color = Color.Black;
                    }
                    break;
            }

            // Setup runs after the state name and colour are set. The child is then added to the
            // current state's children and to this element's child list before its first refresh.
            childElementComponent.Setup();

            _stateComponent.Children.Add(childElementComponent);

            _childElementComponents.Add(childElementComponent);

            RefreshChildElement(childElementComponent);

            return childElementComponent;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            return base.CreateSprite(sprite);
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // The "time" text takes the pause menu's BattleTime once, when it is created.
            // RefreshText does not rewrite this type.
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "time":
                    textObjectComponent.SetText(_pauseMenu.BattleTime);
                    break;
            }

            _stateComponent.Children.Add(textObjectComponent);

            RefreshText(textObjectComponent);

            return textObjectComponent;
        }

        public override void RefreshText(TextObjectComponent text)
        {
            // The base refresh runs first, so the per-team values set below replace any text it
            // sets for these types.
            base.RefreshText(text);

            switch (text.Type)
            {
                case "leavesSpent":
                    if (_selectedTeam == _battleStats.Team1)
                    {
                        text.SetText(_battleStats.Team1LeavesSpent.ToString());
                    }
                    else
                    {
                        text.SetText(_battleStats.Team2LeavesSpent.ToString());
                    }
                    break;
                case "unitsKilled":
                    if (_selectedTeam == _battleStats.Team1)
                    {
                        text.SetText(_battleStats.Team1Kills.ToString());
                    }
                    else
                    {
                        text.SetText(_battleStats.Team2Kills.ToString());
                    }
                    break;
                case "segmentsDestroyed":
                    if (_selectedTeam == _battleStats.Team1)
                    {
                        text.SetText(_battleStats.SegmentsDestroyedByTeam1.ToString());
                    }
                    else
                    {
                        text.SetText(_battleStats.SegmentsDestroyedByTeam2.ToString());
                    }
                    break;
                // Bonus leaves have a single total, which is shown whichever team is selected.
                case "bonusLeavesCollected":
                    text.SetText(_battleStats.BonusLeavesCollected.ToString());
                    break;
            }
        }

        public override void Update()
        {
            // In any state other than default, the Back key closes the pop-up through ShowHide,
            // the same path the confirm button uses.
            if (!IsState("default"))
            {
                if (_inputManager.IsKeyJustPressed(Keys.Back))
                {
                    ShowHide();
                }
            }

            base.Update();
        }

        public void ToggleTeam1(ElementComponent sender)
        {
            // Selecting Team1 switches to the "player" state. ToggleTeam2 does the same with Team2
            // and "enemy".
            _selectedTeam = _battleStats.Team1;
            SetState("player");
        }

        public void ToggleTeam2(ElementComponent sender)
        {
            _selectedTeam = _battleStats.Team2;
            SetState("enemy");
        }

        public void ShowHide(ElementComponent sender = null)
        {
            // Nothing happens until the state component exists. From default the pop-up appears,
            // and from any other state, including player and enemy, it disappears. Pause on the
            // pause menu is called in both cases.
            if (_stateComponent != null)
            {
                if (CurrentState.Name == "default")
                {
                    SetState("appear");
                }
                else
                {
                    SetState("disappear");
                }

                _pauseMenu.Pause();
            }
        }
    }
}
