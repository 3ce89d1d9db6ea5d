/*
 * Runs the stage-selection screen: a map, on-screen buttons and a set of popups, each built as the
 * layout's child elements are loaded. CreateChildElement picks a component for each element type
 * and, along the way, reads and updates the save data to decide which one-off popups appear. These
 * are the environment unlock, gold requirement, skin rewards, first bonus and raid intro, and most
 * are recorded in TipsShown so they do not repeat. Update and Draw drive the map and buttons only
 * while not paused, and each frame at most one popup, picked by a fixed priority order, is updated
 * and drawn. LevelJustCompleted has to be set before the child elements are created, because the
 * gold-requirement and skin cases branch on it; Refresh resets it to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;
namespace BattlePillars.XNA
{
    public class StageMenuComponent : ElementComponent
    {
        /// <summary>
        /// Dimming colour drawn over the whole screen while the map is zoomed in; Update rebuilds
        /// it from black each frame.
        /// </summary>
        Color _mapColor = Color.Black;
        /// <summary>
        /// Fill colour for the strip behind the banner ad at the bottom of the screen.
        /// </summary>
        Color _bottomColor = new Color(80, 50, 12);

        /// <summary>
        /// Skins waiting to be shown in the reward popup, in the order they were queued;
        /// RewardNextSkin takes them one at a time from the front.
        /// </summary>
        List<Skin> _skinsToReward = new List<Skin>();

        public StageSelectGameState StageSelect;

        public SpriteComponent Background;

        ElementComponent _backButton;
        ElementComponent _tutorialButton;
        public ElementComponent NightmareButton;
        public RaidButton RaidButton;

        ElementComponent _upgradeMenuButton;

        NewSkinPopupComponent _newSkin;
        FirstChallengePopupComponent _firstBonus;
        ReplayTutorialPopUpComponent _replayTutorialPopUp;
        EnvironmentUnlockPopup _environmentUnlockPopup;
        LevelPreviewComponent _levelPreview;

        SaveGameManager _saveGameManager;

        public GoldRequirementPopupComponent GoldRequirement;
        public GoldRequirementPopupComponent RaidMissionPopup;

        public StageMapComponent Map;

        /// <summary>
        /// Flipped by Pause. While true, the map and buttons stop updating (unless the map has not
        /// yet drawn) and Draw lays a dark overlay under the active popup.
        /// </summary>
        public bool Paused;

        /// <summary>
        /// Read only while the gold-requirement and skin-reward elements are built: 10, 20, 30, 40
        /// (and 50 for skins) trigger milestone rewards. Refresh sets it back to 0.
        /// </summary>
        public short LevelJustCompleted;

        Texture2D _debug;

        /// <summary>
        /// True while _skinsToReward still holds skins to show. Update uses it to open the next
        /// skin once the current skin popup is no longer enabled.
        /// </summary>
        bool _newSkinsToReward;

        /// <summary>
        /// Used for the map pass in Draw only when StageSelect.Nightmare is set.
        /// </summary>
        Effect _nightmareMapShader;

        AdService _adService;

        /// <summary>
        /// Resolves the save data and ad services that the element factories, Update and Draw read
        /// throughout, and loads the debug texture used for flat-colour rectangles.
        /// </summary>
        public StageMenuComponent(BattlepillarsGame game, StageSelectGameState stageSelect) : base(game)
        {
            StageSelect = stageSelect;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _adService = _game.Services.GetService<AdService>();
            _debug = _contentLoader.GetDebugTexture();

            _nightmareMapShader = _contentLoader.LoadEffect("nightmareMap");
        }

        /// <summary>
        /// Cases that return directly, or that break with component still null, skip the shared
        /// tail below, so those components are not added to the state's child lists here. This
        /// class updates and draws each of them itself. Only map and appleCounter go through the
        /// tail.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            // Loaded before the switch so that every case, including ones that ignore it, gets the
            // element data for this child.
            var element = _binaryLoader.LoadElement(childElement.File);

            ElementComponent component = null;
            bool skipScaleRatio = false;

            switch (childElement.Type)
            {
                case "map":
                    component = new StageMapComponent(_game, this);
                    Map = component as StageMapComponent;
                    break;
                case "appleCounter":
                    component = new AppleCounterComponent(_game as BattlepillarsGame);
                    break;
                case "environmentUnlockPopup":
                    // Kept in a field while component stays null, so the method returns null for
                    // this element. Update, Draw and HardwareBack handle it directly.
                    _environmentUnlockPopup = new EnvironmentUnlockPopup(_game) { Element = element, ChildElement = childElement, ParentElement = this };
                    _environmentUnlockPopup.Setup();
                    _environmentUnlockPopup.Enabled = false;

                    // Shrinks a popup taller than the screen to fit with a 50-unit margin. For
                    // example, a 900-high popup on a 720-high screen with a 50 margin gives
                    // 720/950 ≈ 0.76 on both axes.
                    if (_environmentUnlockPopup.Height > Screen.Height)
                    {
                        float ratio = Screen.Height / (_environmentUnlockPopup.Height.Value + (float)new ScreenUnit(50));
                        _environmentUnlockPopup.ScaleX *= ratio;
                        _environmentUnlockPopup.ScaleY *= ratio;
                    }

                    // On extra-small screens the scale is divided by the ratio, and the render
                    // geometry is recomputed so that the new scale takes effect.
                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        _environmentUnlockPopup.ScaleX /= _screenManager.ExtraSmallRatio.Value;
                        _environmentUnlockPopup.ScaleY /= _screenManager.ExtraSmallRatio.Value;
                        _environmentUnlockPopup.CalculateRenderGeometry();
                    }

                    // Picks the highest environment tier reached: 10 gives Jungle, 20 Spooky, 30
                    // Junk and 40 Robot; below 10 it stays Garden and nothing is shown. When the
                    // total is strictly past a threshold, that tier's tip is marked shown at once.
                    // So the unlock popup can appear only when the total equals the threshold
                    // exactly. For example, 25 marks SpookyUnlocked and the check below then
                    // fails.
                    byte totalLevelsDefeated = _saveGameManager.TotalLevelsDefeated;
                    EnvironmentType environmentType = EnvironmentType.Garden;
                    Tips tip = Tips.JungleUnlocked;

                    if (totalLevelsDefeated >= 40)
                    {
                        environmentType = EnvironmentType.Robot;
                        tip = Tips.RobotUnlocked;

                        if (totalLevelsDefeated > 40)
                            _saveGameManager.TipsShown.Add(tip);
                    }
                    else if (totalLevelsDefeated >= 30)
                    {
                        environmentType = EnvironmentType.Junk;
                        tip = Tips.JunkUnlocked;

                        if (totalLevelsDefeated > 30)
                            _saveGameManager.TipsShown.Add(tip);
                    }
                    else if (totalLevelsDefeated >= 20)
                    {
                        environmentType = EnvironmentType.Spooky;
                        tip = Tips.SpookyUnlocked;

                        if (totalLevelsDefeated > 20)
                            _saveGameManager.TipsShown.Add(tip);
                    }
                    else if (totalLevelsDefeated >= 10)
                    {
                        environmentType = EnvironmentType.Jungle;
                        tip = Tips.JungleUnlocked;

                        if (totalLevelsDefeated > 10)
                            _saveGameManager.TipsShown.Add(tip);
                    }

                    if (environmentType != EnvironmentType.Garden)
                    {
                        if (!_saveGameManager.TipsShown.Contains(tip))
                        {
                            // The unlock is shown only if the challenge-level count meets the gold
                            // requirement of the next level. Otherwise the tip stays unmarked, and
                            // a later rebuild at the same total can show it.
                            short goldReq = Constants.GetGoldRequirement((short)(totalLevelsDefeated + 1));

                            if (_saveGameManager.ChallengeLevelsCompleted.Count >= goldReq)
                            {
                                _saveGameManager.TipsShown.Add(tip);
                                _environmentUnlockPopup.Show(environmentType);
                            }
                        }
                    }

                    // A VIP sees the nightmare unlock once. It is called after any environment
                    // unlock, so both calls can happen in the same build.
                    if (_saveGameManager.VIP && !_saveGameManager.TipsShown.Contains(Tips.NightmareUnlocked))
                    {
                        _environmentUnlockPopup.ShowNightmare();
                        _saveGameManager.TipsShown.Add(Tips.NightmareUnlocked);
                    }

                    break;
                case "goldRequirementPopup":
                    GoldRequirement = new GoldRequirementPopupComponent(_game as BattlepillarsGame) { Element = element, ChildElement = childElement, ParentElement = this };
                    GoldRequirement.Setup();
                    GoldRequirement.Enabled = false;

                    // After finishing level 10, 20, 30 or 40, the gold lock for the next level is
                    // shown unless it was bypassed or enough challenge levels are already done.
                    // For example, completing 20 checks level 21 against GetGoldRequirement(21).
                    switch (LevelJustCompleted)
                    {
                        case 10:
                        case 20:
                        case 30:
                        case 40:
                            short greatherReq = Constants.GetGoldRequirement((short)(LevelJustCompleted + 1));
                            if (!_saveGameManager.GoldLocksBypassed.Contains((short)(LevelJustCompleted + 1)) && _saveGameManager.ChallengeLevelsCompleted.Count < greatherReq)
                                GoldRequirement.Show((short)(LevelJustCompleted + 1), false);
                            break;
                    }
                    return GoldRequirement;
                case "skinRewardBalloon":
                    // Skin.Red is only the construction argument; the skin actually displayed is
                    // passed to Show by RewardNextSkin.
                    _newSkin = new NewSkinPopupComponent(_game as BattlepillarsGame, Skin.Red) { Element = element, ChildElement = childElement, ParentElement = this };
                    _newSkin.Setup();
                    _newSkin.Enabled = false;

                    // Milestone skins for the level just completed are only queued for display
                    // here. This code does not add them to SkinsOwned or TipsShown, unlike the
                    // count-based rewards below.
                    switch (LevelJustCompleted)
                    {
                        case 10:
                            _skinsToReward.Add(Skin.Red);
                            _newSkinsToReward = true;
                            break;
                        case 20:
                            _skinsToReward.Add(Skin.Jungle);
                            _newSkinsToReward = true;
                            break;
                        case 30:
                            _skinsToReward.Add(Skin.Spooky);
                            _newSkinsToReward = true;
                            break;
                        case 40:
                            _skinsToReward.Add(Skin.Junk);
                            _newSkinsToReward = true;
                            break;
                        case 50:
                            _skinsToReward.Add(Skin.EvilRobot);
                            _newSkinsToReward = true;
                            break;
                    }

                    // Each count-based skin is granted once: it is queued, added to SkinsOwned and
                    // guarded by its own tip. Several can queue in one pass; for example, 36
                    // challenge levels with neither tip shown queue Bronze, then Silver.
                    if (_saveGameManager.ChallengeLevelsCompleted.Count >= 20 && !_saveGameManager.TipsShown.Contains(Tips.BronzeSkin))
                    {
                        _skinsToReward.Add(Skin.Bronze);
                        _newSkinsToReward = true;
                        _saveGameManager.SkinsOwned.Add(Skin.Bronze);
                        _saveGameManager.TipsShown.Add(Tips.BronzeSkin);
                    }

                    if (_saveGameManager.ChallengeLevelsCompleted.Count >= 35 && !_saveGameManager.TipsShown.Contains(Tips.SilverSkin))
                    {
                        _skinsToReward.Add(Skin.Silver);
                        _newSkinsToReward = true;
                        _saveGameManager.SkinsOwned.Add(Skin.Silver);
                        _saveGameManager.TipsShown.Add(Tips.SilverSkin);
                    }

                    if (_saveGameManager.ChallengeLevelsCompleted.Count >= 50 && !_saveGameManager.TipsShown.Contains(Tips.GoldSkin))
                    {
                        _skinsToReward.Add(Skin.Gold);
                        _newSkinsToReward = true;
                        _saveGameManager.SkinsOwned.Add(Skin.Gold);
                        _saveGameManager.TipsShown.Add(Tips.GoldSkin);
                    }

                    if (_saveGameManager.TotalNightmareLevelsDefeated >= 50 && !_saveGameManager.TipsShown.Contains(Tips.SkeletonSkin))
                    {
                        _skinsToReward.Add(Skin.Skeleton);
                        _newSkinsToReward = true;
                        _saveGameManager.SkinsOwned.Add(Skin.Skeleton);
                        _saveGameManager.TipsShown.Add(Tips.SkeletonSkin);
                    }

                    // Shows the first queued skin now; Update shows the rest one by one as each
                    // popup closes.
                    if (_newSkinsToReward)
                        RewardNextSkin();

                    return _newSkin;
                case "firstbonusballoon":
                    _firstBonus = new FirstChallengePopupComponent(_game as BattlepillarsGame) { Element = element, ChildElement = childElement, ParentElement = this };
                    _firstBonus.Setup();
                    _firstBonus.Enabled = false;

                    // Explains bonus challenges the first time the last visited level has been
                    // completed as a challenge. The Paused guard is needed because Pause toggles,
                    // so calling it while already paused would unpause.
                    if (_saveGameManager.ChallengeLevelsCompleted.Contains(_saveGameManager.LastVisitedLevel) && !_saveGameManager.TipsShown.Contains(Tips.BonusChallenges))
                    {
                        _firstBonus.Enabled = true;
                        _firstBonus.SetState("appear");
                        _saveGameManager.TipsShown.Add(Tips.BonusChallenges);

                        if (!Paused)
                            Pause();
                    }

                    return _firstBonus;
                case "levelPreviewBalloon":

                    // Unlike the other popups, it is not disabled after Setup. It gets the same
                    // fit-to-screen and extra-small scaling as the environment popup.
                    _levelPreview = new LevelPreviewComponent(_game as BattlepillarsGame) { Element = element, ChildElement = childElement, ParentElement = this };
                    _levelPreview.Setup();

                    if (_levelPreview.Height > Screen.Height)
                    {
                        float ratio = Screen.Height / (_levelPreview.Height.Value + (float)new ScreenUnit(50));
                        _levelPreview.ScaleX *= ratio;
                        _levelPreview.ScaleY *= ratio;
                    }

                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        _levelPreview.ScaleX /= _screenManager.ExtraSmallRatio.Value;
                        _levelPreview.ScaleY /= _screenManager.ExtraSmallRatio.Value;
                        _levelPreview.CalculateRenderGeometry();
                    }

                    return _levelPreview;

                case "backButton":

                    _backButton = new ElementComponent(_game)
                    {
                        Element = element,
                        ChildElement = childElement,
                        ParentElement = this,
                    };

                    _backButton.Setup();

                    // When a banner ad is shown, the button moves up by the banner height so that
                    // the strip drawn in Draw does not cover it. The tutorial, nightmare and raid
                    // buttons do the same.
                    if (!_saveGameManager.AdsDisabled && _adService.Supported)
                        _backButton.TranslateY -= _adService.BannerHeight;

                    _backButton.OnClickFinishedAction = Back;


                    return _backButton;
                case "upgradeMenuButton":

                    // Without a store visit the case breaks with component null, so no upgrade
                    // button exists and Update and Draw skip it.
                    if (_saveGameManager.VisitedStore)
                    {
                        component = new ElementComponent(_game as BattlepillarsGame)
                        {
                            OnClickFinishedAction = StageSelect.GoToUpgradeMenu,
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this,
                        };
                        component.Setup();
                        component.Update();

                        _upgradeMenuButton = component;
                        return component;
                    }

                    break;

                case "replayTutorial":
                    // Kept in a field, but the case breaks with component null, so the method
                    // returns null; Update and Draw handle the button directly.
                    _tutorialButton = new ElementComponent(_game)
                    {
                        Element = element,
                        ChildElement = childElement,
                        ParentElement = this,
                    };

                    _tutorialButton.Setup();

                    if (!_saveGameManager.AdsDisabled && _adService.Supported)
                        _tutorialButton.TranslateY -= _adService.BannerHeight;

                    _tutorialButton.Setup();
                    _tutorialButton.OnClickFinishedAction = ShowTutorialPopUp;
                    break;
                case "nightmareToggle":
                    
                    // Shown for VIPs, or once at least one challenge level is completed and the
                    // store has been visited.
                    if (((_saveGameManager.ChallengeLevelsCompleted.Count > 0 && _saveGameManager.VisitedStore)  || _saveGameManager.VIP))
                    {
                        NightmareButton = new ElementComponent(_game)
                        {
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this,
                        };

                        // The order of these assignments matters: "attention" overwrites
                        // "nightmare" while the relevant tip is unseen. That tip is BuyNightmare
                        // for non-VIPs and FirstNightmare for VIPs.
                        if (_saveGameManager.NightmareSelected)
                            NightmareButton.InitialStateName = "nightmare";

                        if ((!_saveGameManager.VIP && !_saveGameManager.TipsShown.Contains(Tips.BuyNightmare)) 
                            || (_saveGameManager.VIP && !_saveGameManager.TipsShown.Contains(Tips.FirstNightmare)))
                            NightmareButton.InitialStateName = "attention";

                        NightmareButton.Setup();

                        if (!_saveGameManager.AdsDisabled && _adService.Supported)
                            NightmareButton.TranslateY -= _adService.BannerHeight;

                        // Hooked to OnClickAction, whereas the other buttons use
                        // OnClickFinishedAction.
                        NightmareButton.OnClickAction = CheckIfNightmare;
                    }
                    break;

                case "raidButton":

                    // The raid button appears only after more than two levels are defeated.
                    if (_saveGameManager.TotalLevelsDefeated > 2)
                    {
                        RaidButton = new RaidButton(_game, this)
                        {
                            Element = element,
                            ChildElement = childElement,
                            ParentElement = this,
                        };

                        var raidConditions = _saveGameManager.GetRaidConditions();

                        // When the battleflies reach their maximum and ShownRaidButton is still
                        // false, RaidVisited is removed so that the button returns to its
                        // attention state. Setting the flag stops this from repeating on later
                        // builds.
                        if (raidConditions.CurrentBattleflies >= raidConditions.MaxBattleflies)
                        {
                            if (!_saveGameManager.ShownRaidButton)
                            {
                                _saveGameManager.TipsShown.Remove(Tips.RaidVisited);
                                _saveGameManager.ShownRaidButton = true;
                            }
                        }

                        if (!_saveGameManager.TipsShown.Contains(Tips.RaidVisited))
                            RaidButton.InitialStateName = "attention";

                        RaidButton.Setup();

                        if (!_saveGameManager.AdsDisabled && _adService.Supported)
                            RaidButton.TranslateY -= _adService.BannerHeight;

                        RaidButton.OnClickFinishedAction = StageSelect.GoToRaidSetup;

                        // The tip is recorded before the popup is built, so the raid intro appears
                        // once per save. It is loaded from its own element file instead of from
                        // the layout child.
                        if (!_saveGameManager.TipsShown.Contains(Tips.RaidIntro))
                        {
                            _saveGameManager.TipsShown.Add(Tips.RaidIntro);

                            RaidMissionPopup = new GoldRequirementPopupComponent(_game as BattlepillarsGame)
                            {
                                ElementFile = "raidmissionpopup",
                                ParentElement = this,
                            };
                            RaidMissionPopup.Setup();
                            RaidMissionPopup.Enabled = false;
                            RaidMissionPopup.Show();
                        }
                    }

                    break;

                case "replayTutorialPopUp":
                    // Not disabled here. Update and Draw check its Enabled, while HardwareBack
                    // checks its Visible.
                    _replayTutorialPopUp = new ReplayTutorialPopUpComponent(_game, this) { Element = element, ChildElement = childElement, ParentElement = this };
                    _replayTutorialPopUp.Setup();
                    return _replayTutorialPopUp;

                case "raidMissionPopup":
                    // The layout's raidMissionPopup entry is ignored; RaidMissionPopup is built in
                    // the raidButton case instead.
                    break;
            }

            // Shared tail for map and appleCounter. Both are constructed without element data, so
            // it is attached here before Setup, and one Update gives them an initial state.
            if (component != null)
            {
                component.Element = element;
                component.ChildElement = childElement;
                component.ParentElement = this;
                component.Setup();
                component.Update();

                // The map stays out of the child lists because Update and Draw drive it
                // explicitly, with the camera matrix and, when enabled, the nightmare shader.
                if (component != Map)
                {
                    _stateComponent.Children.Add(component);
                    _childElementComponents.Add(component);
                }

                // Positioning
                if (skipScaleRatio)
                {
                    if (_screenManager.ExtraSmallRatio != null)
                    {
                        component.ScaleX /= _screenManager.ExtraSmallRatio.Value;
                        component.ScaleY /= _screenManager.ExtraSmallRatio.Value;
                        component.CalculateRenderGeometry();
                    }
                }
            }

            return component;
        }

        /// <summary>
        /// The background sprite is kept apart and drawn first under the camera matrix; every other
        /// sprite joins the state's children.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            var component = _builder.CreateSpriteComponent(sprite, this, false);

            if (sprite.Type == "background")
                Background = component;
            else
                _stateComponent.Children.Add(component);

            return component;
        }

        public override void Setup()
        {
            ApplyExtraSmallRatio();

            base.Setup();
        }

        /// <summary>
        /// The hardware back key is handled before anything else, so a press closes the top popup
        /// before this frame's popup update.
        /// </summary>
        public override void Update()
        {
            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                HardwareBack();
            }

            // Updates still run while paused until Map.Drawn is true. This matters when a popup
            // paused the screen during CreateChildElement. The body assumes the layout created the
            // map, the back button and the level preview.
            if (!Paused || (Map != null && !Map.Drawn))
            {
                base.Update();

                // The upgrade button stops responding while the level preview is paused.
                if (_upgradeMenuButton != null && !_levelPreview.Paused)
                    _upgradeMenuButton.Update();

                _backButton.Update();

                // The tutorial, nightmare and raid buttons ignore input while the map is zoomed
                // in.
                if (_tutorialButton != null && !Map.ZoomedIn)
                    _tutorialButton.Update();

                if (NightmareButton != null && !Map.ZoomedIn)
                    NightmareButton.Update();

                if (RaidButton != null && !Map.ZoomedIn)
                    RaidButton.Update();

                Map.Update();

                if (_levelPreview != null && _levelPreview.Enabled)
                    _levelPreview.Update();
            }

            // Opens the next queued skin as soon as the current skin popup is no longer enabled.
            // This relies on _newSkin existing whenever the flag is set.
            if (_newSkinsToReward && !_newSkin.Enabled)
                RewardNextSkin();

            // Only the first enabled popup, in this order, gets updated: skin, environment, gold
            // requirement, first bonus, raid mission, replay tutorial. Draw uses the same order,
            // so the visible popup is the one that receives input.
            if (_newSkin != null && _newSkin.Enabled)
                _newSkin.Update();
            else if (_environmentUnlockPopup != null && _environmentUnlockPopup.Enabled)
                _environmentUnlockPopup.Update();
            else if (GoldRequirement != null && GoldRequirement.Enabled)
                GoldRequirement.Update();
            else if (_firstBonus != null && _firstBonus.Enabled)
                _firstBonus.Update();
            else if (RaidMissionPopup != null && RaidMissionPopup.Enabled)
                RaidMissionPopup.Update();
            else if (_replayTutorialPopUp != null && _replayTutorialPopUp.Enabled)
                _replayTutorialPopUp.Update();

            // The dimming alpha passed is 120 × scale / 3. For example, camera scale 3 gives 120
            // and scale 1.5 gives 60.
            if (Map != null && Map.ZoomedIn)
            {
                _mapColor = Color.Black;
                _mapColor.ApplyAlpha((byte)(120 * (_camera.Scale / 3f)));
            }
        }

        /// <summary>
        /// Closes one popup per press, checked in the same priority as Update and Draw. The replay
        /// tutorial is tested by Visible, not Enabled. With no popup open, it triggers the back
        /// button's click instead.
        /// </summary>
        public void HardwareBack()
        {
            if (_newSkin != null && _newSkin.Enabled)
            {
                _newSkin.Close();
                return;
            }
            else if (_environmentUnlockPopup != null && _environmentUnlockPopup.Enabled)
            {
                _environmentUnlockPopup.Close();
                return;
            }
            else if (GoldRequirement != null && GoldRequirement.Enabled)
            {
                GoldRequirement.Close();
                return;
            }
            else if (_firstBonus != null && _firstBonus.Enabled)
            {
                _firstBonus.Close();
                return;
            }
            else if (RaidMissionPopup != null && RaidMissionPopup.Enabled)
            {
                RaidMissionPopup.Close();
                return;
            }
            else if (_replayTutorialPopUp != null && _replayTutorialPopUp.Visible)
            {
                _replayTutorialPopUp.Close();
                return;
            }

            _backButton.OnClick();
        }

        /// <summary>
        /// Draws in layers. First, the background and the map go under the camera matrix, with the
        /// map optionally using the nightmare shader. Then screen-space UI is drawn with the
        /// identity matrix, followed by the pause overlay and finally a single popup on top.
        /// </summary>
        public override void Draw()
        {
            _game.SpriteBatchRestart(_camera.Matrix);

            if (Background != null)
                Background.Draw();

            if (Map != null)
            {
                if (StageSelect.Nightmare)
                    _game.SpriteBatchRestart(_camera.Matrix, _nightmareMapShader);
                Map.Draw();
            }
            
            // Restarting with the identity matrix fixes everything after this to screen
            // coordinates, whatever the camera zoom or pan.
            _game.SpriteBatchRestart(Matrix.Identity);

            if(_tutorialButton != null)
                _tutorialButton.Draw();

            if (NightmareButton != null)
                NightmareButton.Draw();

            if (RaidButton != null)
                RaidButton.Draw();

            // Banner Ad
            if (_adService.Supported && !_saveGameManager.AdsDisabled)
                _spriteBatch.Draw(_debug, new Rectangle(0, (int)(Screen.Height - _adService.BannerHeight), (int)Screen.Width, (int)(_adService.BannerHeight + 1f)), _bottomColor);

            // Dimm
            if (Map != null && Map.ZoomedIn)
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), _mapColor);

            // Base drawing comes after the dimming, so the state's other children appear above the
            // dimmed map.
            base.Draw();

            if (_upgradeMenuButton != null)
                _upgradeMenuButton.Draw();

            if (_levelPreview != null && _levelPreview.Enabled)
                _levelPreview.Draw();

            if (_backButton != null)
                _backButton.Draw();

            // The pause overlay is drawn after all UI but before the popup, so only the active
            // popup sits above the dark layer.
            if (Paused)
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);

            if (_newSkin != null && _newSkin.Enabled)
                _newSkin.Draw();
            else if (_environmentUnlockPopup != null && _environmentUnlockPopup.Enabled)
                _environmentUnlockPopup.Draw();
            else if (GoldRequirement != null && GoldRequirement.Enabled)
                GoldRequirement.Draw();
            else if (_firstBonus != null && _firstBonus.Enabled)
                _firstBonus.Draw();
            else if (RaidMissionPopup != null && RaidMissionPopup.Enabled)
                RaidMissionPopup.Draw();
            else if (_replayTutorialPopUp != null && _replayTutorialPopUp.Enabled)
                _replayTutorialPopUp.Draw();
        }

        /// <summary>
        /// Takes the front skin, shows it and removes it, then clears the flag once the queue is
        /// empty. First() throws on an empty list, so callers check _newSkinsToReward first.
        /// </summary>
        public void RewardNextSkin()
        {
            var nextSkin = _skinsToReward.First();
            _newSkin.Show(nextSkin);
            _skinsToReward.Remove(nextSkin);

            if (_skinsToReward.Count <= 0)
                _newSkinsToReward = false;
        }

        /// <summary>
        /// Toggles rather than sets, so two calls return to the unpaused state.
        /// </summary>
        public void Pause()
        {
            Paused = !Paused;
        }

        /// <summary>
        /// Clearing LevelJustCompleted keeps milestone popups from firing again the next time child
        /// elements are created.
        /// </summary>
        public void Refresh()
        {
            LevelJustCompleted = 0;

            SetState("default", true);
        }

        /// <summary>
        /// When zoomed in, back zooms the map out and calls ShowHide on the preview for
        /// LevelJustCompleted instead of leaving the screen.
        /// </summary>
        public void Back(ElementComponent element)
        {
            if (!Map.ZoomedIn)
                StageSelect.GoToPreviousState(element);
            else
            {
                Map.ZoomOut();
                _levelPreview.ShowHide(LevelJustCompleted);
            }
        }

        public void ShowLevelPreview(short level, bool animate = true)
        {
            _levelPreview.ShowHide(level, animate);
        }

        public void ShowTutorialPopUp(ElementComponent element)
        {
            _replayTutorialPopUp.Show();
        }

        /// <summary>
        /// For non-VIPs, the button is put back in its default state before StageSelect handles the
        /// toggle.
        /// </summary>
        public void CheckIfNightmare(ElementComponent sender)
        {
            if (!_saveGameManager.VIP)
                sender.SetState("default", true);

            StageSelect.ToggleNightmareMode(sender);
        }
    }
}
