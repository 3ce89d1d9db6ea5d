/*
 * Draws the raid setup tree: a canopy tinted by upgrade level, two branches that appear at higher
 * cocoon counts, one cocoon per possible battlefly, and a countdown to the next battlefly.
 * UpdateInfo copies the setup menu's raid conditions into the level, the cocoon count, the whole
 * number of hatched battleflies and the fraction toward the next one. CreateChildElement uses
 * these to make each cocoon hatched, partly filled or empty. About every quarter second, Update
 * asks the menu to recompute the conditions, passes the fraction to the growing cocoon and
 * refreshes the countdown. UpdateTime re-runs UpdateInfo when the countdown expires or jumps back
 * up.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class RaidSetupTreeComponent : ElementComponent
    {
        public int TreeLevel = 1;
        public int Cocoons = 12;
        /// <summary>
        /// Indexed by cocoon number minus one; slots stay null for cocoons that were not created.
        /// </summary>
        public RaidSetupCocoonComponent[] CocoonArray = new RaidSetupCocoonComponent[12];
        RaidSetupMenuComponent _setupMenu;

        Color _canopyColor;
        SpriteComponent _canopy;

        int _availableBattleflies;
        /// <summary>
        /// Fractional part of CurrentBattleflies, used as the fill of the cocoon that is growing
        /// now.
        /// </summary>
        float _nextBattleflyProgress;

        LanguageService _languageService;
        TextObjectComponent _nextTime;

        public RaidSetupTreeComponent(BattlepillarsGame game, RaidSetupMenuComponent setup) : base(game)
        {
            _setupMenu = setup;

            // This runs while no state component and no canopy exist yet, so it only loads the
            // numbers.
            UpdateInfo();

            _languageService = _game.Services.GetService<LanguageService>();

            // OnResumed removes this handler once the game is no longer showing this setup menu.
            _game.Resumed += OnResumed;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            //Get linked element either from cache or disk
            var linkedElement = _binaryLoader.LoadElement(childElement.File);
            ElementComponent element;


            // Child types "cocoonN" map to cocoon N, and cocoons past the current maximum are not
            // created. With CurrentBattleflies 3.4, cocoons 1 to 3 are hatched, cocoon 4 gets
            // Progress 0.4, and the rest stay empty.
            if (childElement.Type.StartsWith("cocoon"))
            {
                int num = 0;
                int.TryParse(childElement.Type.Remove(0, 6), out num);

                if (Cocoons < num) return null;

                // Hatched is set here, before element.Setup below, because the cocoon's Setup
                // chooses its starting state from it.
                element = new RaidSetupCocoonComponent(_game as BattlepillarsGame, this){Hatched = _availableBattleflies >= num};
                CocoonArray[num-1] = element as RaidSetupCocoonComponent;

                if (num == _availableBattleflies + 1)
                {
                    CocoonArray[num - 1].Progress = _nextBattleflyProgress;
                }
            }
            else
            {
                element = new ElementComponent(_game);
            }

            //Set element properties based on the linked element
            element.Element = linkedElement;
            element.ChildElement = childElement;
            //Set parent element to potentially find component later
            element.ParentElement = this;
            element.Setup();
            _stateComponent.Children.Add(element);
            _childElementComponents.Add(element);

            RefreshChildElement(element);

            return element;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent;

            switch (sprite.Type)
            {
                case "canopy":
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    spriteComponent.HardCull = HardCull;
                    spriteComponent.Setup();
                    _canopy = spriteComponent;
                    SetCanopyColor();
                    break;
                case "branch1":
                    // branch1 is drawn only with at least 7 cocoons, and branch2 only with at
                    // least 10.
                    if (Cocoons < 7) return null;
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    spriteComponent.HardCull = HardCull;
                    spriteComponent.Setup();
                    break;
                case "branch2":
                    if (Cocoons < 10) return null;
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    spriteComponent.HardCull = HardCull;
                    spriteComponent.Setup();
                    break;
                default:
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    spriteComponent.HardCull = HardCull;
                    spriteComponent.Setup();
                    break;
            }

            _stateComponent.Children.Add(spriteComponent);
            RefreshSprite(spriteComponent);

            return spriteComponent;
        }

        public void SetCanopyColor()
        {
            _canopyColor = Constants.GetTreeColorFromRaidLevel(TreeLevel);

            _canopy.Color = _canopy.RenderColor = _canopyColor;
            _canopy.CalculateRenderColor();
        }

        public void UpdateInfo()
        {
            TreeLevel = _setupMenu.RaidConditions.UpgradeLevel;
            Cocoons = _setupMenu.RaidConditions.MaxBattleflies;

            // The canopy exists only after CreateSprite has made it, so the call from the
            // constructor skips the tint.
            if (_canopy != null)
            {
                SetCanopyColor();
            }

            var raidConditions = _setupMenu.RaidConditions;

            _availableBattleflies = (int) Math.Floor(raidConditions.CurrentBattleflies);
            // Splits, for example, 3.4 into 3 hatched battleflies and 0.4 fill for the next.
            _nextBattleflyProgress = raidConditions.CurrentBattleflies % 1;

            if (_stateComponent != null)
            {
                SetState("default", true);
            }
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var textComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "timetitle":
                    // When the battleflies are at their maximum, the title shows the "raidready"
                    // text, narrowed by 200 units and moved down 100, and the "time" text is not
                    // created.
                    if (_setupMenu.RaidConditions.CurrentBattleflies >= _setupMenu.RaidConditions.MaxBattleflies)
                    {
                        textComponent.SetText(_languageService.GetString("raidready"));
                        textComponent.Width = textComponent.Width - new ScreenUnit(200);
                        textComponent.Top += new ScreenUnit(100);
                    }
                    break;
                case "time":
                    if (_setupMenu.RaidConditions.CurrentBattleflies >= _setupMenu.RaidConditions.MaxBattleflies) return null;
                    _nextTime = textComponent;
                    UpdateTime();
                    break;
            }

            _stateComponent.Children.Add(textComponent);
            RefreshText(textComponent);

            return textComponent;
        }

        int _lastSeconds = 0;
 
        public void UpdateTime()
        {
            if (_nextTime != null)
            {
                // Time left until NextBattlefly, truncated to whole seconds.
                var difference = _setupMenu.RaidConditions.NextBattlefly - DateTime.UtcNow;
                var secondsRemaining = (int)difference.TotalSeconds;

                // A negative value means the hatch time has passed, so the numbers are reloaded.
                if (secondsRemaining < 0)
                {
                    UpdateInfo();
                }
                else
                {
                    // A higher count than on the last call means the countdown has restarted for
                    // the next battlefly, so the tree reloads its numbers. The first call, with
                    // _lastSeconds at 0, also reloads them.
                    if (secondsRemaining > _lastSeconds)
                    {
                        _lastSeconds = secondsRemaining;
                        UpdateInfo();
                    }

                    // Formatted as hh:mm:ss; for example, 3725 seconds shows "01:02:05".
                    var text = string.Format("{0:00}:{1:00}:{2:00}", secondsRemaining / 3600, secondsRemaining / 60 % 60, secondsRemaining % 60);
                    _nextTime.SetText(text);
                }

                _lastSeconds = secondsRemaining;
            }
        }

        private float _counter;

        public override void Update()
        {
            // _counter starts at 0, so the first Update polls at once; after that, a poll runs
            // once another 0.25 of elapsed time has been subtracted.
            if (_counter <= 0)
            {
                // Polling stops once the number of whole battleflies reaches the maximum.
                if (_availableBattleflies < _setupMenu.RaidConditions.MaxBattleflies)
                {
                    _setupMenu.UpdateRaidConditions();
                    _availableBattleflies = (int)Math.Floor(_setupMenu.RaidConditions.CurrentBattleflies);
                    _nextBattleflyProgress = _setupMenu.RaidConditions.CurrentBattleflies % 1;
                    // Index _availableBattleflies is the cocoon after the last hatched one; the
                    // length check keeps a full tree from reading past the array.
                    if (CocoonArray.Count() > _availableBattleflies)
                    {
                        if (CocoonArray[_availableBattleflies] != null)
                        {
                            CocoonArray[_availableBattleflies].Progress = _nextBattleflyProgress;
                            // The fill is a fractional part and always below 1, so this Refresh
                            // keeps the cocoon in its unhatched default state.
                            CocoonArray[_availableBattleflies].Refresh();
                        }
                    }
                    UpdateTime();
                }

                _counter = .25f;
            }
            else
            {
                _counter -= _game.Elapsed;
            }

            base.Update();
        }

        /// <summary>
        /// The tree of a raid setup that has been left lets go of the event.
        /// </summary>
        private void OnResumed(object sender, EventArgs args)
        {
            // If the current state is not a RaidSetupGameState, or its menu is a different one,
            // this tree is no longer on screen.
            if ((_game.GameState as RaidSetupGameState)?.RaidSetupMenu != _setupMenu)
                _game.Resumed -= OnResumed;
            else
                UpdateInfo();
        }
    }
}
