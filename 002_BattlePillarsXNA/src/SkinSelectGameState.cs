/*
 * Game state for the multiplayer skin select screen. It carries the battlefield setup conditions
 * through, creates the menu from the "multiplayerskinselectmenu" element and starts menu music at
 * default volume. Back returns to segment selection with the same setup conditions.
 */
using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class SkinSelectGameState : GameState
    {
        // --[ Backing fields ]--

        private SkinSelectMenuComponent _skinSelectMenuComponent;

        /// <summary>
        /// Received in the constructor and handed unchanged to the segment select state by Back.
        /// </summary>
        private BattlefieldSetupConditions _battlefieldSetup;

        // --[ Properties ]--

        public BattlefieldSetupConditions BattlefieldSetup { get { return _battlefieldSetup; } }

        // --[ Methods ]--

        public SkinSelectGameState(BattlepillarsGame game, BattlefieldSetupConditions battlefieldSetup)
            : base(game)
        {
            _battlefieldSetup = battlefieldSetup;
            _camera.ResetZoom(Vector2.Zero);
        }

        public override void CreateComponents()
        {
            _skinSelectMenuComponent = new SkinSelectMenuComponent(_game as BattlepillarsGame, this) { ElementFile = "multiplayerskinselectmenu" };
            _mainGroup.Add(_skinSelectMenuComponent);
            base.CreateComponents();
            _soundManager.SetMusic("menu", false);

            _soundManager.SetMusicVolumeToDefault();
        }

        public void Back(ElementComponent element)
        {
            _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, _battlefieldSetup), true);
        }

        public override void Draw()
        {
            // Clears to a dark brown before the base draws the menu over it.
            _game.GraphicsDevice.Clear(new Color(80, 50, 12));
            base.Draw();
        }
    }
}
