/*
 * Periodically drops a collectible leaf onto the battlefield. Setup fixes a horizontal range
 * between the two base faces and a vertical landing band inside the lanes. Every _leafTime of
 * elapsed game time, Update asks the battlefield's CollectibleManager to spawn a leaf that falls
 * from y = 0 to a random point in that band.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class LeafRainerComponent : BaseGameComponent
    {
        private BattlefieldGameState _battlefield;
        private CollectibleManager _collectibleManger;

        private float _leafTime = 8f;
        /// <summary>
        /// Starting at the full interval means the first leaf waits one whole period.
        /// </summary>
        private float _leafCounter = 8f;

        private int _minX;
        private int _maxX;

        private int _minDestY;
        private int _maxDestY;

        public LeafRainerComponent(JalrezaGame game, BattlefieldGameState battlefield)
            : base(game)
        {
            _battlefield = battlefield;
            _collectibleManger = battlefield.CollectibleManager;
        }

        public override void Setup()
        {
            base.Setup();
            // Update reads these bounds, so Setup must run before the first spawn.
            _minX = (int)_battlefield.Team1Base.FaceX;
            _maxX = (int)_battlefield.Team2Base.FaceX;

            _minDestY = (int)(_battlefield.Lanes.Top + (float)new Jalreza.Core.ScreenUnit(44f));
            _maxDestY = (int)(_battlefield.Lanes.Bottom - (float)new Jalreza.Core.ScreenUnit(88f));
        }

        public override void Update()
        {
            if (!Enabled)
            {
                return;
            }

            base.Update();
            if (_leafCounter > 0f)
            {
                _leafCounter -= _game.Elapsed;
            }
            else
            {
                // Random.Next excludes its upper bound, so the +1 lets X land exactly on the Team2
                // face; the landing Y can equal _minDestY but stays below _maxDestY.
                Vector2 pos1 = new Vector2(_random.Next(_minX, _maxX + 1), 0f);
                Vector2 pos2 = new Vector2(pos1.X, _random.Next(_minDestY, _maxDestY));

                // Assigning instead of adding drops any overshoot, so leaves are at least one
                // interval apart.
                _leafCounter = _leafTime;
                _collectibleManger.SpawnLeaf(pos1, pos2);
            }
        }
    }
}
