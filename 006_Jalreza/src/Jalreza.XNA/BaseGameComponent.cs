using System;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// A part of a game state that is set up once and then updated and drawn by its owner each
    /// frame. It is disabled until Setup (or its owner) enables it; a group skips disabled ones.
    /// </summary>
    public class BaseGameComponent
    {
        protected JalrezaGame _game;
        protected Random _random;

        protected BaseGameComponent(JalrezaGame game)
        {
            _game = game;
            _random = game.Services.GetService<Random>();
        }

        public Game Game
        {
            get { return _game; }
        }

        public bool Enabled { get; set; }

        public virtual void Setup()
        {
            Enabled = true;
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
        }
    }
}
