/*
 * Animates a recyclable turtle effect that crosses the battlefield toward the opposing team,
 * strikes it and flies off. Spawn resets a state machine that Update advances: it speeds up until
 * half a second after spawn and slows until nearly stopped or half a screen out. It then holds for
 * 800 ms, hurting and turtling the other team once, and leaves on a reversing speed curve. Move
 * mirrors horizontal motion for the second team. Animation sound events go through TurtleSound,
 * which picks random numbered variants.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;


namespace BattlePillars.XNA
{
    public class WizardTurtleComponent : RecyclableElementComponent
    {        
        private BattlefieldGameState _battlefield;
                
        /// <summary>
        /// 0 accelerating, 1 slowing, 2 turtling, 3 leaving.
        /// </summary>
        private byte _movingState;
        private float _initX;
        private DateTime _startTime;
        private DateTime _exitTime;
        private Vector2 _speed;
        /// <summary>
        /// Distance from the spawn X past which the leaving turtle starts to climb.
        /// </summary>
        private float _startFlyDist = (float)new ScreenUnit(300);
        /// <summary>
        /// Makes the hurt and turtle calls happen once per spawn.
        /// </summary>
        private bool _slowed;
        /// <summary>
        /// Latches once the backward speed reaches -420 so the leaving curve only turns forward
        /// from then on.
        /// </summary>
        private bool _turnaround;

        private Team _team;        
        public bool Team1; // team 1 attacks right, other is mirrored 
        
        public WizardTurtleComponent(BattlepillarsGame game, BattlefieldGameState battlefield, Team team) : base(game) {
            ElementFile = "expendable_turtle_anim";
            _battlefield = battlefield;
            _team = team;
            Enabled = false;
            AltFlip = true;
            Team1 = _team == _battlefield.Team1;
            if (!Team1) {
                FlippedHorizontal = true;
            }
        }

        public override void Update() {
            base.Update();

            // Disables itself when its state animation reports finished.
            if (StateComponent != null && StateComponent.Finished) {
                this.Enabled = false;
            }

            switch(_movingState) {
                case 0:
                    Move();
                    // The growth is per frame, not per second: 60 becomes about 129.5 after ten
                    // frames.
                    _speed *= 1.08f;
                    if (DateTime.UtcNow > _startTime) {
                        _movingState = 1;
                    }
                    break;
                case 1:  // slowing
                    Move();
                    _speed *= 0.95f;
                    // Stops when the X speed is 30 or less, or once it is more than half a screen
                    // width from the spawn X in its travel direction.
                    if (_speed.X <= 30 || (Team1 && Left > _initX + Jalreza.Core.Screen.Width/2 || !Team1 && Left < _initX - Jalreza.Core.Screen.Width/2)) {
                        _movingState = 2;
                        _exitTime = DateTime.UtcNow.AddMilliseconds(800);
                        _speed = Vector2.Zero;
                    }
                    break;
                case 2: // turtling
                    // Fires 300 ms into the 800 ms hold, since it waits until less than 500 ms
                    // remain.
                    if(DateTime.UtcNow.AddMilliseconds(500) > _exitTime && !_slowed) {
                        if(Team1) {
                            _battlefield.HurtTeam2();
                            _battlefield.Turtle(_battlefield.Team2);
                        }
                        else {
                            _battlefield.HurtTeam1();
                            _battlefield.Turtle(_battlefield.Team1);
                        }
                        _slowed = true;
                    }
                    if (DateTime.UtcNow > _exitTime) {
                        _movingState = 3;
                        // Leaving starts by moving backward.
                        _speed = new Vector2(-180, 0);
                    }

                    break;
                case 3: // leaving
                    Move();
                    // Backward speed builds by 1800 per second up to -420, which takes about 0.13
                    // s from -180. After that, 2880 per second is added until it moves forward
                    // again.
                    if (_speed.X > -420 && !_turnaround) {
                        _speed.X -= 1800 * _game.Elapsed;
                    }
                    else {
                        if (!_turnaround) {
                            _turnaround = true;
                        }
                        _speed.X += 2880 * _game.Elapsed;
                    }

                    // Moving forward, it gains 540 more per second, and once past _startFlyDist
                    // its Y speed turns upward, since lowering Top moves it up the screen.
                    if (_speed.X > 0) { 
                        if (Team1 && Left > _initX + _startFlyDist  || !Team1 && Left < _initX - _startFlyDist) {
                            _speed.Y -= 2160 * _game.Elapsed;
                        }
                        _speed.X += 540 * _game.Elapsed;
                    }
                    
                    break;
            }
        }
        /// <summary>
        /// Adds speed times elapsed seconds, with X negated for the second team.
        /// </summary>
        public void Move() {
            if (Team1) {
                Left += _speed.X * _game.Elapsed;
            }
            else {
                Left -= _speed.X * _game.Elapsed;
            }
            Top += _speed.Y * _game.Elapsed;
        }

        protected override void ApplyNewState() {
            base.ApplyNewState();
            // Attached after base ApplyNewState so the handler sits on the state component in
            // place after the change.
            _stateComponent.ExternalEventHandler = TurtleSound;
        }

        public override void Spawn(Vector2 position, string state = "default") {
            base.Spawn(position, state);
            _movingState = 0;
            _initX = Left;
            // Sets the moment when acceleration gives way to slowing.
            _startTime = DateTime.UtcNow.AddMilliseconds(500);
            _speed = new Vector2(60, 30);
            _slowed = false;
            _turnaround = false;
        }

        public void TurtleSound(Event e) {
            if (e.Name == "sound") {
                string sound = e.Parameter;
                if (sound.StartsWith("turtle", StringComparison.OrdinalIgnoreCase)) {
                    // After more than 3 turtles on the opposing team, the slow variants 1 to 2 are
                    // used (Next's upper bound is exclusive); otherwise variants 1 to 4 are used.
                    // Other sounds play unchanged.
                    if (Team1 && _battlefield.Team2Turtled > 3  ||  !Team1 && _battlefield.Team1Turtled > 3) {
                        sound = "turtleslow" + _random.Next(1,3);
                    }
                    else {
                        sound = "turtle" + _random.Next(1, 5);
                    }
                }                
                _soundManager.PlaySound(sound, Center);
            }
        }
    }
}
