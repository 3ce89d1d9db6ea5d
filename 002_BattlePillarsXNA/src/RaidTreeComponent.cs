/*
 * Controls the tree the battleflies attack during a raid. It is scaled to the screen, and Setup
 * spreads a total damage budget over the raid's length. Every _attackTime seconds it hurts the
 * first attacking battlefly on each side of its centre. Once it is in the "destroy" state and that
 * animation has finished, it reports victory to the raid state. Hit only places a grenade
 * explosion at a random point on the tree.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using System.Linq;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class RaidTreeComponent : ElementComponent
	{
		private RaidGameState _raidGameState;
		private float _attackCounter;
		private float _attackTime;
		private float _damage;

		public bool UnderAttack;
		public int AttackDistance;

		public virtual float RandomX
		{
			// Random.Next excludes its upper bound, so the offset runs from -AttackDistance to
			// AttackDistance - 1 around the centre.
			get { return WorldRectangle.Center.X + _random.Next(-AttackDistance, AttackDistance); }
		}

		public virtual float RandomY
		{
			get { return WorldRectangle.Y + _random.Next(0, WorldRectangle.Height); }
		}

		public RaidTreeComponent(JalrezaGame game, RaidGameState raidGameState)
			: base(game)
		{
			_attackTime = 3;

			_damage = 25;
			AttackDistance = (int)new ScreenUnit(150);
			ElementFile = "raidtreebase";

			_raidGameState = raidGameState;

			var scale = 0.8f;

			// The scale is 0.8 times the larger of the two screen-to-reference ratios, so the tree
			// fills the wider direction. For example, a screen twice the 960 by 640 reference in
			// both directions gives 1.6.
			var floorScaleX = Screen.Width / (float)new ScreenUnit(960);
			var floorScaleY = Screen.Height / (float)new ScreenUnit(640);
			var greaterFloorScale = System.Math.Max(floorScaleX, floorScaleY);
			scale *= greaterFloorScale;

			ScaleX = ScaleY = scale;
		}

		public override void Setup()
		{
			base.Setup();

			float battleflyHealth = _raidGameState.SetupConditions.BattleflyHealth;
			int halfMaxBattleflies = _raidGameState.SetupConditions.MaxBattleflies / 2;
			float attackNumber = _raidGameState.SetupConditions.RaidDuration / _attackTime;

			// Over the whole raid, the tree deals 75% of the combined health of half the maximum
			// battleflies. For example, health 100, 10 battleflies (half is 5), 60 s raid / 3 s
			// gives 20 attacks, so 100 * 5 * 0.75 / 20 = 18.75 per hit. An odd maximum rounds the
			// half down, since it is integer division.
			_damage = (battleflyHealth * halfMaxBattleflies * 0.75f) / attackNumber;
			// This comes after base.Setup because _worldRectangle's width is needed to centre the
			// tree horizontally.
			Left = (Screen.Width - _worldRectangle.Width) / 2f;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = base.CreateSprite(sprite);
			switch (sprite.Texture)
			{
				case "treetops1":
				case "treetops2":

					spriteComponent.RenderColor = spriteComponent.Color = Constants.TreeColor[EnvironmentType.Garden][TreeTopColor.Alternate1];
					spriteComponent.IgnoreParentColor = true;
					break;
			}
			return spriteComponent;
		}

		public override void Update()
		{
			base.Update();

			if (!IsState("destroy"))
			{
				// _attackCounter starts at 0, so the first attack happens on the first update.
				if (_attackCounter > 0)
				{
					_attackCounter -= _game.Elapsed;
				}
				else
				{
					_attackCounter = _attackTime;

					var battleflies = _raidGameState.Battleflies;
					// The tree hits at most one battlefly left of its centre and one right of it
					// per attack. A battlefly exactly on the centre is never hit.
					BattleflyComponent one = battleflies.FirstOrDefault(b => b.Attacking && b.WorldRectangle.Center.X < WorldRectangle.Center.X);

					if (one != null)
					{
						SetState("attack", true);
						one.Hurt(_damage, DamageType.Normal);
					}

					BattleflyComponent two = battleflies.FirstOrDefault(b => b.Attacking && b.WorldRectangle.Center.X > WorldRectangle.Center.X);

					if (two != null)
					{
						SetState("attack", true);
						two.Hurt(_damage, DamageType.Normal);
					}
				}
			}
			else if (StateComponent.Finished)
			{
				// This runs on every update after the destroy animation finishes.
				_raidGameState.Victory();
			}
		}

		public void Hit()
		{
			var position = new Vector2(RandomX, RandomY);
			_raidGameState.ExplosionManager.SpawnExplosion(position, ExplosionType.Grenade, DrawOrder);
		}


	}
}
