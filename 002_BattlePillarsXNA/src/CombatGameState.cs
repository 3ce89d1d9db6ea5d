/*
 * Serves as the shared base for combat screens. The constructor fetches services. CreateComponents
 * builds the collectible and explosion managers, and SetupComponents sets them up, so
 * CreateComponents must run first. The class tracks pause state and per-match fruit counts, and
 * adds each collection to the save manager as well. Most hooks, such as music, animations and
 * special fruits, are empty virtual methods for subclasses to fill in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class CombatGameState : GameState
    {
        #region Public Properties
        public int CollectibleFallDrawOrder;
        public int CollectibleLandDrawOrder;
        #endregion Public Properties

        #region Protected Fields
        protected readonly BattlepillarsGame _battlepillarsGame;
        protected readonly ContentLoader _contentLoader;
        protected readonly BattlepillarsCamera _bpCamera;
        protected readonly SaveGameManager _saveGameManager;

        protected Texture2D _debug;

        #endregion Protected Fields

        #region Public Fields
        public ExplosionManager ExplosionManager;
        public CollectibleManager CollectibleManager;

        public bool Paused;

        public int _collectedApples;
        public int _collectedStarfruit;
        #endregion Public Fields

        #region Constructors
        public CombatGameState(BattlepillarsGame game) : base(game)
        {
            _battlepillarsGame = game;
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            _contentLoader = game.Services.GetService<ContentLoader>();
            // Holds null if the registered camera is not a BattlepillarsCamera.
            _bpCamera = game.Services.GetService<Camera>() as BattlepillarsCamera;
        }
        #endregion Constructors

        #region Public Methods
        public override void CreateComponents()
        {
            // Managers are created before SetMusic runs.
            CreateManagers();
            SetMusic();
        }

        protected virtual void CreateManagers()
        {
            CollectibleManager = new CollectibleManager(_battlepillarsGame, this);
            ExplosionManager = new ExplosionManager(_battlepillarsGame, this);
        }

        public virtual void SetMusic() { }

        public override void SetupComponents()
        {
            base.SetupComponents();

            _debug = _contentLoader.GetDebugTexture();

            CollectibleManager.Setup();
            ExplosionManager.Setup();
        }

        /// <summary>
        /// Unlike TogglePause, this only sets the flag and never changes the music volume.
        /// </summary>
        public virtual void Pause()
        {
            if (!Paused)
                Paused = true;
        }

        /// <summary>
        /// Each toggle also switches music between the default volume and half of it, unless SFX is
        /// muted. Example: default 0.8 becomes 0.4, then 0.8 again. Any other volume fails both
        /// exact comparisons and stays unchanged.
        /// </summary>
        public virtual void TogglePause()
        {
            Paused = !Paused;

            if (!_soundManager.SFXMuted)
            {
                if (_soundManager.MusicVolume == _soundManager.DefaultMusicVolume)
                {
                    _soundManager.SetMusicVolume(_soundManager.DefaultMusicVolume / 2);
                }
                else if (_soundManager.MusicVolume == _soundManager.DefaultMusicVolume / 2)
                {
                    _soundManager.SetMusicVolumeToDefault();
                }
            }
        }

        /// <summary>
        /// Default, Green and Gold add 1, 5 and 25 apples to both the match count and the save
        /// data. Poison, health and starfruit go to their hooks. Any other value does nothing.
        /// </summary>
        public virtual void CollectFruit(FruitType fruitType = FruitType.Default)
        {
            switch (fruitType)
            {
                case FruitType.Default:
                    {
                        _collectedApples++;
                        _saveGameManager.AddApples(1);
                    }
                    break;
                case FruitType.Green:
                    {
                        _collectedApples += 5;
                        _saveGameManager.AddApples(5);
                    }
                    break;
                case FruitType.Gold:
                    {
                        _collectedApples += 25;
                        _saveGameManager.AddApples(25);
                    }
                    break;
                case FruitType.Posion:
                    {
                        CollectPoisonApple();
                    }
                    break;
                case FruitType.Health:
                    {
                        CollectHealthApple();
                    }
                    break;
                case FruitType.Starfruit:
                    {
                        CollectStarfruit();
                    }
                    break;
            }
        }

        public virtual void CollectPoisonApple()
        {

        }

        public virtual void CollectHealthApple()
        {

        }

        /// <summary>
        /// Raises the match count and the save manager's StarfruitCollected, which feeds
        /// GetStarfruitChance, and also calls AddStarFruit.
        /// </summary>
        public virtual void CollectStarfruit()
        {
            _collectedStarfruit++;
            _saveGameManager.StarfruitCollected++;
            _saveGameManager.AddStarFruit(1);
        }

        public virtual void ShowLeafAnim(CollectibleLeafComponent leaf) { }

        public virtual void ShowAppleAnim(CollectibleAppleComponent apple) { }

        public virtual void ShowStarfruitAnim(CollectibleStarfruitComponent starfruit) { }

        public virtual void AddElement(ElementComponent collectible)
        {

        }

        public virtual void RemoveElement(ElementComponent collectible)
        {

        }
        #endregion Public Methods
    }
}
