/*
 * Drives the upgrade menu's confirmation popup for segments, skins, base upgrades and hired
 * allies. Each Show overload fills the name, stats and cost strings, picks a target state in
 * GoToState, builds the battlepillar previews and sets the "appear" state. Update switches to
 * GoToState once that animation finishes, and the layout's text and sprite builders read the
 * fields Show filled. The button handlers pause the parent menu, hide the popup and call the
 * parent UpgradeMenuComponent's purchase method that matches Type and the prestige flag.
 * SaleTimer, in the same file, counts down to the saved sale end.
 */
using System;
using System.Linq;
using System.Text;
using BattlePillars.XNA;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.GooglePlay;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class PurchaseConfirmPopUpComponent : ElementComponent
    {
		/// <summary>
		/// Chooses which purchase method Confirm calls and whether the previews update and draw;
		/// every Show overload sets it.
		/// </summary>
		public UpgradeMenuTabType Type;
		/// <summary>
		/// True for a segment missing from UnlockedSegments or a base upgrade at saved level 0, and
		/// always true for skins and allies; it picks unlock or upgrade text and hides the second
		/// preview.
		/// </summary>
		public bool Unlock = true;

		private UpgradeMenuComponent _upgradeMenu;
        private SegmentType _segmentType;
        private Skin _skin;
		private BaseUpgradeType _baseUpgradeType;
		private ExpendableType _expendableType;
		private string _cost = "";
        private string _appleCost = "";
        private string _starFruitCost = "";
        private LanguageService _languageService;
        /// <summary>
        /// The first preview shows the current item and is rebuilt by the segment and skin Show
        /// overloads at a position that depends on the case; the second shows the segment after the
        /// purchase and is only built once, in Setup.
        /// </summary>
        private DetailsPreviewBattlepillarComponent _pillarPreview;
        private DetailsPreviewBattlepillarComponent _pillarPreview2;
        private SegmentStatManager _statManager;
        private SaveGameManager _saveGameManager;
        /// <summary>
        /// Levels count from 1; for segments, levels above 3 are prestige levels priced in star
        /// fruit.
        /// </summary>
        private int _currentlevel = 1;
        private int _nextLevel = 2;
        private bool _useStarFruit;
        private bool _getPrestige;
        /// <summary>
        /// State entered after "appear" finishes; Show sets it to a layout state such as
        /// "upgradesegmentcombo".
        /// </summary>
        public string GoToState = "default";
        private string _name;
        private string _stats;
        private string _stats2;

        public PurchaseConfirmPopUpComponent(JalrezaGame game)
        : base(game)
        {
            _languageService = _game.Services.GetService<LanguageService>();
            _statManager = _game.Services.GetService<SegmentStatManager>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            ElementFile = "purchaseconfirmpopup";
        }
        public override void Setup()
        {
            // The parent must be set before Setup because every button handler calls back into the
            // upgrade menu.
            _upgradeMenu  = this.ParentElement as UpgradeMenuComponent;
            if (_upgradeMenu == null)
                throw new Exception("PurchaseConfirmPopUpComponent requires a ParentElement that is an UpgradeMenuComponent");
            base.Setup();

            // Placeholder at the origin; the segment and skin Show overloads replace it with a
            // preview placed for their layout.
            _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, Vector2.Zero);
            _pillarPreview.Setup();

            // Built once, right of center, and filled only for segment upgrades and prestige; Show
            // uses it without a null check, so Setup must run first.
            _pillarPreview2 = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 + new ScreenUnit(134f) * ScaleX, Screen.Height / 2 - new ScreenUnit(32f) * ScaleY));
            _pillarPreview2.Setup();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            // Binds layout buttons to handlers by their type name; children with other types keep
            // whatever the base builder gave them.
            ElementComponent child = base.CreateChildElement(childElement);
            switch (child.Type)
            {
                case "confirm":
                    child.OnClickAction = Confirm;
                    break;
                case "confirmapples":
                    child.OnClickAction = AppleConfirm;
                    break;
                case "confirmstarfruit":
                    child.OnClickAction = StarfruitConfirm;
                    break;
                case "cancel":
                    child.OnClickAction = Close;
                    break;
            }
            return child;
        }
        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // Texts take the strings Show last stored, so a Show overload has to fill the fields
            // before the layout builds its text.
            var t = _builder.CreateTextComponent(textObject, this);
            switch (textObject.Type)
            {
                case "name":
                    t.SetText(_name);
                    // Shrinks the title by 10% only at exactly half screen scale.
                    if (Screen.Scale == 0.5f)
                    {
                        t.ScaleX *= 0.9f;
                        t.ScaleY *= 0.9f;
                    }
                    break;
                case "stats":
                    t.SetText(_stats);
                    break;
                case "stats2":
                    t.SetText(_stats2);
                    break;
                case "cost":
                    t.SetText(_cost);
					// With star fruit pricing, the single cost label is lifted by 8 screen units.
					if(_useStarFruit)
						t.TranslateY = new ScreenUnit(-8f);
                    break;
                case "starfruitcost":
                    t.SetText(_starFruitCost);
                    break;
                case "applecost":
                    t.SetText(_appleCost);
                    break;
                // Shown during a prestige purchase, or as a hint when the segment is at level 3,
                // where the next step costs star fruit; otherwise null is returned and the element
                // is neither created nor added to the state children.
                case "prestigetext":
                    if (_getPrestige)
                    {
                        t.SetText(_languageService.GetString("getprestigeinfo"));
                    }
                    else if (_currentlevel == 3)
                    {
                        t.SetText(_languageService.GetString("getprestigeinfo2"));
                    }
                    else
                        return null;
                    break;
            }
            _stateComponent.Children.Add(t);
            RefreshText(t);
            return t;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            var s = new SpriteComponent(_game, sprite, this);

            switch (sprite.Type)
            {
                // During a prestige purchase of a segment that is not yet owned, this badge
                // already shows the target level; in every other case it shows the current level.
                case "level":
                    if (_getPrestige && Unlock)
                        s.TextureRenamer = NextLevelImage;
                    else
                        s.TextureRenamer = CurrentLevelImage;
                    break;
                case "level2":
                    s.TextureRenamer = NextLevelImage;
                    break;
                case "baseupgrade":
                    s.TextureRenamer = BaseImageCurrentLevel;
                    break;
                case "baseupgrade2":
                    s.TextureRenamer = BaseImageNextLevel;
                    break;
                case "ally":
                    s.TextureRenamer = ExpendableImage;
                    break;
                case "apple":
                    s.TextureRenamer = AppleImage;
                    break;
            }

            s.Setup();
            _stateComponent.Children.Add(s);
            RefreshSprite(s);
            return s;
        }
        
        /// <summary>
        /// A level below 1, such as a base upgrade at level 0 shown for unlocking, falls back to
        /// the lv1 texture.
        /// </summary>
        public string BaseImageCurrentLevel(string texture)
        {
            if (_currentlevel < 1)
                return "button_base_" + _baseUpgradeType.ToString().ToLower() + "_lv1";
            return "button_base_" + _baseUpgradeType.ToString().ToLower() + "_lv" + _currentlevel;
        }
        public string BaseImageNextLevel(string texture)
        {
            if (_nextLevel < 1)
                return "button_base_" + _baseUpgradeType.ToString().ToLower() + "_lv1";
            return "button_base_" + _baseUpgradeType.ToString().ToLower() + "_lv" + _nextLevel;
        }
        public string ExpendableImage(string texture)
        {
            return "button_" + _expendableType.ToString().ToLower();
        }
        public string AppleImage(string texture)
        {
            // The star fruit icon appears once a segment's next level passes 3, matching the star
            // fruit pricing in Show.
            if (Type == UpgradeMenuTabType.Segments && _nextLevel > 3)
            {
                return "collect_starfruit";
            }
            return "collect_apple";
        }
        /// <summary>
        /// Maps the level onto a repeating 1..3 cycle with a zero remainder turned into 3: level 3
        /// gives "level_3", while level 5 gives 5 % 3 = 2 and, being above 3, "prestige_level_2".
        /// </summary>
        public string CurrentLevelImage(string texture)
        {
			int t = _currentlevel % 3 == 0 ? 3 : _currentlevel % 3;
            if (_currentlevel > 3)
            {
                return "prestige_level_" + t;
            }
			return "level_" + t;
        }
        public string NextLevelImage(string texture)
        {
			int t = _nextLevel % 3 == 0 ? 3 : _nextLevel % 3;
            if (_nextLevel > 3)
            {
                return "prestige_level_" + t;
            }
			return "level_" + t;
        }

        /// <summary>
        /// Update's back-key handling calls this with a null element, so the element must not be
        /// read here.
        /// </summary>
        public void Close(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear");
        }
        /// <summary>
        /// The popup is hidden before the purchase call; the purchase methods take no argument, so
        /// the menu's own selection decides what is bought.
        /// </summary>
        public void Confirm(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear");
            switch (Type)
            {
                case UpgradeMenuTabType.Segments:
                    if (_getPrestige)
                        _upgradeMenu.PurchaseSelectedSegmentGetPrestige();
                    else
                        _upgradeMenu.PurchaseSelectedSegmentUpgrade();
                    break;
                case UpgradeMenuTabType.Expendables:
                    _upgradeMenu.PurchaseSelectedExpendable();
                    break;
                case UpgradeMenuTabType.Base:
                    _upgradeMenu.PurchaseSelectedBaseUpgrade();
                    break;
                case UpgradeMenuTabType.Skins:
                    _upgradeMenu.PurchaseSelectedSkin();
                    break;
            }
        }
        /// <summary>
        /// Only segments can be paid explicitly in one currency; for any other Type these two
        /// handlers just close the popup.
        /// </summary>
        public void AppleConfirm(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear");
            switch (Type)
            {
                case UpgradeMenuTabType.Segments:
                    _upgradeMenu.PurchaseSelectedSegmentUpgrade(CurrencyType.Apples);
                    break;

            }
        }
        public void StarfruitConfirm(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear");
            switch( Type)
			{
                case UpgradeMenuTabType.Segments:
                    _upgradeMenu.PurchaseSelectedSegmentUpgrade(CurrencyType.StarFruit);
                    break;
            }
        }

        public void Show(SegmentStats segmentStats)
        {
            // For an upgrade the next level sets the currency: at level 3 the next is 4, so
            // _useStarFruit is true and only the star fruit cost is filled.
            _currentlevel = segmentStats.Level;
            _nextLevel = _currentlevel + 1;
            _segmentType = segmentStats.Type;
            Type = UpgradeMenuTabType.Segments;
            _useStarFruit = _nextLevel > 3;
            _getPrestige = false;
            // Every text field is reset here so strings from an earlier item cannot show up in
            // this popup.
            Unlock = !_saveGameManager.UnlockedSegments.Contains(_segmentType);
            _stats = string.Empty;
            _stats2 = string.Empty;
            _cost = string.Empty;
            _appleCost = string.Empty;
            _starFruitCost = string.Empty;

            if (!Unlock)
            {
                if (_nextLevel <= 3)
                {
                    // For next levels up to 3 the apple price is the main cost, and a star fruit
                    // price is added only if that table has the same level. Example: level 2 to 3
                    // reads the apple price at index 3 and, if the key exists, the star fruit
                    // price at 3, which leads to the combo state.
                    _appleCost = _cost = Constants.SegmentCostApples[_segmentType][_nextLevel].ToString(_languageService.CurrentCulture);
                    short value;
                    if (Constants.SegmentCostStarFruit[_segmentType].TryGetValue(_nextLevel, out value))
                    {
                        // Unlike the other costs, this optional star fruit price is formatted
                        // without the language service culture.
                        _starFruitCost = value.ToString();
                    }
                }
                else
                    _starFruitCost = _cost = Constants.SegmentCostStarFruit[_segmentType][_nextLevel].ToString(_languageService.CurrentCulture);

                _name = _languageService.GetString("upgrade") + " " + _languageService.GetString(_segmentType.ToString().ToLower());
                // The combo layout, which offers both currencies, is picked only when both costs
                // were found.
                if(_appleCost == string.Empty || _starFruitCost == string.Empty)
                    GoToState = "upgradesegment";
                else
                    GoToState = "upgradesegmentcombo";
                // The stat manager builds the next-level stats for Player1 with the green skin, so
                // the second preview shows the upgraded segment in default colours.
                var SegmentStatsAfterUpgrade = _statManager.MakeStats(_segmentType, Team.Player1, _nextLevel, true, Skin.Green);
                if (!string.IsNullOrEmpty(segmentStats.BuzzText))
                {
                    _stats = segmentStats.BuzzText;
                }
                if (!string.IsNullOrEmpty(SegmentStatsAfterUpgrade.BuzzText))
                {
                    _stats2 += SegmentStatsAfterUpgrade.BuzzText;
                }
                _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 - new ScreenUnit(224f) * ScaleX, Screen.Height / 2 - new ScreenUnit(32f) * ScaleY));
                _pillarPreview.Setup();
                _pillarPreview.NewBattlepillar();
                _pillarPreview.AddSegment(segmentStats);

                _pillarPreview2.NewBattlepillar();
                _pillarPreview2.AddSegment(SegmentStatsAfterUpgrade);
            }
            else
            {
                // Unlock path: lists the positive details and, except for the Medic, the negative
                // details, each positive line ending in a newline.
                if (!string.IsNullOrEmpty(segmentStats.DetailsTextPositive))
                {
                    _stats += segmentStats.DetailsTextPositive + "\n";
                }
                if (!string.IsNullOrEmpty(segmentStats.DetailsTextNegative) && _segmentType != SegmentType.Medic)
                {
                    _stats += segmentStats.DetailsTextNegative;
                }
                // Unlock prices are read at the current level rather than the next one.
                _cost = _appleCost = Constants.SegmentCostApples[_segmentType][_currentlevel].ToString(_languageService.CurrentCulture);
                short value;
                if (Constants.SegmentCostStarFruit[_segmentType].TryGetValue(_currentlevel, out value))
                {
                    _starFruitCost = value.ToString();
                }
                _name = _languageService.GetString("unlock") + " " + _languageService.GetString(_segmentType.ToString().ToLower());
                if (_appleCost == string.Empty || _starFruitCost == string.Empty)
                    GoToState = "unlocksegment";
                else
                    GoToState = "unlocksegmentcombo";
                // The unlock layout centers a single preview; the second preview is left as it was
                // and is not drawn because Unlock is true.
                _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 - new ScreenUnit(40f) * ScaleX, Screen.Height / 2 - new ScreenUnit(42f) * ScaleY));
                _pillarPreview.Setup();
                _pillarPreview.NewBattlepillar();
                _pillarPreview.AddSegment(segmentStats);
            }
            SetState("appear");
        }
        /// <summary>
        /// Prestige purchase: the target level is fixed at 4, and the price always comes from the
        /// save game manager in star fruit, so no combo state is ever chosen.
        /// </summary>
        public void ShowGetPrestige(SegmentStats segmentStats)
        {
            _currentlevel = segmentStats.Level;
            _nextLevel = 4;
            _segmentType = segmentStats.Type;
            Type = UpgradeMenuTabType.Segments;
            _useStarFruit = true;
            _getPrestige = true;
            Unlock = !_saveGameManager.UnlockedSegments.Contains(_segmentType);
            _stats = string.Empty;
            _stats2 = string.Empty;
            _appleCost = string.Empty;
            _starFruitCost = _cost = _saveGameManager.GetPrestigeCost(_segmentType).ToString(_languageService.CurrentCulture);
            SegmentStats segmentStatsPrestige = _statManager.MakeStats(_segmentType, Team.Player1, _nextLevel, true, Skin.Green); 

            if (!Unlock)
            {
                _name = _languageService.GetString("upgrade") + " " + _languageService.GetString(_segmentType.ToString().ToLower());
                    GoToState = "upgradesegment";
                if (!string.IsNullOrEmpty(segmentStats.BuzzText))
                {
                    _stats = segmentStats.BuzzText;
                }
                if (!string.IsNullOrEmpty(segmentStatsPrestige.BuzzText))
                {
                    _stats2 += segmentStatsPrestige.BuzzText;
                }
                _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 - new ScreenUnit(224f) * ScaleX, Screen.Height / 2 - new ScreenUnit(32f) * ScaleY));
                _pillarPreview.Setup();
                _pillarPreview.NewBattlepillar();
                _pillarPreview.AddSegment(segmentStats);

                _pillarPreview2.NewBattlepillar();
                _pillarPreview2.AddSegment(segmentStatsPrestige);
            }
            else
            {
                // For a segment that is not yet owned, both the text and the preview use the
                // prestige-level stats instead of the current ones.
                if (!string.IsNullOrEmpty(segmentStatsPrestige.DetailsTextPositive))
                {
                    _stats += segmentStatsPrestige.DetailsTextPositive + "\n";
                }
                if (!string.IsNullOrEmpty(segmentStatsPrestige.DetailsTextNegative) && _segmentType != SegmentType.Medic)
                {
                    _stats += segmentStatsPrestige.DetailsTextNegative;
                }
                _name = _languageService.GetString("unlock") + " " + _languageService.GetString(_segmentType.ToString().ToLower());
                GoToState = "unlocksegment";
                _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 - new ScreenUnit(40f) * ScaleX, Screen.Height / 2 - new ScreenUnit(42f) * ScaleY));
                _pillarPreview.Setup();
                _pillarPreview.NewBattlepillar();
                _pillarPreview.AddSegment(segmentStatsPrestige);
            }
            SetState("appear");
        }
        public void Show(UpgradeSkinButtonComponent button)
        {
            // Skins always count as unlocks, so only one preview is drawn.
            Unlock = true;
            Type = UpgradeMenuTabType.Skins;
            GoToState = "unlockskin";
            _useStarFruit = false;
            _getPrestige = false;
            _skin = button.Skin;
            _name = _languageService.GetString("unlock") + " '" + _languageService.GetString(_skin.ToString().ToLower()) + "' " + _languageService.GetString("skin");
            // For the Le culture the skin's own name is left out of the title.
            if (_languageService.Culture == Culture.Le)
            {
                _name = _languageService.GetString("unlock") + " LE " + _languageService.GetString("skin");
            }
            _cost = Constants.GetSkinCost(_skin, true).ToString(_languageService.CurrentCulture);
            _stats = string.Empty;
            // Falls back to a localized placeholder when the menu returns no description.
            _stats = _upgradeMenu.GetSkinDescription(_skin);

            if (string.IsNullOrEmpty(_stats))
            {
                _stats = _languageService.GetString("nostats");
            }
            _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2 - new ScreenUnit(40f) * ScaleX, Screen.Height / 2 - new ScreenUnit(50f) * ScaleY));
            _pillarPreview.Setup();
            // The preview is a new battlepillar in the chosen skin that holds two level-1 basic
            // head segments.
            _pillarPreview.NewBattlepillar(_skin);
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, _skin));
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, _skin));
       
            SetState("appear");
        }
        public void Show(UpgradeBaseButtonComponent button)
        {
            _currentlevel = button.Level;
            _nextLevel = _currentlevel + 1;
            Type = UpgradeMenuTabType.Base;
            _useStarFruit = false;
            _getPrestige = false;
			// Unlock is true when the saved level is 0. The cost is read at the next level, and
			// the two stats texts compare the current and next levels.
			Unlock = _saveGameManager.PlayerBaseUpgradeLevels[button.UpgradeType] == 0;
            _baseUpgradeType = button.UpgradeType;
            _stats = GetBaseUpgradeText(_baseUpgradeType, _currentlevel);
            _cost = Constants.CostToLevelBaseUpgrade[_baseUpgradeType][_nextLevel].ToString(_languageService.CurrentCulture);
            _stats2 = GetBaseUpgradeText(_baseUpgradeType, _nextLevel);
            if (!Unlock)
            {
                _name = _languageService.GetString("upgrade") + " " + _languageService.GetString("base" + _baseUpgradeType.ToString().ToLower());
                GoToState = "upgradebaseupgrade";
            }
            else
            {
                _name = _languageService.GetString("unlock") + " " + _languageService.GetString("base" + _baseUpgradeType.ToString().ToLower());
                GoToState = "unlockbaseupgrade";
            }
            SetState("appear");
        }
        public void Show(UpgradeExpendableButtonComponent button)
        {
            // Allies are always unlocks with no stats and no previews; only the name and cost are
            // set.
            Unlock = true;
            Type = UpgradeMenuTabType.Expendables;
            GoToState = "hireally";
            _useStarFruit = false;
            _getPrestige = false;
            _expendableType = button.ExpendableType;
            _cost = Constants.ExpendableCost[_expendableType].ToString(_languageService.CurrentCulture);
            _name = _languageService.GetString("hire") + " " + _languageService.GetString(_expendableType.ToString().ToLower());
            SetState("appear");
        }

        public override void Update()
        {
            base.Update();

            // The back key closes the popup in any state except default.
            if (CurrentState.Name != "default")
            {
                if (_inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
                {
                    Close(null);
                }
            }
            // Moves from the appear animation to the content state chosen by Show once that
            // animation reports it is finished.
            if (StateComponent != null && CurrentState.Name == "appear" && StateComponent.Finished)
            {
                SetState(GoToState);
            }
            
            // Previews animate only for segments and skins, and only while the content state is
            // shown.
            if (Type == UpgradeMenuTabType.Segments || Type == UpgradeMenuTabType.Skins)
            {
                if (!IsState("default") && !IsState("appear") && !IsState("disappear"))
                {
                    if (_pillarPreview != null)
                        _pillarPreview.Update();
                    if (_pillarPreview2 != null)
                        _pillarPreview2.Update();
                }
            }
        }

        public override void Draw()
        {
            base.Draw();
            if (Type == UpgradeMenuTabType.Segments || Type == UpgradeMenuTabType.Skins)
            {
                if (!IsState("default") && !IsState("appear") && !IsState("disappear"))
                {
                    if (_pillarPreview != null)
                        _pillarPreview.Draw();
                    // The after-upgrade preview is drawn only when upgrading an item that is
                    // already owned.
                    if(!Unlock)
                    {
                        if (_pillarPreview2 != null)
                            _pillarPreview2.Draw();
                    }
                }
            }
        }

		/// <summary>
		/// Builds the bonus line for a base upgrade at the given level; Show uses it for both the
		/// current and the next level, and an unlisted type yields an empty string.
		/// </summary>
		public string GetBaseUpgradeText(BaseUpgradeType upgrade, int level)
		{
			string text = string.Empty;
            switch (upgrade)
			{
				case BaseUpgradeType.Defense:
                        // Defense bonus grows linearly with level.
                        text = "+" + level * Constants.BaseDefenseBonus + " " + _languageService.GetString("basehealth");
					break;
				case BaseUpgradeType.Gun:
						// Divides the level's damage by its rate-of-fire value and rounds to two
						// decimals; the plain ToString follows the current thread culture for the
						// decimal separator.
						float dps = (float)Math.Round(Constants.GetBaseGunDamage(level) / Constants.GetBaseGunRateOfFire(level), 2); 
							text = "+" + dps.ToString() + " " + _languageService.GetString("basedps");
					break;
				case BaseUpgradeType.Production:
						// The production rate is a multiplier shown as a percentage above 1: a
						// rate of 1.25 gives 125 - 100 = +25%.
						text = "+" + Math.Round(Constants.GetBaseProductionRate(level) * 100f - 100f).ToString() + "% " + _languageService.GetString("baseproductionspeed");
					break;
			}
            return text;
		}
    }

    public class SaleTimer : ElementComponent
    {
        private TextObjectComponent _timer;

        private DateTime _saleEnds;

        private float _counter=0f;
        public SaleTimer(JalrezaGame game)
            : base(game)
        {
            // The sale end is read once, when the timer is built.
            _saleEnds = _game.Services.GetService<SaveGameManager>().SaleEnds;
        }
        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var t = base.CreateTextObject(textObject);
            if (textObject.Type == "timer")
            {
                _timer = t;
            }
            return t;
        }
        public override void Update()
        {
            base.Update();
            if (_timer != null)
            {
                // Refreshes the text once per 0.25 of _game.Elapsed instead of on every frame.
                if (_counter <= 0f)
                {

                    var timeSpan = (_saleEnds - DateTime.UtcNow);
                    int timerTime = (int)timeSpan.TotalSeconds;
                    // Hours do not wrap at 24: 90061 seconds gives 90061 / 3600 = 25, then 1501 %
                    // 60 = 1 and 90061 % 60 = 1, shown as 25:01:01.
                    string time = string.Format("{0:00}:{1:00}:{2:00}", timerTime / 3600, timerTime / 60 % 60, timerTime % 60);
                    _timer.SetText(time);
                    _counter = 0.25f;
                }
                else
                    _counter -= _game.Elapsed;
                
            }
        }
    }
}
