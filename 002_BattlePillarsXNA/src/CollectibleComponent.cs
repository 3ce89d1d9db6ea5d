/*
 * Base for battlefield items that live for a limited time and can be picked up by tapping. Spawn
 * resets the timer and alpha and adds the item to the combat state. Update fades the item in its
 * last second and recycles it when the lifespan passes. On a tap within the pick-up radius, Update
 * switches to the collect state and calls OnCollect. Recycle disables the item and removes it from
 * the combat state so it can be spawned again.
 */
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class CollectibleComponent : RecyclableElementComponent
    {
        /// <summary>
        /// Stored squared so it can be compared with DistanceSquared without taking a square root.
        /// </summary>
        protected int _pickUpRadiusSquared = (int)((float)new ScreenUnit(70) * (float)new ScreenUnit(70));

        protected CollectibleType _collectibleType;

        /// <summary>
        /// Not set here; subclasses set it, as the apple does in its Spawn.
        /// </summary>
        protected float _lifeSpan;
        protected float _timeExtant;

        protected CombatGameState _combatGameState;

        public CollectibleComponent(JalrezaGame game, CombatGameState combatGameState, CollectibleType collectibleType)
            : base(game)
        {
            _combatGameState = combatGameState;
            _collectibleType = collectibleType;
        }

        public override void Update()
        {
            if (!Enabled)
                return;

            base.Update();

            _timeExtant += _game.Elapsed;

            if (_stateComponent != null && CurrentState.Name == "collect")
            {
                if (_stateComponent.Finished)
                {
                    Recycle();
                }
            }
            else
            {
                if (_timeExtant > _lifeSpan -1f)
                {
                    // Alpha drops by 255 times the frame time. That is about 4 per frame at 60
                    // frames per second, so it reaches 0 near the end of the last second.
                    byte alphaDifference = (byte)(255 * _game.Elapsed);

                    if (base.Alpha != 0)
                    {
                        base.Alpha -= alphaDifference;
                    }
                }

                if (_timeExtant > _lifeSpan)
                {
                    Recycle();
                }
                
                if (_inputManager.JustPressed)
                {
                    // The squared radius is divided by the camera scale, so 4900 at scale 1
                    // becomes 9800 at scale 0.5.
                    if (Vector2.DistanceSquared(Center, _inputManager.WorldPosition) < _pickUpRadiusSquared / _camera.Scale)
                    {
                        SetState("collect");
                        OnCollect();
                    }
                }
            }
        }

        public override void Draw()
        {
            base.Draw();
        }

        public virtual void Recycle()
        {
            Enabled = false;

            _combatGameState.RemoveElement(this);
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();
        }

        protected virtual void OnCollect()
        {
        }

        public override void Spawn(Vector2 position, string state = "default")
        {
            Alpha = 255;

            if (_random.NextDouble() > 0.5)
            {
                this.FlippedHorizontal = true;
            }
            else
            {
                this.FlippedHorizontal = false;
            }

            _timeExtant = 0f;

            base.Spawn(position, state);

            _combatGameState.AddElement(this);
        }
    }
}
