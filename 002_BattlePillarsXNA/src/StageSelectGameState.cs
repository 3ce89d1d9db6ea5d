/*
 * Runs the stage selection screen. It shows the stage menu, keeps normal or nightmare mode in step
 * with the saved choice, and turns a chosen level into BattlefieldSetupConditions for the next
 * game state. SelectStage fills the conditions from per-level constants, unlocks allies from level
 * 5 on and picks the enemy profile by environment. It then goes to segment selection or, before
 * any level has been defeated, straight to the splash screen. A bottom banner ad may be shown on
 * entry, and every navigation method hides ads before switching state.
 */
using BattlePillars.XNA;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
    public class StageSelectGameState : GameState
    {
        private SaveGameManager _saveGameManager;
        private SegmentStatManager _segementStatManager;

        public List<SegmentType> AvailablePlayerSegments;

        public StageMenuComponent StageMenuComponent;

        public Dictionary<short, LevelState> LevelStates;
        public Dictionary<short, LevelState> NightmareLevelStates;

        public bool Nightmare;

        AdService _adService;

        public StageSelectGameState(BattlepillarsGame game) : base(game)
        {
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            _segementStatManager = game.Services.GetService<SegmentStatManager>();
            _adService = game.Services.GetService<AdService>();

            _camera.ResetZoom(Vector2.Zero);
            _camera.SetInitialStates();

            LevelStates = _saveGameManager.LevelStates;
            NightmareLevelStates = _saveGameManager.NightmareLevelStates;

            // The banner appears only when the game is not using reward ads, the player has not
            // disabled ads and the ad service reports support.
            if (!game.RewardAds && !_saveGameManager.AdsDisabled && _adService.Supported)
                _adService.ShowBanner(AdPlacement.BottomCenter);
        }

        public override void CreateComponents()
        {
            AvailablePlayerSegments = new List<SegmentType>();

            StageMenuComponent = new StageMenuComponent(_game as BattlepillarsGame, this)
            {
                Element = _binaryLoader.LoadElement("stagemenu"),
            };
            _mainGroup.Add(StageMenuComponent);

            base.CreateComponents();

            _soundManager.SetMusic("menu");
            _soundManager.SetMusicVolumeToDefault();

        }

        public void GoToPreviousState(ElementComponent element)
        {
            _adService.Hide();
            _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame));
        }

        public void SelectStage(short level)
        {
            _adService.Hide();
            var conditions = new BattlefieldSetupConditions();
            conditions.Level = level;
            conditions.Environment = Constants.GetLevelEnviroment(level);
            conditions.Width = Constants.GetLevelWidth(level);
            conditions.Weather = Constants.GetLevelWeather(level);
            conditions.Team1 = new TeamProfile
            {
                Team = Team.Player1,
            };
            conditions.NightmareMode = Nightmare;

            // Allies are unlocked once and then remembered. Selecting any level of 5 or more while
            // they are locked sets AlliesUnlocked and marks the save as pending through
            // NeedsToSave instead of saving here. So picking level 4 first gives no allies, while
            // level 5 turns them on for this and every later selection.
            if (_saveGameManager.AlliesUnlocked)
            {
                conditions.AllowAllies = true;
            }
            else if (level >= 5)
            {
                _saveGameManager.AlliesUnlocked = true;
                _saveGameManager.NeedsToSave = true;
                conditions.AllowAllies = true;
            }
            else
                conditions.AllowAllies = false;



            conditions.Team2 = GetGeneralProfile(level);

            // After at least one defeated level, the player picks segments on the next screen. The
            // saved selection is cleared first while the segment select tip has not yet been
            // shown.
            if (_saveGameManager.TotalLevelsDefeated > 0)
            {
                if (!_saveGameManager.TipsShown.Contains(Tips.SegmentSelect))
                {
                    _saveGameManager.SelectedSegments.Clear();
                }
                _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, conditions));
            }
            else
            {
                // Before any level is defeated, the first battle skips segment selection and
                // builds Team1's segments from the saved selection.
                var availableSegments = new List<SegmentStats>();

                foreach (var segType in _saveGameManager.SelectedSegments)
                {
                    var seg = _segementStatManager.MakePlayerStats(segType, false, Team.Player1);

                    availableSegments.Add(seg);
                }
                conditions.Team1.AvailableSegments = availableSegments;
                _game.SwitchGameState(new SplashScreenState(_game as BattlepillarsGame, conditions));
            }
        }


        public AIGeneralProfile GetGeneralProfile(short level)
        {
            var enviroment = Constants.GetLevelEnviroment(level);
            // Any environment without its own case, including unknown values, gets the garden
            // profile.
            switch (enviroment)
            {
                case EnvironmentType.Jungle:
                    return new JungleGeneralProfile(_game as BattlepillarsGame, level, Nightmare);
                case EnvironmentType.Junk:
                    return new JunkGeneralProfile(_game as BattlepillarsGame, level, Nightmare);
                case EnvironmentType.Robot:
                    return new RobotGeneralProfile(_game as BattlepillarsGame, level, Nightmare);
                case EnvironmentType.Spooky:
                    return new SpookyGeneralProfile(_game as BattlepillarsGame, level, Nightmare);
                default:
                    return new GardenGeneralProfile(_game as BattlepillarsGame, level, Nightmare);
            }
        }

        public override void Update()
        {
            base.Update();
            // Picks up a nightmare choice that was changed in the saved data by running the same
            // toggle, which for VIP players writes Nightmare back to NightmareSelected.
            if (_saveGameManager.NightmareSelected != Nightmare)
                ToggleNightmareMode(null);
        }

        public void GoToUpgradeMenu(ElementComponent sender)
        {
            _adService.Hide();
            _game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null, true));
        }

        public void GoToRaidSetup(ElementComponent sender)
        {
            _adService.Hide();
            _game.SwitchGameState(new RaidSetupGameState(_game));
        }

        public void ToggleNightmareMode(ElementComponent sender)
        {
            // Only VIP players can switch modes, and others get the gold requirement component's
            // purchase prompt instead.
            if (_saveGameManager.VIP)
            {
                Nightmare = !Nightmare;
                _saveGameManager.NightmareSelected = Nightmare;
                // The map is forced into its default state on every switch, in either direction.
                StageMenuComponent.Map.SetState("default", true);
                if (Nightmare)
                {
                    _soundManager.SetMusic("nightmaremenu");
                    _soundManager.SetMusicVolumeToDefault();
                    // Nightmare mode tints the background with this colour. The first time, the
                    // FirstNightmare tip is recorded and the gold requirement is shown with 1.
                    var color = new Color(170, 90, 130);
                    StageMenuComponent.Background.Color = StageMenuComponent.Background.RenderColor = color;
                    if (!_saveGameManager.TipsShown.Contains(Tips.FirstNightmare))
                    {
                        _saveGameManager.TipsShown.Add(Tips.FirstNightmare);
                        StageMenuComponent.GoldRequirement.Show((short)1, true);
                    }
                }
                else
                {
                    _soundManager.SetMusic("menu");
                    _soundManager.SetMusicVolumeToDefault();
                    // Turning nightmare off resets the map colour, the background colour and the
                    // background render colour to white.
                    StageMenuComponent.Map.Color = StageMenuComponent.Background.RenderColor = Color.White;

                    StageMenuComponent.Background.Color = StageMenuComponent.Background.RenderColor = Color.White;

                }
                // Render colours are recalculated after the colours change. The raid button, when
                // present, re-enters its current state with force so it is set up again under the
                // new mode.
                StageMenuComponent.CalculateRenderColor();
                if (StageMenuComponent.RaidButton != null)
                    StageMenuComponent.RaidButton.SetState(StageMenuComponent.RaidButton.CurrentState.Name, true);
            }
            else
            {
                StageMenuComponent.GoldRequirement.ShowPurchase();
            }
        }
    }
}
