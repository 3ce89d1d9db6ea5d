/*
 * Builds and runs the segment-selection screen, where segments are picked from a carousel into a
 * row of preview slots. The menu's overridden factory methods turn a loaded layout into buttons,
 * previews, text boxes and popups, and keep references to the parts that Update and Draw drive
 * each frame. The carousel's selected button fills the name, description and cost text. The
 * previews mirror the game state's chosen segments and unlocked slot count. The tooltip and
 * slot-purchase popups set the menu's Paused flag while they are open. The slot popup spends
 * apples asynchronously behind the menu's spinner, then updates the slot count and previews on the
 * calling context.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Overrides the sprite, text and child-element factory hooks to keep references to the parts
    /// it drives, and applies small-screen scaling to some of them.
    /// </summary>
    public class SegmentSelectMenuComponent : ElementComponent
    {
        LanguageService _languageService;
        public SegmentSelectGameState SegmentSelectGameState;
        SaveGameManager _saveGameManager;
        BattlepillarsMultiplayerService _bpMultiplayer;
        List<SegmentPreviewComponent> _segmentPreviews;
        ElementComponent _goButton;
        TextObjectComponent _descriptionBox;
        /// <summary>
        /// The three text values are cached so either order works: SetSelectedItem null-checks the
        /// boxes, and CreateTextObject applies whatever text is stored when each box is built.
        /// </summary>
        string _descriptionText;
        TextObjectComponent _nameBox;
        string _nameText;
        TextObjectComponent _leafCost;
        string _leafText;
        /// <summary>
        /// Used as a solid fill stretched over the whole screen to dim it while paused or spinning.
        /// </summary>
        Texture2D _debug;
        SegmentSelectCarousel _segmentSelectCarousel;
        ElementComponent _backButton;
        /// <summary>
        /// Popups that keep updating and drawing while Paused is set, so their own buttons still
        /// respond.
        /// </summary>
        public List<ElementComponent> _pauseChildren;
        /// <summary>
        /// Set and cleared by the popups' Show and Close; while true, the main update path and the
        /// back button are skipped.
        /// </summary>
        public bool Paused;
        ApplesPopUpComponent _notEnoughApples;
        SegmentSlotPopUpComponent _segmentSlotPopup;
        SegmentSelectToolTipComponent _cannonPopup;

        public SegmentPreviewAnim PreviewAnim;
        public readonly bool Multiplayer;
        ElementComponent _spinner;
        /// <summary>
        /// While true, Update skips input, the carousel and the popups, and Draw adds a dark
        /// overlay.
        /// </summary>
        public bool _spinning;
        /// <summary>
        /// Stays 1 unless the screen is short, so on normal screens the multiplications using it
        /// change nothing.
        /// </summary>
        float _smallResScaleMod = 1;
        public SpinnerTitleBarComponent SpinningText;

        /// <summary>
        /// Latches so the opponent-ready alert's "appear" state is set only once.
        /// </summary>
        bool _opponentReady;
        ElementComponent _opponentReadyAlert;

        public SegmentSelectMenuComponent(BattlepillarsGame game, SegmentSelectGameState segmentSelectGameState) : base(game)
        {
            SegmentSelectGameState = segmentSelectGameState;
            _segmentPreviews = new List<SegmentPreviewComponent>();
            _languageService = _game.Services.GetService<LanguageService>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();

            // Copied once into a readonly field, so the mode-specific layout choices in
            // CreateChildElement stay consistent for the life of the menu.
            Multiplayer = SegmentSelectGameState.Multiplayer;

            // The loading spinner is built disabled and only enabled by StartSpinner.
            _spinner = new ElementComponent(_game)
            {
                ElementFile = "loadingspinner",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            _spinner.Setup();
            _spinner.Enabled = false;

            SpinningText = new SpinnerTitleBarComponent(_game)
            {
                ElementFile = "spinnertitlebar",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Top = new ScreenUnit(200)
            };
            SpinningText.Setup();
            SpinningText.SetTextByKey("findgames");

            if (Jalreza.Core.Screen.Height < new ScreenUnit(600))
            {
                //4S is 640x960, that's the only current screen size that needs the following treatment.
                //Code is in place to make the smaller sprites match the 4S. Only with the dimensions permitting
                //will it happen. 4S is the only device at that resolution we support.
                _smallResScaleMod = (Jalreza.Core.Screen.Height / Jalreza.Core.Screen.Scale) / 640 * .9f;
            }
        }

        public override void Setup()
        {
            base.Setup();

            _pauseChildren = new List<ElementComponent>();

            _debug = _contentLoader.GetDebugTexture();
            // The carousel is centred horizontally and placed a little below the upper part of the
            // screen; on a 960-unit-high screen its y is 960 / 2.25 ≈ 426.7.
            _segmentSelectCarousel = new SegmentSelectCarousel(_game, this, new Vector2(Jalreza.Core.Screen.Width / 2f, Jalreza.Core.Screen.Height / 2.25f));
            _segmentSelectCarousel.Setup();

            // The as-cast yields null if the selected element is not a segment button, and
            // SetSelectedItem then clears all three texts.
            SetSelectedItem(_segmentSelectCarousel.SelectedElement as SegmentSelectButtonComponent);

            // Limits how many segments the carousel lets the player pick to the number of unlocked
            // slots.
            RefreshMaxSegments();
        }

        /// <summary>
        /// Scales the log and leaf-count sprites by the small-screen factor, tints the tiled
        /// background, and registers every sprite with the state component before refreshing it.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = _builder.CreateSpriteComponent(sprite, this);

            //4S screen height override.
            if (sprite.Type == "menulog" || sprite.Type == "leafcount")
            {
                spriteComponent.ScaleX *= _smallResScaleMod;
                spriteComponent.ScaleY *= _smallResScaleMod;
            }

            if (sprite.Texture == "tiled_menu_background")
            {
                // Gives the tiled background a slight lavender tint instead of its plain texture
                // colours.
                spriteComponent.Color = new Color(235, 230, 255);
            }
            _stateComponent.Children.Add(spriteComponent);

            RefreshSprite(spriteComponent);
            return spriteComponent;
        }

        /// <summary>
        /// Stores the name, description and cost boxes, fills them from the cached text and applies
        /// the small-screen factor. Any other text object is forced to white.
        /// </summary>
        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "nameBox":
                    _nameBox = textComponent;
                    _nameBox.SetText(_nameText);
                    _nameBox.ScaleX *= _smallResScaleMod;
                    _nameBox.ScaleY *= _smallResScaleMod;
                    break;
                case "descriptionBox":
                    _descriptionBox = textComponent;
                    _descriptionBox.SetText(_descriptionText);
                    _descriptionBox.ScaleX *= _smallResScaleMod;
                    _descriptionBox.ScaleY *= _smallResScaleMod;
                    break;
                case "leafCost":
                    _leafCost = textComponent;
                    _leafCost.SetText(_leafText);
                    _leafCost.ScaleX *= _smallResScaleMod;
                    _leafCost.ScaleY *= _smallResScaleMod;
                    break;
                default:
                    textComponent.Color = Microsoft.Xna.Framework.Color.White;
                    break;
            }

            // Every text component, named or not, joins the state component's children.
            _stateComponent.Children.Add(textComponent);

            return textComponent;
        }

        /// <summary>
        /// Cases that return early (preview animation, popups, tooltip, store nag) skip the shared
        /// setup at the end, so they never join the state or child lists. The back and quit buttons
        /// leave elementComponent null for the same reason. Update and Draw then drive them
        /// directly through _backButton, _pauseChildren and PreviewAnim.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent elementComponent = null;
            Element element = _binaryLoader.LoadElement(childElement.File);

            bool shouldScale = false;
            bool isButton = false;
            switch (childElement.Type)
            {
                case "backButton":
                    // In multiplayer the back button is skipped and the quitButton case fills
                    // _backButton instead, so which layout entry is used depends on the mode.
                    if (Multiplayer)
                    {
                        break;
                    }

                    _backButton = new ElementComponent(_game as JalrezaGame);
                    _backButton.OnClickFinishedAction = SegmentSelectGameState.Back;
                    _backButton.Element = element;
                    _backButton.ChildElement = childElement;
                    _backButton.ParentElement = this;
                    _backButton.Setup();

                    RefreshChildElement(_backButton);

                    // ExtraSmallRatio is nullable and only applied when set; render geometry is
                    // recalculated after the scale change.
                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        _backButton.ScaleX *= _screenManager.ExtraSmallRatio.Value;
                        _backButton.ScaleY *= _screenManager.ExtraSmallRatio.Value;
                        _backButton.CalculateRenderGeometry();
                    }
                    break;
                case "quitButton":
                    if (!Multiplayer)
                    {
                        break;
                    }

                    // Same wiring as the back button, but without the ExtraSmallRatio scaling.
                    _backButton = new ElementComponent(_game as JalrezaGame);
                    _backButton.OnClickFinishedAction = SegmentSelectGameState.Back;
                    _backButton.Element = element;
                    _backButton.ChildElement = childElement;
                    _backButton.ParentElement = this;
                    _backButton.Setup();

                    RefreshChildElement(_backButton);
                    break;

                case "levelStartButton":
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    elementComponent.OnClickAction = SegmentSelectGameState.GoToBattlefield;
                    _goButton = elementComponent;
                    // The go button starts gray; Update switches it to white and the "ready" state
                    // once at least one segment is chosen.
                    _goButton.DefaultColor = Color.Gray;
                    _goButton.Color = Color.Gray;
                    shouldScale = true;
                    break;

                case "upgradeMenuButton":
                    // Only built in single player after the store has been visited. Otherwise
                    // elementComponent stays null and nothing is created, even though isButton is
                    // set.
                    if (!Multiplayer && _saveGameManager.VisitedStore)
                    {

                        elementComponent = new ElementComponent(_game as JalrezaGame);
                        elementComponent.OnClickFinishedAction = SegmentSelectGameState.GoToUpgradeMenu;
                    }
                    isButton = true;
                    break;

                case "segmentPreview":
                    elementComponent = new SegmentPreviewComponent(_game as BattlepillarsGame, this);
                    // Previews are collected in layout order, and RefreshPreviews maps list index
                    // i to segment i and to slot number i.
                    _segmentPreviews.Add(elementComponent as SegmentPreviewComponent);
                    break;

                case "segmentPreviewAnim":
                    elementComponent = new SegmentPreviewAnim(_game, this);
                    PreviewAnim = elementComponent as SegmentPreviewAnim;
                    // Disabled here; Update and Draw only run it while Enabled. It returns early,
                    // so it stays out of the child lists.
                    PreviewAnim.Enabled = false;
                    elementComponent.Setup();
                    return elementComponent;

                case "appleCounter":
                    elementComponent = new AppleCounterComponent(_game as BattlepillarsGame);
                    isButton = true;
                    break;

                case "popUpMenu":
                    // In multiplayer this returns null and _notEnoughApples stays null, which
                    // Update's Back-key handling checks for.
                    if (!Multiplayer)
                    {
                        elementComponent = new ApplesPopUpComponent(_game as BattlepillarsGame)
                        {
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this
                        };
                        _notEnoughApples = elementComponent as ApplesPopUpComponent;
                        elementComponent.Setup();
                        _pauseChildren.Add(_notEnoughApples);
                    }
                    return elementComponent;

                case "balloon":
                    if (!Multiplayer)
                    {
                        elementComponent = new SegmentSlotPopUpComponent(_game as BattlepillarsGame, this)
                        {
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this
                        };
                        _segmentSlotPopup = elementComponent as SegmentSlotPopUpComponent;
                        elementComponent.Setup();
                        _pauseChildren.Add(_segmentSlotPopup);
                    }
                    return elementComponent;

                case "cannonballoon":
                    // The tooltip appears at most once per save: the tip is marked as shown as
                    // soon as the component is built.
                    if (!Multiplayer && !_saveGameManager.TipsShown.Contains(Tips.SegmentSelect))
                    {
                        elementComponent = new SegmentSelectToolTipComponent(_game as BattlepillarsGame, this)
                        {
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this
                        };
                        elementComponent.Setup();
                        _cannonPopup = elementComponent as SegmentSelectToolTipComponent;
                        (elementComponent as SegmentSelectToolTipComponent).Show();

                        _saveGameManager.TipsShown.Add(Tips.SegmentSelect);
                        _pauseChildren.Add(elementComponent);
                    }
                    return elementComponent;

                case "storeNag":
                    // No component is created for this layout entry.
                    return elementComponent;

                case "ready":
                    // The ready alert exists only in multiplayer; Update moves it to "appear" once
                    // the opponent is waiting.
                    if (!Multiplayer)
                    {
                        break;
                    }
                    elementComponent = new ElementComponent(_game);
                    _opponentReadyAlert = elementComponent;
                    break;

                case "skinsButton":
                    // The skins tab is only created in multiplayer.
                    if (!Multiplayer)
                    {
                        break;
                    }
                    elementComponent = new UpgradeMenuTabComponent(_game, UpgradeMenuTabType.Skins);
                    elementComponent.OnClickAction = GoToSkinSelect;
                    break;

                default:
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    break;
            }

            // Shared wiring for every component that reached this point: attach it to the layout,
            // set it up, refresh it and register it with both child lists.
            if (elementComponent != null)
            {
                elementComponent.Element = element;
                elementComponent.ChildElement = childElement;
                elementComponent.ParentElement = this;
                elementComponent.Setup();
                RefreshChildElement(elementComponent);
                _stateComponent.Children.Add(elementComponent);
                _childElementComponents.Add(elementComponent);

                // Only the go button sets shouldScale.
                if (shouldScale)
                {
                    elementComponent.ScaleX *= _smallResScaleMod;
                    elementComponent.ScaleY *= _smallResScaleMod;
                }

                // Applies to the upgrade button and apple counter, and only when an extra-small
                // ratio exists.
                if (isButton && _screenManager.ExtraSmallRatio != null)
                {
                    elementComponent.ScaleX *= _screenManager.ExtraSmallRatio.Value;
                    elementComponent.ScaleY *= _screenManager.ExtraSmallRatio.Value;
                    elementComponent.CalculateRenderGeometry();
                }
            }
            return elementComponent;
        }

        /// <summary>
        /// Refreshes the previews for the new state, then may show the slot tip once.
        /// </summary>
        protected override void ApplyNewState()
        {
            base.ApplyNewState();

            RefreshPreviews();

            // The tip shows only in single player, only once, after at least two levels are beaten
            // and with three or fewer slots. It points the slot popup at the fourth preview (index
            // 3), so the layout must define at least four previews.
            if (!Multiplayer &&
                !_saveGameManager.TipsShown.Contains(Tips.Slots) &&
                _saveGameManager.TotalLevelsDefeated >= 2 &&
                _saveGameManager.SegmentSlots <= 3)
            {
                // Marked as shown before opening, so it will not repeat on the next state change.
                _saveGameManager.TipsShown.Add(Tips.Slots);
                SegmentUnavailable(_segmentPreviews[3]);
            }
        }

        public override void Update()
        {
            if (!_spinning)
            {
                // Back closes the first visible popup, checking the apples popup, then the slot
                // popup, then the tooltip. With none open, it acts like tapping the back or quit
                // button.
                if (_inputManager.IsKeyJustPressed(Keys.Back))
                {
                    if (_notEnoughApples != null && _notEnoughApples.Visible)
                    {
                        _notEnoughApples.Close();
                    }
                    else if (_segmentSlotPopup != null && _segmentSlotPopup.Visible)
                    {
                        _segmentSlotPopup.Close();
                    }
                    else if (_cannonPopup != null && _cannonPopup.Visible)
                    {
                        _cannonPopup.Close();
                    }
                    else
                    {
                        _backButton.OnClick();
                    }
                }

                if (!Paused)
                {
                    // The current state is compared first, so the colour and state are only set
                    // when the chosen-segment count crosses between zero and nonzero.
                    if (_goButton != null)
                    {
                        if (SegmentSelectGameState.AvailablePlayerSegments.Count > 0)
                        {
                            if (_goButton.CurrentState.Name != "ready")
                            {
                                _goButton.DefaultColor = Color.White;
                                _goButton.Color = Color.White;
                                _goButton.SetState("ready");
                            }
                        }
                        else
                        {
                            if (_goButton.CurrentState.Name != "default")
                            {
                                _goButton.DefaultColor = Color.Gray;
                                _goButton.Color = Color.Gray;
                                _goButton.SetState("default");
                            }
                        }
                    }

                    // The base update, carousel and preview animation all freeze while a popup has
                    // the menu paused.
                    base.Update();

                    _segmentSelectCarousel.Update();

                    if (PreviewAnim != null && PreviewAnim.Enabled)
                    {
                        PreviewAnim.Update();
                    }

                    // Polls the multiplayer service each unpaused frame until the opponent is
                    // waiting, then fires the alert once.
                    if (!_opponentReady && _bpMultiplayer.OpponentWaitingForSelectedSegements)
                    {
                        _opponentReady = true;
                        _opponentReadyAlert.SetState("appear");
                    }
                }

                // Popups update whether or not the menu is paused, but not while the spinner runs.
                foreach (ElementComponent child in _pauseChildren)
                {
                    child.Update();
                }
            }
            else if (Multiplayer)
            {
                SpinningText.Update();
            }

            // The back button is updated even while the spinner is up, as long as no popup has
            // paused the menu.
            if (!Paused && _backButton != null)
            {
                _backButton.Update();
            }

            // The spinner is updated every frame, including after StopSpinner moves it to "done".
            _spinner.Update();
        }

        /// <summary>
        /// Places the slot popup just under the given preview and opens it, pausing the menu.
        /// Example: a preview at X=200 and a popup 300 wide gives Left = 200 − 150 + 30 = 80. Top
        /// is the preview's bottom edge minus 10.
        /// </summary>
        public void SegmentUnavailable(SegmentPreviewComponent preview)
        {
            if (!Multiplayer)
            {
                _segmentSlotPopup.Left = preview.Location.X - (_segmentSlotPopup.Width.Value / 2f) + new ScreenUnit(30);
                _segmentSlotPopup.Top = preview.Location.Y + preview.Height.Value - new ScreenUnit(10);
                _segmentSlotPopup.Show();
            }
        }

        /// <summary>
        /// Setting _spinning suspends input and the normal update path until StopSpinner.
        /// </summary>
        public void StartSpinner()
        {
            _spinning = true;
            _spinner.Enabled = true;
            _spinner.SetState("default");
        }

        /// <summary>
        /// Leaves the spinner enabled so its "done" state can still update and draw.
        /// </summary>
        public void StopSpinner()
        {
            _spinning = false;
            _spinner.SetState("done");
        }

        /// <summary>
        /// Draws in layers: base layout, back button, carousel, dim overlay when paused, popups
        /// above it, preview animation, spinner overlay with multiplayer text, and the spinner last
        /// on top.
        /// </summary>
        public override void Draw()
        {
            base.Draw();

            if (_backButton != null)
            {
                _backButton.Draw();
            }

            _segmentSelectCarousel.Draw();

            if (Paused)
            {
                _spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack);
            }

            foreach (ElementComponent child in _pauseChildren)
            {
                child.Draw();
            }

            if (PreviewAnim != null && PreviewAnim.Enabled)
            {
                PreviewAnim.Draw();
            }

            if (_spinning)
            {
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack);
                if (Multiplayer)
                {
                    SpinningText.Draw();
                }
            }
            _spinner.Draw();
        }

        /// <summary>
        /// Example: with two chosen segments, four unlocked slots and five previews, previews 0–1
        /// show stats, 2–3 are empty in "default", and preview 4 is "unavailable".
        /// </summary>
        public void RefreshPreviews()
        {
            for (int i = 0; i < _segmentPreviews.Count; i++)
            {
                SegmentPreviewComponent preview = _segmentPreviews[i];
                if (i < SegmentSelectGameState.AvailablePlayerSegments.Count)
                {
                    preview.SegmentStats = SegmentSelectGameState.AvailablePlayerSegments[i];
                }
                else
                {
                    preview.SegmentStats = null;
                }

                // Locking depends only on the unlocked-slot count, not on whether a segment sits
                // in the slot.
                if (i >= SegmentSelectGameState.GetUnlockedSlots())
                {
                    preview.SetState("unavailable");
                }
                else
                {
                    preview.SetState("default", true);
                }
            }
        }

        /// <summary>
        /// Only the first locked preview is switched to "attention"; the loop stops there.
        /// </summary>
        public void PreviewAttention()
        {
            foreach (SegmentPreviewComponent preview in _segmentPreviews)
            {
                if (preview.IsState("unavailable"))
                {
                    preview.SetState("attention", true);
                    break;
                }
            }
        }

        /// <summary>
        /// Simulates a tap on the first carousel button whose segment type matches. If none
        /// matches, nothing happens.
        /// </summary>
        public void ToggleSegment(SegmentType type)
        {
            foreach (SegmentSelectButtonComponent child in _segmentSelectCarousel.Children)
            {
                if (child.SegmentStats.Type == type)
                {
                    child.OnClick();
                    break;
                }
            }
        }

        /// <summary>
        /// For a type printed as Cannon at level 2, the name is the localized "cannon" string plus
        /// " - LV. 2", and the description key is "segmentdescriptioncannon". Null clears all three
        /// texts.
        /// </summary>
        public void SetSelectedItem(SegmentSelectButtonComponent selected)
        {
            if (selected == null)
            {
                _nameText = string.Empty;
                _descriptionText = string.Empty;
                _leafText = string.Empty;
            }
            else
            {
                string typeString = selected.SegmentStats.Type.ToString().ToLowerInvariant();
                string descriptionKey = "segmentdescription" + typeString;

                _nameText = _languageService.GetString(typeString) + " - LV. " + selected.SegmentStats.Level;
                _descriptionText = _languageService.GetString(descriptionKey);
                _leafText = selected.SegmentStats.Cost.ToString();
            }

            if (_nameBox != null)
            {
                _nameBox.SetText(_nameText);
            }
            if (_descriptionBox != null)
            {
                _descriptionBox.SetText(_descriptionText);
            }
            if (_leafCost != null)
            {
                _leafCost.SetText(_leafText);
            }
        }

        /// <summary>
        /// Called at setup and after a slot purchase succeeds, so the carousel's pick limit follows
        /// the unlocked slots.
        /// </summary>
        public void RefreshMaxSegments()
        {
            _segmentSelectCarousel.MaxSegments = SegmentSelectGameState.GetUnlockedSlots();
        }

        public void NotEnoughApples()
        {
            _notEnoughApples.Show();
        }

        /// <summary>
        /// Returns the first preview that holds no segment and is not in any of the three locked
        /// states. Returns null when every preview is filled or locked.
        /// </summary>
        public SegmentPreviewComponent GetFirstOpenPreview()
        {
            foreach (SegmentPreviewComponent preview in _segmentPreviews)
            {
                if (preview.SegmentStats == null && preview.CurrentState.Name != "unavailable" && preview.CurrentState.Name != "unavailableclick" && preview.CurrentState.Name != "attention")
                {
                    return preview;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the current game state with skin selection, passing along the current
        /// battlefield setup.
        /// </summary>
        public void GoToSkinSelect(ElementComponent element)
        {
            _game.SwitchGameState(new SkinSelectGameState(_game as BattlepillarsGame, SegmentSelectGameState.BattlefieldSetup), true);
        }
    }

    /// <summary>
    /// Tooltip popup that pauses the menu while visible and closes from its confirm button.
    /// </summary>
    public class SegmentSelectToolTipComponent : ElementComponent
    {
        SegmentSelectMenuComponent _segmentMenu;
        LanguageService _languageService;
        TextObjectComponent _tipComponent;
        string _tipText;

        public bool Visible;

        public SegmentSelectToolTipComponent(JalrezaGame game, SegmentSelectMenuComponent segmentMenu, string tipKey = null) : base(game)
        {
            _segmentMenu = segmentMenu;
            _languageService = _game.Services.GetService<LanguageService>();

            // The menu constructs this without a key, so _tipText stays null and the tip text
            // object is left unchanged.
            if (tipKey != null)
            {
                _tipText = _languageService.GetString(tipKey);
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent elementComponent;

            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                case "confirmbutton":
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    // Close's optional parameter lets it be assigned directly as the click
                    // callback.
                    elementComponent.OnClickAction = Close;
                    break;

                default:
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    break;
            }

            elementComponent.Element = element;
            elementComponent.ChildElement = childElement;
            elementComponent.ParentElement = this;

            elementComponent.Setup();

            _stateComponent.Children.Add(elementComponent);
            _childElementComponents.Add(elementComponent);

            return elementComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "tip":
                    _tipComponent = textComponent;
                    // Text is only replaced when a tip string was resolved.
                    if (!string.IsNullOrEmpty(_tipText))
                    {
                         _tipComponent.SetText(_tipText);
                    }
                    break;

                default:
                    break;
            }

            _stateComponent.Children.Add(textComponent);

            return textComponent;
        }

        /// <summary>
        /// Visible is tracked separately from the element state because the menu's Back handling
        /// reads it to decide which popup to close.
        /// </summary>
        public void Close(ElementComponent element = null)
        {
            Visible = false;
            _segmentMenu.Paused = false;
            SetState("disappear");
        }

        public void Show()
        {
            Visible = true;
            _segmentMenu.Paused = true;
            SetState("appear");
        }
    }

    /// <summary>
    /// Popup offering to buy one more segment slot with apples. Its cost label follows the current
    /// slot count.
    /// </summary>
    public class SegmentSlotPopUpComponent : ElementComponent
    {
        SegmentSelectMenuComponent _segmentSelectMenu;
        SaveGameManager _saveGameManager;
        TextObjectComponent _slotCost;

        public bool Visible;

        public SegmentSlotPopUpComponent(JalrezaGame game, SegmentSelectMenuComponent segmentMenu) : base(game)
        {
            _segmentSelectMenu = segmentMenu;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent elementComponent;

            Element element = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                case "confirmbutton":
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    elementComponent.OnClickAction = Purchase;
                    break;

                case "cancelbutton":
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    elementComponent.OnClickAction = Close;
                    break;

                default:
                    elementComponent = new ElementComponent(_game as JalrezaGame);
                    break;
            }

            elementComponent.Element = element;
            elementComponent.ChildElement = childElement;
            elementComponent.ParentElement = this;

            elementComponent.Setup();

            _stateComponent.Children.Add(elementComponent);
            _childElementComponents.Add(elementComponent);

            return elementComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "apples":
                    // The cost is filled in as soon as the label exists, so the popup never shows
                    // a blank price.
                    _slotCost = textComponent;
                    UpdateSlotCost();
                    break;

                default:
                    break;
            }

            _stateComponent.Children.Add(textComponent);

            return textComponent;
        }

        /// <summary>
        /// Example: with 3 slots the label shows 20, with 4 it shows 150, and with 5 or more it
        /// shows 300.
        /// </summary>
        void UpdateSlotCost()
        {
            int applesToPurchase = 20;

            if (_saveGameManager.SegmentSlots >= 5)
            {
                applesToPurchase = 300;
            }
            else if (_saveGameManager.SegmentSlots >= 4)
            {
                applesToPurchase = 150;
            }

            _slotCost.SetText(applesToPurchase.ToString());
        }

        public void Close(ElementComponent element = null)
        {
            _segmentSelectMenu.Paused = false;
            Visible = false;
            SetState("disappear");
        }

        /// <summary>
        /// Closes the popup first, which unpauses the menu. The spinner then blocks input while the
        /// apples are spent.
        /// </summary>
        void Purchase(ElementComponent element)
        {
            Close();

            // The price tiers match UpdateSlotCost: 20 apples below four slots, 150 at four,
            // and 300 at five or more. Both places must change together, or the displayed cost and
            // the charged cost will differ.
            int applesToPurchase = 20;

            if (_saveGameManager.SegmentSlots >= 5)
            {
                applesToPurchase = 300;
            }
            else if (_saveGameManager.SegmentSlots >= 4)
            {
                applesToPurchase = 150;
            }

            _segmentSelectMenu.StartSpinner();

            // FromCurrentSynchronizationContext captures the context active at this call, so the
            // continuation that touches the menu runs back on that context.
            _saveGameManager.SpendApples(applesToPurchase).ContinueWith(t =>
            {
                _segmentSelectMenu.StopSpinner();

                if (t.Result == PurchaseResult.Success)
                {
                    // The slot count only grows after a successful spend, then the carousel's
                    // limit is raised to match.
                    _saveGameManager.SegmentSlots++;
                    _segmentSelectMenu.RefreshMaxSegments();
                }
                else
                {
                    // Any result other than Success is reported as not having enough apples.
                    _segmentSelectMenu.NotEnoughApples();
                }

                // Runs on both outcomes. Going from 4 to 5 slots moves the label from 150 to 300,
                // and RefreshPreviews unlocks the next preview.
                UpdateSlotCost();
                _segmentSelectMenu.RefreshPreviews();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Pauses the menu so only this popup and the other pause children keep updating.
        /// </summary>
        public void Show()
        {
            _segmentSelectMenu.Paused = true;
            Visible = true;
            SetState("appear");
        }
    }
}
