using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    /// <summary>
    /// The end credits replayed from the title screen. Apples caught here are not paid out, the
    /// victory panel shows the player's current total, and Back returns to the title.
    /// </summary>
    public class CreditsTitleGameState : CreditsGameState
    {
        public CreditsTitleGameState(BattlepillarsGame battlepillarsGame)
            : base(battlepillarsGame, CurrentTotals(battlepillarsGame))
        {
        }

        private static BattleStats CurrentTotals(BattlepillarsGame game)
        {
            int apples = game.Services.GetService<SaveGameManager>().PlayerApples;
            return new BattleStats { StartingApples = apples, EndingApples = apples };
        }

        public override void CollectApple()
        {
        }

        public override void ShowAppleCounter()
        {
        }

        public override void ShowAppleAnim(CreditsAppleComponent apple)
        {
        }

        public override void Update()
        {
            base.Update();

            if (_inputManager.IsKeyJustPressed(Keys.Back))
                _game.SwitchGameState(new StartGameState(_game as BattlepillarsGame), true);
        }
    }
}
