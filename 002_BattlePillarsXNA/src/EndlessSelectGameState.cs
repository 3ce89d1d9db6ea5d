/*
 * Game state for the endless mode select screen. Creating its components switches to menu music at
 * default volume and adds one EndlessSelectMenuComponent to the main group. Each Draw clears to a
 * brown background before drawing the components.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class EndlessSelectGameState : GameState
	{
		EndlessSelectMenuComponent _menu;
		public bool Disconnected;
		public bool Invite;

		public EndlessSelectGameState (BattlepillarsGame game)
			: base (game)
		{
			_camera.ResetZoom (Vector2.Zero);
		}

		public override void CreateComponents ()
		{
			base.CreateComponents ();
			_soundManager.SetMusic ("menu");
			_soundManager.SetMusicVolumeToDefault ();
			_menu = new EndlessSelectMenuComponent ((_game as BattlepillarsGame));
			_mainGroup.Add (_menu);
		}

		public override void Draw ()
		{
			_game.GraphicsDevice.Clear (new Color (142, 93, 34));
			base.Draw ();
		}
	}
}
