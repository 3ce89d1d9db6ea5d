/*
 * Game state that either shows the splash screen and moves on to the start menu, or, when built
 * with battlefield setup conditions, skips the splash and goes straight to the matching battle
 * state. The splash timer starts at the first Draw, and Update compares it with the current UTC
 * time.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using System;
namespace BattlePillars.XNA
{
    public class SplashScreenState : GameState
    {
        private ElementComponent _splashScreen;
        private DateTime? _startTime;
        /// <summary>
        /// The single-argument constructor leaves _setup null, which selects the timed splash path.
        /// </summary>
        private BattlefieldSetupConditions _setup;

        public SplashScreenState(BattlepillarsGame game)
            : base(game)
        {
            
        }

        public SplashScreenState(BattlepillarsGame game, BattlefieldSetupConditions setup)
            : base(game)
        {
            _setup = setup;
        }
        public override void CreateComponents()
        {
            _splashScreen = new SplashScreenComponent(_game)
            {
                ElementFile = "splashscreen",
            };
            _mainGroup.Add(_splashScreen);
            base.CreateComponents();
        }

        public void GoToStartState()
        {
            _game.SwitchGameState(new StartGameState(_game as BattlepillarsGame));
        }

        public override void Update()
        {
            //If there are no battlefield setup options,...
            if (_setup == null)
            {
                //Skip to the start menu after a certain amount of seconds
                if (_startTime != null)
                {
                    // Any Update before the first Draw finds _startTime null and does nothing.
                    // Elapsed is wall-clock time, not game time.
                    var elapsed = (DateTime.UtcNow - _startTime.Value).TotalSeconds;
                    // After 1 second the "alsavio" state is shown, and after 2 seconds the start
                    // menu takes over.
                    if (elapsed >= 2)
                    {
                        GoToStartState();
                    }
                    else if (_splashScreen.IsState("alsavio") == false &&
                        elapsed >= 1)
                    {
                        _splashScreen.SetState("alsavio");
                    }
                }
            }
            else
            {
                //If there are BattlefieldSetupConditions, go immediately to the battle
                switch (_setup.GameMode)
                {
                    case GameMode.Campaign:
                        // In Campaign, only LeafChallenge and Normal switch state; other
                        // battlefield modes, like game modes without a case, leave this state
                        // running.
                        switch (_setup.BattlefieldMode)
                        {
                            case BattlefieldMode.LeafChallenge:
                                _game.SwitchGameState(new LeafChallengeGameState(_game as BattlepillarsGame, _setup));
                                break;
                            case BattlefieldMode.Normal:
                                _game.SwitchGameState(new PlayerVsAIGameState(_game as BattlepillarsGame, _setup));
                                break;
                        }
                        break;
                    case GameMode.TestZone:
                        _game.SwitchGameState(new TestRangeGameState(_game as BattlepillarsGame, _setup));
                        break;
                    case GameMode.Endless:
                        _game.SwitchGameState(new EndlessGameState(_game as BattlepillarsGame, _setup));
                        break;
                    case GameMode.Multiplayer:
                        _game.SwitchGameState(new MultiplayerGameState(_game as BattlepillarsGame, _setup));
                        break;
                }
            }
            // base.Update runs on every path, including after a state switch has been requested.
            base.Update();
        }

        public override void Draw()
        {
            base.Draw();
            // Recording the start once, after the first base.Draw, measures the splash delay from
            // the first drawn frame rather than from construction.
            if(_startTime == null)
            {
                _startTime = DateTime.UtcNow;
            }
        }
    }
}
