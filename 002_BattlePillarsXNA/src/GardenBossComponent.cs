/*
 * Drives the garden boss each frame. It walks left from the Team2Base side, chooses between a
 * twin-cannon volley and a roar that blows back nearby battlepillars, and bites once it reaches
 * the Team1Base face. UpdateAI works as a state machine over BossAction. The flags _fired1,
 * _fired2, _justFired, _justBit and _blewBack make each effect happen once per cycle, and they are
 * reset when a new decision is taken. Setup must run before UpdateAI: it applies the nightmare
 * stats, builds the projectile stats and reads the two muzzle bounds from the "attack" state.
 */
namespace BattlePillars.XNA
{
	using System;

	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;

	using Jalreza.Core;

	public class GardenBossComponent : BossComponent
	{
		/// <summary>
		/// Farther than this from its target, the boss keeps walking instead of attacking.
		/// Nightmare raises it from 350 to 450.
		/// </summary>
		float _minAttackRange = new ScreenUnit(350);
		float _minRoarRange = new ScreenUnit(0);

		bool _shaken = false;

		/// <summary>
		/// Attack-animation frame, taken modulo MaxFrame, at which the first cannon fires; the
		/// second cannon fires 3 frames later.
		/// </summary>
		protected int _launchFrame = 49;

		ProjectileManager _projectileManager;
		Bounds _projectile1Bounds;
		Bounds _projectile2Bounds;
		protected ElementState _attackState;

		protected bool _fired1;
		protected bool _fired2;
		protected bool _canAttack = true;

		ProjectileStats _projectileStats;
		Vector2 _shootOffset1;
		Vector2 _shootOffset2;

		bool _justFired = false;
		bool _justBit = false;
		bool _blewBack = false;

		bool _movingInToRoar = false;

		public GardenBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield)
			: base(game, team, battlefield)
		{
			ElementFile = "boss_garden";
			MaxHealth = Health = 1000;
		}

		public override void Setup()
		{
			base.Setup();

			// Nightmare overrides are applied after base.Setup. They replace the constructor's
			// 1000 health and raise range and speed.
			if (_nightmare)
			{
				MaxHealth = Health = 2000;
				_minAttackRange = new ScreenUnit(450);
				Speed = new ScreenUnit(80);
			}

			_projectileManager = Battlefield.ProjectileManager;

			// Both cannons share one stats object. Nightmare doubles the blast damage from 25 to
			// 50.
			_projectileStats = new ProjectileStats{
				Team = Team,
				Time = 0.5f,
				Type = ProjectileType.Cannonball,
				Damage = 10,
				Arc = new ScreenUnit(70),
				ExplosionStats = new ExplosionStats{
					Team = this.Team,
					Type = ExplosionType.Grenade,
					Radius = new ScreenUnit(60),
					Damage = _nightmare ? 50 : 25,
					DamageType = DamageType.Blast
				}
			};

			_attackState = GetState("attack");
			// The attack state's first two bounds mark the two muzzles, so that state needs at
			// least two bounds.
			_projectile1Bounds = _attackState.Bounds[0];
			_projectile2Bounds = _attackState.Bounds[1];

			CalculateRenderGeometry();
		}

