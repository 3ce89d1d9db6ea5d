using System;
using System.Threading;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// The game root. Initialize runs SetupGame (services: each one already registered in
    /// Services is kept, a missing one is made), then LoadContent runs CreateComponents, where
    /// the subclass picks the first GameState and the base creates and sets it up. Each frame
    /// updates the input, the camera and the GameState, then draws the GameState in a sprite
    /// batch through the ScreenManager's matrix.
    /// </summary>
    public class JalrezaGame : Game
    {
        protected LanguageService _languageService;
        protected Random _random;
        protected ScreenManager _screenManager;
        protected Camera _camera;
        protected GameState _gameState;
        protected SoundManager _soundManager;
        protected AdService _adService;
        protected InternetService _internetService;
        protected GoogleAnalyticsService _googleAnalytics;
        protected BeldarexService _beldarex;
        protected FacebookService _facebook;

        private readonly GraphicsDeviceManager _graphics;
        private readonly GameSynchronizationContext _synchronizationContext = new GameSynchronizationContext();
        private SpriteBatch _spriteBatch;
        private InputManager _inputManager;
        private bool _backgrounded;
        private IResumeManager _resuming;

        protected JalrezaGame(string name)
        {
            _graphics = new GraphicsDeviceManager(this)
            {
                PreferredBackBufferWidth = 960,
                PreferredBackBufferHeight = 640,
                SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight,
            };
            Window.Title = name;
            BackgroundColor = Color.Black;
            GraphicsLevel = 1;

            // Made here rather than in SetupGame, so platform services registered before it can
            // already use them.
            _internetService = new InternetService();
            Services.AddService<InternetService>(_internetService);
            Services.AddService<FileService>(new FileService(name));
        }

        public event EventHandler Backgrounded;

        public event EventHandler<EventArgs> Resumed;

        public GameState GameState
        {
            get { return _gameState; }
        }

        public Color BackgroundColor { get; set; }

        /// <summary>
        /// Seconds since the previous update.
        /// </summary>
        public float Elapsed { get; private set; }

        /// <summary>
        /// 0 leaves out decorative drawing and background work.
        /// </summary>
        public int GraphicsLevel { get; protected set; }

        public bool DisableIAPs { get; protected set; }

        public bool DisableSocial { get; protected set; }

        public bool ReuseButtonStates { get; set; }

        public string Font { get; set; }

        public int FontSizeSmall { get; set; }

        public int FontSizeMedium { get; set; }

        public int FontSizeLarge { get; set; }

        public virtual void SetupGame()
        {
            _languageService = GetOrAdd(() => new LanguageService(this));
            _random = GetOrAdd(() => new Random());
            GetOrAdd(() => new BinaryLoader());
            var contentLoader = GetOrAdd(() => new ContentLoader(this));
            _screenManager = GetOrAdd(() => new ScreenManager(this));
            _camera = GetOrAdd(() => new Camera(this));
            _spriteBatch = GetOrAdd(() => new SpriteBatch(GraphicsDevice));
            _inputManager = GetOrAdd(() => new InputManager(this));
            _soundManager = GetOrAdd(() => new SoundManager(this));
            _googleAnalytics = GetOrAdd(() => new GoogleAnalyticsService());
            _adService = GetOrAdd(() => new AdService());
            _beldarex = GetOrAdd(() => new BeldarexService());
            GetOrAdd<PurchaseService>(() => new TestPurchaseService(this));
            GetOrAdd<MultiplayerService>(() => new TestMultiplayerService());
            GetOrAdd<PushService>(() => new TestPushService());
            GetOrAdd<RatingService>(() => new TestRatingService(this));
            GetOrAdd(() => new SharingService());

            _camera.SetInitialStates();
            contentLoader.Setup();
        }

        /// <summary>
        /// As MonoGame on Android: initializes the game (Initialize, LoadContent) and returns. Its view, a
        /// service, is then the activity's content, in which the app's main loop runs the frames.
        /// </summary>
        public new void Run()
        {
            RunOneFrame();
            Services.AddService<Android.Views.View>(new AndroidGameView(this));
        }

        public virtual void SwitchGameState(GameState newGameState, bool destroyLast = true)
        {
            if (destroyLast && _gameState != null)
            {
                _gameState.Destroy();
            }
            _gameState = newGameState;
            // The press that left the last state is not taken again by the new one's setup.
            _inputManager.Update();
            StartGameState();
        }

        /// <summary>
        /// Ends the sprite batch and begins it again with the matrix (on top of the screen's) and
        /// the effect, if any.
        /// </summary>
        public void SpriteBatchRestart(Matrix matrix, Effect effect = null)
        {
            _spriteBatch.End();
            _spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp,
                null, null, effect, matrix * _screenManager.AdjustedMatrix);
        }

        /// <summary>
        /// Replaces the shared Random with one seeded so that every device rolls the same numbers.
        /// </summary>
        public void ReseedRandom(int randomSeed)
        {
            _random = new Random(randomSeed);
            Services.RemoveService(typeof(Random));
            Services.AddService<Random>(_random);
        }

        /// <summary>
        /// Subclasses set _gameState before calling this, which creates and sets up that state.
        /// </summary>
        protected virtual void CreateComponents()
        {
            StartGameState();
        }

        /// <summary>
        /// Reports the current screen to analytics, under the GameState's type name.
        /// </summary>
        protected virtual void TrackScreen()
        {
            _googleAnalytics.TrackScreen(_gameState.GetType().Name);
        }

        protected override void Initialize()
        {
            SynchronizationContext.SetSynchronizationContext(_synchronizationContext);
            SetupGame();
            base.Initialize();
        }

        protected override void LoadContent()
        {
            base.LoadContent();
            CreateComponents();
        }

        protected override void Update(GameTime gameTime)
        {
            Elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            _synchronizationContext.RunPosted();
            _inputManager.Update();
            _camera.Update(gameTime);
            if (_gameState != null)
            {
                _gameState.Update();
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            if (_resuming != null)
            {
                _resuming.Draw();
                _resuming.Unload();
                _resuming = null;
                return;
            }
            GraphicsDevice.Clear(BackgroundColor);
            if (_gameState != null)
            {
                _spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp,
                    null, null, null, _screenManager.AdjustedMatrix);
                _gameState.Draw();
                _spriteBatch.End();
            }
            base.Draw(gameTime);
        }

        protected override void OnDeactivated(object sender, EventArgs args)
        {
            base.OnDeactivated(sender, args);
            _backgrounded = true;
            Backgrounded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Coming back from the background shows the resume screen, if one is registered, for a
        /// frame before raising Resumed.
        /// </summary>
        protected override void OnActivated(object sender, EventArgs args)
        {
            base.OnActivated(sender, args);
            if (!_backgrounded)
            {
                return;
            }
            _backgrounded = false;
            var resumeManager = Services.GetService<IResumeManager>();
            if (resumeManager != null)
            {
                try
                {
                    resumeManager.LoadContent();
                    _resuming = resumeManager;
                }
                catch (ContentLoadException)
                {
                    resumeManager.Unload();
                }
            }
            Resumed?.Invoke(this, EventArgs.Empty);
        }

        private void StartGameState()
        {
            _gameState.CreateComponents();
            _gameState.SetupComponents();
            TrackScreen();
        }

        private T GetOrAdd<T>(Func<T> create) where T : class
        {
            var service = Services.GetService<T>();
            if (service == null)
            {
                service = create();
                Services.AddService<T>(service);
            }
            return service;
        }
    }
}
