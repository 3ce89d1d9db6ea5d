/*
 * Keeps a fixed pool of collectible components for each CollectibleType and hands out idle ones
 * when spawns are requested. Setup must run before any spawn method: it gets the BinaryLoader
 * service, loads one Element per type and builds 20 components per type, using the subclass that
 * matches the type. A spawn takes the first pooled component whose Enabled is false. If none is
 * idle nothing is spawned, and the typed spawn methods return null, so callers must check the
 * result.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using System.Collections.Generic;
using Jalreza.Core.Conversion;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class CollectibleManager : BaseGameComponent
	{
		BinaryLoader _binaryLoader;
		CombatGameState _collectibleGameState;
		Dictionary <CollectibleType, List<CollectibleComponent>> _collectibleTypeLists;

		public CollectibleManager (BattlepillarsGame game, CombatGameState collectibleGameState) : base(game)
		{
			_collectibleGameState = collectibleGameState;
			_collectibleTypeLists = new Dictionary<CollectibleType, List<CollectibleComponent>> ();
		}

		public override void Setup ()
		{
			base.Setup ();
			_binaryLoader = _game.Services.GetService<BinaryLoader> ();
			// Every value of CollectibleType gets a pool here, so a new enum value also needs a
			// loadable element named after it.
			foreach (CollectibleType collectibleType in Enum.GetValues(typeof(CollectibleType))) {
				List<CollectibleComponent> lst = new List<CollectibleComponent> ();
				// The element is loaded once per type and shared by all 20 components of that
				// type.
				var element = NewCollectibleElement (collectibleType);
				for (int i = 0; i < 20; i++) {
					CollectibleComponent collectible = null;
					switch (collectibleType) {
					case CollectibleType.Apple:
						collectible = new CollectibleAppleComponent (_game, _collectibleGameState);
						break;
					case CollectibleType.Leaf:
						// Leaf components need a BattlefieldGameState. In any other
						// CombatGameState, collectible stays null, the Leaf list is left empty and
						// SpawnLeaf does nothing.
						var battlefieldState = _collectibleGameState as BattlefieldGameState;
						if (battlefieldState != null)
							collectible = new CollectibleLeafComponent (_game, battlefieldState);
						break;
					case CollectibleType.Starfruit:
						collectible = new CollectibleStarfruitComponent (_game, _collectibleGameState);
						break;
					default:
						collectible = new CollectibleComponent (_game, _collectibleGameState, collectibleType);
						break;
					}
					// Null entries are skipped, so a list can hold fewer than 20 components.
					if (collectible != null) {
						collectible.Element = element;
						collectible.Setup ();
						lst.Add (collectible);
					}
				}
				// Every type gets an entry, even an empty one, so the lookup in
				// GetFirstDisabledCollectible succeeds after Setup.
				_collectibleTypeLists.Add (collectibleType, lst);
			}
		}

		Element NewCollectibleElement (CollectibleType collectibleType)
		{
			switch (collectibleType) {
			case CollectibleType.Starfruit:
				// Starfruit reuses the apple element; CollectibleStarfruitComponent.CreateSprite
				// swaps in the starfruit texture.
				return _binaryLoader.LoadElement ("collectible_apple");
			default:
				// Other types map to "collectible_" plus the lowercased enum name; for example,
				// Leaf gives "collectible_leaf".
				return _binaryLoader.LoadElement ("collectible_" + collectibleType.ToString ().ToLower ());
			}
		}

		CollectibleComponent GetFirstDisabledCollectible (CollectibleType collectibleType)
		{
			CollectibleComponent collectible = null;
			List<CollectibleComponent> lst;
			if (_collectibleTypeLists.TryGetValue(collectibleType, out lst)) {
				// Returns null when the type has no list or every pooled component is enabled. The
				// pools never grow.
				collectible = lst.Find (c => c.Enabled == false);
			}
			return collectible;
		}

		public void SpawnCollectible (Vector2 position, CollectibleType type)
		{
			var collectible = GetFirstDisabledCollectible (type);
			if (collectible != null)
				collectible.Spawn (position, "default");
		}

		public void SpawnLeaf (Vector2 position, Vector2 destination)
		{
			var leaf = GetFirstDisabledCollectible (CollectibleType.Leaf) as CollectibleLeafComponent;
			if (leaf != null)
				leaf.Spawn (position, destination);
		}

		/// <summary>
		/// The `as` casts give null if the pooled item is not the expected subclass, and then
		/// nothing is spawned.
		/// </summary>
		public CollectibleComponent SpawnRaidFruit (FruitType fruitType, Vector2 position, Vector2 destination, float? speed = null, float scale = 1f)
		{
			CollectibleComponent fruit = null;
			// Every fruit type except Starfruit comes from the Apple pool, and fruitType is passed
			// on to the apple's Spawn.
			if (fruitType == FruitType.Starfruit) {
				fruit = GetFirstDisabledCollectible (CollectibleType.Starfruit) as CollectibleStarfruitComponent;
				var star = fruit as CollectibleStarfruitComponent;
				if (star != null)
					star.Spawn (position, destination, speed, scale);
			} else {
				fruit = GetFirstDisabledCollectible (CollectibleType.Apple) as CollectibleAppleComponent;
				var apple = fruit as CollectibleAppleComponent;
				if (apple != null)
					apple.Spawn (position, destination, fruitType, speed, scale);
			}
			return fruit;
		}

		public CollectibleAppleComponent SpawnApple (Vector2 position, Vector2 destination, float? speed = null, float scale = 1f)
		{
			var apple = GetFirstDisabledCollectible (CollectibleType.Apple) as CollectibleAppleComponent;
			if(apple != null)
				apple.Spawn (position, destination, FruitType.Default, speed, scale);
			return apple;
		}

		public CollectibleStarfruitComponent SpawnStarfruit (Vector2 position, Vector2 destination)
		{
			var starfruit = GetFirstDisabledCollectible (CollectibleType.Starfruit) as CollectibleStarfruitComponent;
			if (starfruit != null)
				starfruit.Spawn (position, destination);
			return starfruit;
		}
	}
}
