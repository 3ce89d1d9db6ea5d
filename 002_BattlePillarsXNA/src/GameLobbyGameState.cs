/*
 * Runs the lobby screen: it holds the lobby menu, can open it in its "disconnected" state, can
 * accept a pending invite once setup is done, and clears to a fixed brown before drawing.
 */
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class GameLobbyGameState : GameState
    {
        public GameLobbyMenuComponent Menu;
        public bool Disconnected = false;
        public bool Invite = false;

        public GameLobbyGameState(BattlepillarsGame game)
            : base(game)
        {
            _camera.ResetZoom(Microsoft.Xna.Framework.Vector2.Zero);
        }

        public override void CreateComponents()
        {
            base.CreateComponents();
            Menu = new GameLobbyMenuComponent(this._game as BattlepillarsGame);
            // Disconnected must be set before CreateComponents runs, as the object initializers in
            // MultiplayerGameState do, or the menu opens in its default state.
            if (Disconnected)
            {
                Menu.InitialStateName = "disconnected";
            }
            _mainGroup.Add(Menu);
        }

        public override void SetupComponents()
        {
            base.SetupComponents();
            // Menu exists by now because CreateComponents runs before setup, so the invite is
            // accepted on a fully built menu.
            if (Invite)
            {
                Menu.AcceptInvite();
            }
        }

        public override void Draw()
        {
            _game.GraphicsDevice.Clear(new Microsoft.Xna.Framework.Color(142, 93, 34));
            base.Draw();
        }
    }
}
