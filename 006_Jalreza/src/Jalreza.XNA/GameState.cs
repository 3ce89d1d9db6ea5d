using System;
using Jalreza.Core.Conversion;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// One screen of the game. The game creates its components, sets them up, then updates and
    /// draws it every frame until it switches to another state and destroys this one. The base
    /// runs the components put in the main group.
    /// </summary>
    public class GameState
    {
        protected JalrezaGame _game;
        protected Random _random;
        protected ComponentGroup _mainGroup;
        protected BinaryLoader _binaryLoader;
        protected Camera _camera;
        protected InputManager _inputManager;
        protected SoundManager _soundManager;
        protected SpriteBatch _spriteBatch;

        protected GameState(JalrezaGame game)
        {
            _game = game;
            _random = game.Services.GetService<Random>();
            _binaryLoader = game.Services.GetService<BinaryLoader>();
            _camera = game.Services.GetService<Camera>();
            _inputManager = game.Services.GetService<InputManager>();
            _soundManager = game.Services.GetService<SoundManager>();
            _spriteBatch = game.Services.GetService<SpriteBatch>();
            _mainGroup = new ComponentGroup(game);
        }

        public virtual void CreateComponents()
        {
        }

        public virtual void SetupComponents()
        {
            _mainGroup.Setup();
        }

        public virtual void Update()
        {
            _mainGroup.Update();
        }

        public virtual void Draw()
        {
            _mainGroup.Draw();
        }

        public virtual void Destroy()
        {
            _mainGroup.Clear();
        }
    }
}
