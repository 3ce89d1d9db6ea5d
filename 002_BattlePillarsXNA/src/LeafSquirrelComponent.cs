/*
 * Plays a squirrel animation that, one second after each spawn, adds 500 leaves to Team1's count,
 * plays a sound and shows the gain. Spawn sets a wall-clock deadline and clears _leavesGiven.
 * Update pays once the deadline has passed and disables the component when its animation state
 * reports finished.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class LeafSquirrelComponent : RecyclableElementComponent
    {
        private BattlefieldGameState _battlefield;
        private DateTime _leafTime;
        private bool _leavesGiven;

        public LeafSquirrelComponent(BattlepillarsGame game,
                                     BattlefieldGameState battlefield)
            : base(game)
        {
            ElementFile = "expendable_squirrel_anim";
            _battlefield = battlefield;

            Enabled = false;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent squirrel = new SpriteComponent(_game, sprite, this);
            squirrel.HardCull = false;
            squirrel.Setup();

            // The sprite is attached as a child of the state component, not of this component.
            _stateComponent.Children.Add(squirrel);
            return squirrel;
        }

        public override void Update()
        {
            base.Update();

            if (StateComponent != null && StateComponent.Finished)
            {
                Enabled = false;
            }

            // The deadline is checked against DateTime.UtcNow rather than the game's elapsed time,
            // so it runs on real time; _leavesGiven limits the payout to one per spawn.
            if (DateTime.UtcNow >= _leafTime && !_leavesGiven)
            {
                _battlefield.Leaves[_battlefield.Team1] += 500;
                _soundManager.PlaySound("spendleaves2");
                _battlefield.ShowLeafGain(500);
                _leavesGiven = true;
            }
        }

        public override void Spawn(Vector2 position, string state = "default")
        {
            base.Spawn(position, state);

            _soundManager.PlaySound("squirrel1");
            // A spawn at time t pays out on the first Update at or after t + 1 s.
            _leafTime = DateTime.UtcNow.AddSeconds(1.0);
            _leavesGiven = false;
        }
    }
}
