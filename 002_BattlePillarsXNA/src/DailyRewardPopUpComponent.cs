/*
 * Picks a random daily reward, grants it, and shows it in a pop-up that must sit under a start
 * menu. Show builds a pool of reward values, picks one, grants it through the save manager and
 * builds the prize text, then switches to "appear". The child and text builders read Reward and
 * Prize, and ApplyNewState keeps the prize element's state in step with Reward. Update plays a
 * drum roll once, closes the pop-up on the Back key, and tells the start menu the pop-up is gone
 * once "disappear" has finished. Setup rejects any parent that is not a StartMenuComponent,
 * because Show and Update call into it.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
#endregion

namespace BattlePillars.XNA
{
    public class DailyRewardPopUpComponent : ElementComponent
    {

        /// <summary>
        /// Parent start menu, resolved in Setup. It is told when the pop-up appears and again when
        /// its disappear state has finished.
        /// </summary>
        private StartMenuComponent _startMenu;

        private SaveGameManager _saveGameManager;

        private LanguageService _languageService;

        private SoundManager _sfxManager;

        /// <summary>
        /// Captured when the "prize" child is created; stays null if the layout has no such child,
        /// in which case ApplyNewState skips it.
        /// </summary>
        private ElementComponent _prizeElement;
        /// <summary>
        /// Built in Show and copied into any "prize" text object when it is created.
        /// </summary>
        public string Prize;

        public DailyReward Reward;        

        /// <summary>
        /// Set when the drum roll sound first plays, so it plays once; nothing here clears it
        /// again.
        /// </summary>
        private bool _drumrolled;

        public DailyRewardPopUpComponent(JalrezaGame game) : base(game)
        {
            _saveGameManager = Game.Services.GetService<SaveGameManager>();
            _languageService = Game.Services.GetService<LanguageService>();
            _sfxManager = Game.Services.GetService<SoundManager>();
        }
        

        public override void Setup()
        {
            // The parent is checked before base setup, so a wrong parent fails at once instead of
            // on a later null call.
            _startMenu = ParentElement as StartMenuComponent;
            if(_startMenu == null)
            {
                throw new Exception("DailyRewardPopUpComponent requires a ParentElement that is a StartMenuComponent");
            }
            base.Setup();
            // Shrinks the pop-up evenly to fit the screen height; for example a 1200-high pop-up
            // on a 960-high screen gets scale 0.8 on both axes.
            if (Height.Value > Jalreza.Core.Screen.Height)
            {
                float scale = Jalreza.Core.Screen.Height / Height.Value;
                ScaleX *= scale;
                ScaleY *= scale;
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {

            ElementComponent childElementComponent;            
            switch (childElement.Type)
            {
                case "confirm":
                    childElementComponent = _builder.CreateElementComponent(childElement, this);
                    childElementComponent.OnClickAction = Close; 
                    break;
                case "prize":
                    childElementComponent = _builder.CreateElementComponent(childElement, this);
                    _prizeElement = childElementComponent;
                    // Only bird, squirrel and turtle have their own starting state; every other
                    // reward, starfruit included, starts as "apples" until ApplyNewState sets the
                    // real one.
                    switch(Reward)
                    {
                        case DailyReward.Bird:
                            childElementComponent.InitialStateName = "bird";
                            break;
                        case DailyReward.Squirrel:
                            childElementComponent.InitialStateName = "squirrel";
                            break;
                        case DailyReward.Turtle:
                            childElementComponent.InitialStateName = "turtle";
                            break;
                        default:
                            childElementComponent.InitialStateName = "apples";
                            break;

                    }
                    break;
                // With social features off, null is returned before anything is added, so no share
                // drawer exists at all.
                case "sharedrawer":
                    if (_game.DisableSocial)
                    {
                        return null;
                    }
                    // The share drawer is built by hand rather than by the builder, so its fields
                    // and Setup are set here and it gets its own Share click action.
                    DailyRewardShareDrawerComponent shareDrawer = new DailyRewardShareDrawerComponent(_game, this)
                    {
                        ElementFile = childElement.File,
                        ChildElement = childElement,
                        ParentElement = this,
                    };
                    shareDrawer.OnClickAction = shareDrawer.Share;
                    childElementComponent = shareDrawer;
                    childElementComponent.Setup();
                    break;
                default:
                    childElementComponent = _builder.CreateElementComponent(childElement, this);
                    break;
            }
            // Every child that reaches here is added both to the current state's children and to
            // the child list, then refreshed.
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);
            RefreshChildElement(childElementComponent);

            return childElementComponent;
        }

        

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            switch(textObject.Type)
            {
                // Only "prize" text is replaced; other text objects keep what the builder gave
                // them.
                case "prize":
                    textObjectComponent.SetText(Prize);
                    break;

                    
            }
            _stateComponent.Children.Add(textObjectComponent);
            RefreshText(textObjectComponent);
            return textObjectComponent;
        }


        public void Close(ElementComponent element)
        {
            SetState("disappear");
        }

        public void DoubleUp()
        {
            // Grants the same reward a second time, with the flag false instead of the true used
            // in Show.
            _saveGameManager.GiveDailyReward(Reward, false);
            SetState("disappear");
        }
        
        public void Show()
        {
            // The pool is a copy of the apple constants, so the entries added below never change
            // the shared constants.
            List<int> rewardPool = new List<int>(Constants.AppleRewardPool);
            // Ally rewards join the pool only after more than four levels are beaten.
            if (_saveGameManager.TotalLevelsDefeated > 4)
            {
                rewardPool.AddRange(Constants.AllyRewardPool);
            }
            // A one-in-four chance adds one more starfruit entry.
            if(_random.NextDouble() < 0.25)
            {
                rewardPool.Add((int)DailyReward.StarfruitX1);
            }

            // Next's upper bound is exclusive, so every entry is equally likely and a value listed
            // twice is twice as likely.
            int rewardIndex = _random.Next(0, rewardPool.Count);
            Reward = (DailyReward)rewardPool[rewardIndex];
            _saveGameManager.GiveDailyReward(Reward, true);
            // Values below 10 are apple rewards; the count shown is value times 5 plus 5, so value
            // 3 shows 20 apples.
            if((int)Reward < 10)
            {
                Prize = _languageService.GetString("dailyrewardapples").Replace("<X>", ((int)Reward * 5 + 5).ToString());
            }
            else if(Reward == DailyReward.StarfruitX1)
            {
                Prize = _languageService.GetString("dailyrewardstarfruit");
            }
            else
            {
                // Other rewards use their lowercased enum name as the language key, then uppercase
                // it and add "!".
                Prize = _languageService.GetString(Reward.ToString().ToLower()).ToUpper() + "!";
            }
            _startMenu.RewardPopupPresent(true);
            SetState("appear");
        }

        protected override void ApplyNewState()
        {
            // The prize element is synced after the base has applied the new state, so each state
            // change shows the reward that was picked.
            base.ApplyNewState();
            if(_prizeElement != null)
            {
                switch (Reward)
                {
                    case DailyReward.Bird:
                        _prizeElement.SetState("bird");
                        break;
                    case DailyReward.Squirrel:
                        _prizeElement.SetState("squirrel");
                        break;
                    case DailyReward.Turtle:
                        _prizeElement.SetState("turtle");
                        break;
                    case DailyReward.StarfruitX1:
                        _prizeElement.SetState("starfruit");
                        break;
                    default:
                        _prizeElement.SetState("apples");
                        break;

                }
            }
            

        }

        public override void Update()
        {
            base.Update();
            if (CurrentState != null)
            {
                // The Back key closes the pop-up in any state other than "default".
                if (CurrentState.Name != "default" && _inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
                {
                    Close(null);
                }

                if (CurrentState.Name == "drumroll" && !_drumrolled)
                {
                    _sfxManager.PlaySound("drumroll");
                    _drumrolled = true;
                }

                // Runs on every frame while the finished "disappear" state holds, so the start
                // menu is told more than once.
                if (IsState("disappear") && _stateComponent.Finished)
                {
                    _startMenu.RewardPopupPresent(false);
                }
            }

        }
    }
}
