/*
 * Animates a bird shadow that crosses the battlefield once per Spawn, in a direction set by its
 * team, and makes that team's pooper poop partway across. Update moves the bird a fixed step on
 * each call. As the bird passes scaled distances, it fires three one-time events in order: a fart
 * sound, a whistle, and the pooper's Poop call. Past a far bound it plays a closing sound and
 * disables itself. Spawn resets the three flags so a pooled bird can fly again.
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
    public class BirdComponent : RecyclableElementComponent
    {
        BattlefieldGameState _battlefield;
        float _movement;

        bool pooped;
        bool farted;
        bool whistled;

        float _widthMod;

        Team _team;

        float _fartRange;
        float _poopRange;
        float _whistleRange;

        public BirdComponent(BattlepillarsGame game, BattlefieldGameState battlefield, Team team)
            : base(game)
        {
            ElementFile = "birdshadow";

            _team = team;
            _battlefield = battlefield;

            // Distances are scaled by the battlefield width relative to 4000 screen units. On a
            // battlefield twice that wide the factor is 2, so the fart, whistle and poop points
            // and the step are all doubled.
            _widthMod = _battlefield.Width / (float)new ScreenUnit(4000);
            _whistleRange = (float)new ScreenUnit(1600) * _widthMod;
            _poopRange = (float)new ScreenUnit(2100) * _widthMod;
            _fartRange = (float)new ScreenUnit(900) * _widthMod;

            // The step is applied once per Update call and is not multiplied by elapsed time.
            _movement = (float)new ScreenUnit(20) * _widthMod;

            Enabled = false;

            // A bird of any team other than Team1's is drawn mirrored and flies right to left.
            if (_team != _battlefield.SetupConditions.Team1.Team)
            {
                this.FlippedHorizontal = true;
            }
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);

            // The base class sets HardCull to true; this sprite turns it off.
            spriteComponent.HardCull = false;

            spriteComponent.Setup();

            _stateComponent.Children.Add(spriteComponent);

            return spriteComponent;
        }

        public override void Update()
        {
            base.Update();

            if (_team == _battlefield.SetupConditions.Team1.Team)
            {
                if (farted)
                {
                    // The whistle is checked only after the fart, and the poop only after the
                    // whistle, so the events keep that order. The fart and the whistle never
                    // happen in the same call.
                    if (!whistled && Left > _whistleRange)
                    {
                        _soundManager.PlaySound("birdwhistle");

                        whistled = true;
                    }

                    if (whistled && !pooped && Left > _poopRange)
                    {
                        _battlefield.PooperTeam1.Poop();

                        pooped = true;
                    }
                }
                else
                {
                    if (Left > _fartRange)
                    {
                        // Random.Next(1, 3) returns 1 or 2, choosing one of two start sounds. The
                        // rise sound below uses Next(1, 4), which picks from three.
                        _soundManager.PlaySound("birdfartstart" + _random.Next(1, 3));
                        farted = true;
                    }
                }

                // Team1's bird stops once its left edge passes 2.4 times the battlefield width.
                if (Left > _battlefield.Width * 2.4f)
                {
                    _soundManager.PlaySound("birdfartrise" + _random.Next(1, 4));
                    Enabled = false;
                }
                else
                {
                    Left += _movement;
                }
            }
            else
            {
                // The other team runs the same sequence mirrored. Distances are measured from the
                // right end of the battlefield using the bird's right edge, and the bird stops
                // once that edge is below -1.4 times the width.
                if (farted)
                {
                    if (!whistled && _worldRectangle.Right < _battlefield.Width - _whistleRange)
                    {
                        _soundManager.PlaySound("birdwhistle");

                        whistled = true;
                    }

                    if (whistled && !pooped && _worldRectangle.Right < _battlefield.Width - _poopRange)
                    {
                        _battlefield.PooperTeam2.Poop();

                        pooped = true;
                    }
                }
                else
                {
                    if ( _worldRectangle.Right < _battlefield.Width - _fartRange)
                    {
                        _soundManager.PlaySound("birdfartstart" + _random.Next(1, 3));
                        farted = true;
                    }
                }

                if (_worldRectangle.Right < _battlefield.Width * -1.4f)
                {
                    _soundManager.PlaySound("birdfartrise" + _random.Next(1, 4));
                    Enabled = false;
                }
                else
                {
                    Left -= _movement;
                }
            }
        }

        public override void Spawn(Vector2 position, string state = "default")
        {
            base.Spawn(position, state);
            pooped = false;
            farted = false;
            whistled = false;

            _soundManager.PlaySound("birdderp");
        }
    }
}