		public override void UpdateAI()
		{
			base.UpdateAI();

			// Positions are compared by Left. beforeSpawnPoint means still right of the Team2Base
			// face, nearSpawnPoint means within 200 units of it, and afterDeathPoint means at or
			// past the Team1Base face.
			bool beforeSpawnPoint = this.Left > Battlefield.Team2Base.FaceX;
			bool nearSpawnPoint = this.Left > Battlefield.Team2Base.FaceX - new ScreenUnit(200);
			bool afterDeathPoint = this.Left <= Battlefield.Team1Base.FaceX;

			// Each time the health fraction drops below the threshold, the hit animation plays
			// once. The threshold then falls by 0.25, so the next flinch needs another quarter of
			// health lost.
			if (Health / MaxHealth < _hurtShowPoint && CurrentAction != BossAction.Dying)
			{
				SetAction(BossAction.Hit);
				_hurtShowPoint -= 0.25f;
			}
			else if (StateComponent.Finished || (beforeSpawnPoint || CurrentAction == BossAction.Stopped))
			{
				if(!_movingInToRoar)
				{
					// After a volley or a bite, the boss first pauses in Stopped. Only at the next
					// decision are the attack flags reset and a new choice made.
					if(_justFired || _justBit)
					{
						SetAction(BossAction.Stopped);

						_justFired = false;
						_justBit = false;
					}
					else
					{
						_canAttack = true;

						_fired1 = false;
						_fired2 = false;
						_blewBack = false;

						if (beforeSpawnPoint && CurrentAction != BossAction.Stopped)
						{
							SetAction(BossAction.Moving);
						}

						if (!afterDeathPoint)
						{
							Target = Battlefield.ClosestTeam1Unit;

							if (Target != null)
							{
								RangeFromTarget = (this.Left - Target.Left);

								// The boss keeps walking when the target is a base, when it is
								// farther than _minAttackRange, or when the boss is still near its
								// spawn.
								if (Target is BaseCityComponent || RangeFromTarget > _minAttackRange || nearSpawnPoint)
								{
									if (CurrentAction != BossAction.Stopped)
									{
										SetAction(BossAction.Moving);
									}
								}
								else if (!beforeSpawnPoint)
								{
									// Next(1, 11) yields 1 to 10. Values 1 to 7 attack (7 in 10);
									// 8 to 10 start the move in to roar (3 in 10).
									switch (_random.Next(1, 11))
									{
										case 1:
										case 2:
										case 3:
										case 4:
										case 5:
										case 6:
										case 7:
											SetAction(BossAction.Attacking);
											break;
										case 8:
										case 9:
										case 10:
											_movingInToRoar = true;
											break;
									}
								}
							}
						}
						else
						{
							Target = Battlefield.Team1Base;
							SetAction(BossAction.Biting);
						}
					}
				}
			}

			// The roar check is only made while the action is Stopped. The boss roars once its gap
			// to the target's face is under _minRoarRange or over _minAttackRange.
			if(_movingInToRoar)
			{
				if (CurrentAction != BossAction.Stopped)
				{
					SetAction(BossAction.Moving);
				}
				else if (Target != null)
				{
					if (this.Left - Target.FaceX < _minRoarRange || this.Left - Target.FaceX > _minAttackRange)
					{
						SetAction(BossAction.Roar);
						_movingInToRoar = false;
					}
				}
			}

			if (CurrentAction == BossAction.Stopped) // Just walking
			{
				// The boss moves only during the first 20 frames of the step animation. Before the
				// spawn point each step is 50 times longer; for example, speed 80 at 0.016 s per
				// frame gives 1.28 per frame, or 64 before spawn.
				if (StateComponent.CurrentFrame < 20)
				{
					float d = Speed * _game.Elapsed;

					if(beforeSpawnPoint)
					{
						d *= 50f;
					}

					this.Left -= d;
				}

				if (afterDeathPoint)
				{
					SetAction(BossAction.Biting);
				}

				// The camera shakes once per step, at frame 15 or later. It is re-armed when the
				// frame wraps below 15. Each footfall also has a 1 in 50 chance of triggering a
				// roar.
				if (StateComponent.CurrentFrame < 15)
				{
					_shaken = false;
				}
				else if (!_shaken)
				{
					Battlefield.CameraControl.Shake(3f, 0.97f);
					if (_random.Next(1, 51) == 1)
					{
						SetAction(BossAction.Roar);
					}

					_shaken = true;
				}
			}

			// Bite damage lands once, after frame 15 of the "bite" state. _justBit then forces a
			// Stopped pause at the next decision.
			if (CurrentAction == BossAction.Biting && (CurrentState.Name == "bite" && StateComponent.CurrentFrame > 15 && !_justBit))
			{
				Target.Hurt(25, DamageType.Normal);
				_justBit = true;
			}

			if (CurrentAction == BossAction.Attacking)
			{
				_shootOffset1 = new Vector2(Left + _projectile1Bounds.X + _projectile1Bounds.Width / 2, Top + _projectile1Bounds.Y + _projectile1Bounds.Height / 2);
				_shootOffset2 = new Vector2(Left + _projectile2Bounds.X + _projectile2Bounds.Width / 2, Top + _projectile2Bounds.Y + _projectile2Bounds.Height / 2);

				if ((StateComponent.CurrentFrame % StateComponent.MaxFrame) >= _launchFrame)
				{
					if (_canAttack && !_fired1)
					{
						// The two shots aim at mirrored horizontal offsets from the target's
						// centre, sized by the vertical gap between the muzzles. The second shot
						// aims at the target's top edge rather than its centre.
						_projectileManager.SpawnProjectile(_shootOffset1, new Vector2(Target.WorldRectangle.Center.X + (_shootOffset1.Y - _shootOffset2.Y) , Target.WorldRectangle.Center.Y), Target, _projectileStats, false, 1f, 1f);
						_soundManager.PlaySound("bigcannon");
						_fired1 = true;
						_justFired = true;
					}

					if ((StateComponent.CurrentFrame % StateComponent.MaxFrame) >= _launchFrame + 3) // since the guns are 1/2 sec apart, this is the equivalent amount of frames
					{
						if (_canAttack && !_fired2)
						{
							_projectileManager.SpawnProjectile(_shootOffset2, new Vector2(Target.WorldRectangle.Center.X - (_shootOffset1.Y - _shootOffset2.Y), Target.WorldRectangle.Top), Target, _projectileStats, false, 1f, 1f);
							_soundManager.PlaySound("bigcannon");
							_fired2 = true;
							// With _canAttack false, no more shots fire until the next decision
							// resets it.
							_canAttack = false;
						}
					}
				}
			}

			if (CurrentAction == BossAction.Roar && StateComponent.CurrentFrame > 30 && !_blewBack)
			{
				foreach (BattlepillarComponent battlepillar in Battlefield.Team1Units)
				{
					// Once per roar, after frame 30, every team 1 unit whose face lies within
					// _minAttackRange left of the boss is blown back.
					if (battlepillar.FaceX > Left - _minAttackRange)
					{
						battlepillar.BlowBack(RandomBlow(1.3f, 0.3f));
					}
				}
				_blewBack = true;
			}
		}
	}
}
