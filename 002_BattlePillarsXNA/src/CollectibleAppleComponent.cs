/*
 * Moves a pooled fruit from where it spawns toward a destination, then leaves it lying until it is
 * tapped or its lifespan runs out. Spawn sets the fruit type, speed, scale and destination, plus a
 * 30-second lifespan, and starts the fruit in the fall state. Update steps it toward the
 * destination and switches to default on landing. Collecting the fruit reports its type to the
 * combat state and recycles it.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class CollectibleAppleComponent : CollectibleComponent
    {
        float _tolerance = (float)new ScreenUnit(10);

        Vector2 _destination;
        float _speed = (float)new ScreenUnit(600);

        float _xDelta;
        float _yDelta;

        public FruitType FruitType = FruitType.Default;

        bool _landed;

        public CollectibleAppleComponent(JalrezaGame game, CombatGameState battleField)
            : base(game, battleField, CollectibleType.Leaf) {}

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);

            if (FruitType != FruitType.Default)
            {
                // The renamer is attached only if the fruit type is already non-default when the
                // sprite is created. RareName reads FruitType at the moment it is called.
                spriteComponent.TextureRenamer = RareName;
            }

            spriteComponent.Setup();

            _stateComponent.Children.Add(spriteComponent);

            return spriteComponent;
        }

        public override void Update()
        {
            base.Update();

            // X and Y move independently at the same speed per second, each stopping within 10
            // screen units of the target. The fruit therefore moves diagonally until one axis is
            // close.
            _xDelta = _center.X - _destination.X;

            if (Math.Abs(_xDelta) > _tolerance)
            {
                if (_xDelta > 0)
                {
                    Left -= _speed * _game.Elapsed;
                }
                else
                {
                    Left += _speed * _game.Elapsed;
                }
            }

            _yDelta = _center.Y - _destination.Y;

            if (Math.Abs(_yDelta) > _tolerance)
            {
                if (_yDelta > 0)
                {
                    Top -= _speed * _game.Elapsed;
                }
                else
                {
                    Top += _speed * _game.Elapsed;
                }
            }
            else
            {
                // Landing is decided by Y alone and happens once. The draw order then follows Top,
                // so fruits lower on the screen get higher draw orders.
                if (!_landed)
                {
                    _landed = true;
                    SetState("default");
                    this.DrawOrder = (int)Top; 
                }
            }
        }

        protected override void OnCollect()
        {
            base.OnCollect();

            _combatGameState.CollectFruit(FruitType);
            _combatGameState.ShowAppleAnim(this);
            Recycle();
        }

        public override void Recycle()
        {
            base.Recycle();
            FruitType = FruitType.Default;
        }

        public void Spawn(Vector2 position, Vector2 destination, FruitType appleType = FruitType.Default, float? speed = null, float scale = 1.0f)
        {
            FruitType = appleType;

            Spawn(position, "fall");

            if (speed.HasValue)
            {
                _speed = speed.Value;
            }
            else
            {
                _speed = (float)new ScreenUnit(600);
            }

            this.ScaleX = scale;
            this.ScaleY = scale;

            _destination = destination;

            // The fruit lasts 30 seconds from spawning, and the base class fades it over the last
            // second.
            _lifeSpan = 30f;

            _landed = false;
            this.DrawOrder = _combatGameState.CollectibleLandDrawOrder;
        }

        /// <summary>
        /// Appends a suffix by fruit type, so a texture named "x" becomes "x_gold" for gold fruit.
        /// The default type keeps the name unchanged.
        /// </summary>
        public string RareName(string texture)
        {
            switch (FruitType)
            {
                case FruitType.Gold:
                    texture = texture + "_gold";
                    break;
                case FruitType.Green:
                    texture = texture + "_green";
                    break;
                case FruitType.Health:
                    texture = texture + "_health";
                    break;
                case FruitType.Posion:
                    texture = texture + "_poison";
                    break;
            }

            return texture;
        }
    }
}
