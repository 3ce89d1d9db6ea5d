/*
 * The game's top-level class. SetupGame fetches each shared service from the container or creates
 * and registers a default, so instances provided beforehand are kept. Language, Random, purchase,
 * content loader, screen manager and camera are set up before base.SetupGame. Facebook, saving,
 * leaderboard and multiplayer are set up after it. SwitchGameState hides ads and saves or merges
 * the save on most transitions before handing over to the base. TrackScreen turns the current
 * state into an analytics screen name, with extra detail for battlefield and selection screens.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class BattlepillarsGame : JalrezaGame
    {
        protected SaveGameManager _saveGameManager;
        protected LeaderBoardService _leaderboardService;
        private SegmentStatManager _segmentStatManager;
        private BattlepillarsMultiplayerService _bpMultiplayer;

        public bool RewardAds { get; protected set; }

        public bool ChinaVersion { get; private set; }



        /// <summary>
        /// The main game constructor. Initializes XNA and makes the mouse visible.
        /// </summary>
        public BattlepillarsGame(string name = "Battlepillars") : base(name)
        {
            IsMouseVisible = true;

            // Game constructor: sets up the base game with the given name, shows the mouse cursor
            // and turns off reuse of button states.
            ReuseButtonStates = false;
        }

        public override void SetupGame()
        {
            _languageService = Services.GetService<LanguageService>();
            if (_languageService == null)
            {
                _languageService = new LanguageService(this);
                Services.AddService<LanguageService>(_languageService);
            }

            // The font sizes are the same in both branches. Only the font differs: non-Roman
            // languages use a font named after the culture and also get black text borders.
            if (_languageService.RomanCharacters)
            {
                Font = "Helsinki";
                FontSizeSmall = 18;
                FontSizeMedium = 36;
                FontSizeLarge = 72;
            }
            else
            {
                Font = _languageService.Culture.ToString();
                FontSizeSmall = 18;
                FontSizeMedium = 36;
                FontSizeLarge = 72;
                TextObjectComponent.BorderColor = Color.Black;
            }

            _random = Services.GetService<Random>();
            if (_random == null)
            {
                _random = new Random();
                Services.AddService<Random>(_random);
            }

            var purchaseService = Services.GetService<PurchaseService>();
            if (purchaseService == null)
            {
                purchaseService = new TestPurchaseService(this);
                Services.AddService<PurchaseService>(purchaseService);
            }
            var contentLoaderService = Services.GetService<ContentLoader>();
            if (contentLoaderService == null)
            {
                contentLoaderService = new BattlePillarsContentLoader(this);
                Services.AddService<ContentLoader>(contentLoaderService);
            }
            _screenManager = Services.GetService<ScreenManager>();
            if (_screenManager == null)
            {
                _screenManager = new ScreenManager(this);
                Services.AddService<ScreenManager>(_screenManager);
            }

            var camera = Services.GetService<Camera>();
            if (camera == null)
            {
                camera = new BattlepillarsCamera(this);
                Services.AddService<Camera>(camera);
            }

            // These services must already be in the container before the base setup runs. The
            // services after this call are registered later.
            base.SetupGame();

            _facebook = Services.GetService<FacebookService>();
            if (_facebook == null)
            {
                _facebook = new FacebookService(this);
                Services.AddService<FacebookService>(_facebook);
            }

            _facebook.FanPageId = "YOUR_FACEBOOK_FAN_PAGE_ID";
            _facebook.FanPageName = "Battlepillars";

            // Unlike most services here, the save manager and leaderboard are always created fresh
            // and added without checking for an existing instance.
            _saveGameManager = new SaveGameManager(this);
            Services.AddService<SaveGameManager>(_saveGameManager);

            _leaderboardService = new LeaderBoardService();
            Services.AddService<LeaderBoardService>(_leaderboardService);

            _bpMultiplayer = Services.GetService<BattlepillarsMultiplayerService>();
            if (_bpMultiplayer == null)
            {
                _bpMultiplayer = new BattlepillarsMultiplayerService(this);
                Services.AddService<BattlepillarsMultiplayerService>(_bpMultiplayer);
            }

            // Each currency award adds apples and saves at once, rather than waiting for the next
            // state switch.
            _beldarex.CurrencyEarned += (sender, e) =>
            {
                _saveGameManager.AddApples(e.Amount);
                _saveGameManager.Save();
            };

            _languageService.ToUpper = true;
        }

        protected override void CreateComponents()
        {
            // The segment stat manager depends on the save manager and language service, so it can
            // only be built after SetupGame has created them.
            _segmentStatManager = new SegmentStatManager(_saveGameManager, _languageService);
            Services.AddService<SegmentStatManager>(_segmentStatManager);
            _gameState = new SplashScreenState(this);
            base.CreateComponents();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        public void StartBattleField(BattlefieldSetupConditions battlefieldSetup)
        {
            // Resets the camera before the battlefield's splash state takes over.
            _camera.SetInitialStates();
            SwitchGameState(new SplashScreenState(this, battlefieldSetup));
        }

        public override void SwitchGameState(GameState newGameState, bool destroyLast = true)
        {
            // Ads stay visible only when switching to the stage select screen.
            if (!(newGameState is StageSelectGameState))
            {
                _adService.Hide();
            }

            // Saving or merging is skipped for start, splash, multiplayer, lobby and multiplayer
            // setup states. On every other switch, pending changes are saved first, and only when
            // there is nothing to save is an online merge attempted.
            if (!(newGameState is StartGameState || newGameState is SplashScreenState || newGameState is MultiplayerGameState
                || newGameState is GameLobbyGameState || newGameState is MultiplayerSetupGameState))
            {
                if (_saveGameManager.NeedsToSave)
                {
                    _saveGameManager.Save();
                }
                else if (_internetService.IsOnline())
                {
                    _saveGameManager.LoadGameMerge();
                }
            }

            // destroyLast is passed on, so the base call uses the caller's choice for that
            // parameter.
            base.SwitchGameState(newGameState, destroyLast);
        }

        protected override void TrackScreen()
        {
            var gameStateType = _gameState.GetType().Name;
            // For example, "SegmentSelectGameState" loses "State" and then "Game", which gives
            // "SegmentSelect". That name is kept for states the switch below does not rename.
            var screenname = gameStateType.Replace("State", string.Empty).Replace("Game", string.Empty);
            var battlefieldState = _gameState as BattlefieldGameState;
            if (battlefieldState != null)
            {
                var bfsetup = battlefieldState.SetupConditions;
                // Battlefield modes not listed here keep the name derived from the state type.
                switch (bfsetup.GameMode)
                {
                    case GameMode.Multiplayer:
                        screenname = bfsetup.GameMode + "_Battlefield_" + bfsetup.Environment;
                        break;
                    case GameMode.Endless:
                        screenname = "Endless_Battlefield_";
                        screenname += (_gameState as EndlessGameState).Hardcore ? "Hardcore" : "Standard";
                        break;
                    case GameMode.Campaign:
                        // For example, Level 3 gives "Campaign_Battlefield_Level03".
                        screenname = bfsetup.GameMode + "_Battlefield_Level" + bfsetup.Level.ToString().PadLeft(2, '0');
                        break;
                    case GameMode.TestZone:
                        screenname = "TestZone_Battlefield";
                        break;
                    case GameMode.Title:
                        screenname = "TitleScreen";
                        break;
                }
            }
            else
            {
                switch (gameStateType)
                {
                    // These states keep the derived name, for example "CreditsGameState" becomes
                    // "Credits".
                    case "DebugMenuGameState":
                    case "CreditsGameState":
                    case "ModeSelectGameState":
                        break;
                    case "StageSelectGameState":
                        screenname = "Campaign_StageSelect";
                        break;
                    case "SegmentSelectGameState":
                        var segmentSetup = (_gameState as SegmentSelectGameState).BattlefieldSetup;
                        // Without setup conditions, the name stays "SegmentSelect".
                        if (segmentSetup == null)
                            break;
                        switch (segmentSetup.GameMode)
                        {
                            case GameMode.Campaign:
                                screenname = "Campaign_SegmentSelect_Level" + segmentSetup.Level.ToString().PadLeft(2, '0');
                                break;
                            case GameMode.Multiplayer:
                                screenname = "Multiplayer_SegmentSelect_" + segmentSetup.Environment;
                                break;
                            case GameMode.Endless:
                                screenname = "Endless_SegmentSelect_";
                                // Endless mode counts as hardcore when both allies and the minimap
                                // are disallowed.
                                screenname += (!segmentSetup.AllowAllies && !segmentSetup.AllowMinimap) ? "Hardcore" : "Standard";
                                break;
                            default:
                                screenname = segmentSetup.GameMode + "SegmentSelect_Level" + segmentSetup.Level.ToString().PadLeft(2, '0');
                                break;
                        }
                        break;
                    case "SkinSelectGameState":
                        screenname = "Multiplayer_SkinSelect";
                        var skinSetup = (_gameState as SkinSelectGameState).BattlefieldSetup;
                        if (skinSetup == null)
                            break;
                        screenname += "_" + skinSetup.Environment;
                        break;
                    case "UpgradeMenuGameState":
                        screenname = "Campaign_UpgradeMenu";
                        var upgradeSetup = (_gameState as UpgradeMenuGameState).BattlefieldSetup;
                        // When there is no setup, the upgrade menu was opened from mode select and
                        // the name is tagged that way. Otherwise the name gets the two-digit
                        // level.
                        if (upgradeSetup != null)
                            screenname += "_" + upgradeSetup.Level.ToString().PadLeft(2, '0');
                        else
                            screenname += "_FromModeSelect";
                        break;
                }
            }

            _googleAnalytics.TrackScreen(screenname);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            // Stops music, if a sound manager exists, before the base exit handling.
            if (_soundManager != null)
            {
                _soundManager.StopMusic();
            }
            base.OnExiting(sender, args);
        }
    }
}
