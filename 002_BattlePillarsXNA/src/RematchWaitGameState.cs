/*
 * Game state for waiting on a rematch: it resets the camera zoom when constructed, adds the
 * rematch wait screen to its main group, and clears the screen to a fixed brown before drawing.
 */
using Jalreza.XNA;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class RematchWaitGameState : GameState
    {
        private RematchWaitScreenComponent _menu;

        public RematchWaitGameState(BattlepillarsGame game) : base(game)
        {
            _camera.ResetZoom(Vector2.Zero);
        }

        public override void CreateComponents()
        {
            base.CreateComponents();

            _menu = new RematchWaitScreenComponent(this._game as BattlepillarsGame);
            _mainGroup.Add(_menu);
        }

        public override void Draw()
        {
            _game.GraphicsDevice.Clear(new Color(142, 93, 34));
            base.Draw();
        }
    }
}
