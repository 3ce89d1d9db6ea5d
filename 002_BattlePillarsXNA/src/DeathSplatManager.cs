/*
 * Builds 15 death splat components in advance, all sharing one loaded "deathsplat" element, and
 * reuses a disabled one for each SpawnDeathSplat call. Setup must run first, because it loads the
 * element and creates the list.
 */
using JalrezaGame = Jalreza.XNA.JalrezaGame;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using System.Collections.Generic;
using Jalreza.Core.Conversion;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class DeathSplatManager : BaseGameComponent
	{
		BinaryLoader _binaryLoader;
		BattlefieldGameState _battlefield;
		Element _deathSplatElement;
		List<DeathSplatComponent> deathSplats;

		public DeathSplatManager (BattlepillarsGame game, BattlefieldGameState battlefield) : base(game)
		{
			_battlefield = battlefield;
		}

		public override void Setup ()
		{
			base.Setup ();
			_binaryLoader = _game.Services.GetService<BinaryLoader> ();
			_deathSplatElement = _binaryLoader.LoadElement ("deathsplat");
			deathSplats = new List<DeathSplatComponent> ();
			for (int i = 0; i < 15; i++) {
				DeathSplatComponent deathSplat = new DeathSplatComponent (_game as BattlepillarsGame, _battlefield) {
					Element = _deathSplatElement
				};
				deathSplat.Setup ();
				deathSplats.Add (deathSplat);
			}
		}

		DeathSplatComponent GetFirstDisabled ()
		{
			DeathSplatComponent deathSplat = deathSplats.Find (m => m.Enabled == false);
			// If all 15 are busy, a new splat is made and set up but not added to deathSplats. The
			// list stays at 15, and the extra splat is never found by later lookups.
			if (deathSplat == null) {
				deathSplat = new DeathSplatComponent (_game as BattlepillarsGame, _battlefield) {
					Element = _deathSplatElement
				};
				deathSplat.Setup ();
			}
			return deathSplat;
		}

		public void SpawnDeathSplat (Vector2 position, Skin skin, int drawOrder)
		{
			DeathSplatComponent deathSplat = GetFirstDisabled ();
			deathSplat.Spawn (position, skin, drawOrder);
		}
	}
}
