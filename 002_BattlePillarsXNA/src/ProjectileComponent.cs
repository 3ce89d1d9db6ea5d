/*
 * Moves one pooled projectile from a start point to a target point over a fixed flight time,
 * optionally along a parabolic arc, and resolves what it hits. Spawn must set it up first: it
 * derives the travel time, velocity, arc coefficients and animation speed, then runs one Update.
 * Each Update steps X and Y separately until each axis has covered its distance, then recomputes
 * Top for arcs. It then calls CheckForHit, which damages enemy units and ends the flight through
 * OnHit; OnHit clears Enabled and spawns any explosion or zone.
 */
using System;

// The XNA Framework
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;

using Newtonsoft.Json;


namespace BattlePillars.XNA
{
	public class ProjectileComponent : RecyclableElementComponent
	{
		#region Fields

		protected ProjectileType _projectileType;

		private Vector2 _distanceToTravel;
		protected float _time = 0.0f;
		protected float _timeExtant = 0.0f;
		protected Vector2 _velocity;
		protected Team _team;
		protected Vector2 _distanceTraveled = Vector2.Zero;

		protected float _arcHeight = 0.0f;
		protected Vector2 _startPoint = Vector2.Zero;
		protected float _a = 0.0f;
		protected float _b = 0.0f;
		protected float _damage = 0.0f;
		protected BattlefieldGameState _battlefield;
		protected ProjectileStats _stats = null;
		protected UnitComponent _targetUnit = null;
		protected Vector2 _targetPoint;

		#endregion

		public ProjectileComponent( JalrezaGame game, BattlefieldGameState battleField, ProjectileType projectileType )
			:base( game )
		{
			_projectileType = projectileType;
			_battlefield = battleField;
		}

		public override void Update()
		{
			base.Update ();
			_timeExtant += _game.Elapsed;

			// X Motion:
			if( Math.Abs( _distanceTraveled.X ) < Math.Abs( _distanceToTravel.X ) )
			{
				float increment = _velocity.X * _game.Elapsed;
				Left += increment;
				_distanceTraveled.X += increment;
			}

			// Y Motion:
			if( Math.Abs( _distanceTraveled.Y ) < Math.Abs( _distanceToTravel.Y ) )
			{
				float increment = _velocity.Y * _game.Elapsed;
				Top += increment;
				_distanceTraveled.Y += increment;
			}

			if( _arcHeight != 0.0f )
			{
				// The arc offset equals _a * x * (x - dx). It is zero at both ends and -_arcHeight
				// at the midpoint, so the projectile rises above the straight line (smaller Y) by
				// the arc height.
				Top = _startPoint.Y + _distanceTraveled.Y + ( _a * _distanceTraveled.X + _b ) * _distanceTraveled.X;
			}

			CheckForHit();
		}

		public virtual void CheckForHit()
		{
			// The target counts as reached either when the sprite rectangle covers the target
			// point or when both axes have finished travelling. This only ends the flight if no
			// unit hit has already disabled the projectile.
			bool gotThere = WorldRectangle.Contains( _targetPoint ) || ( Math.Abs( _distanceTraveled.X ) >= Math.Abs( _distanceToTravel.X ) && Math.Abs( _distanceTraveled.Y ) >= Math.Abs( _distanceToTravel.Y ) );

			if( _stats != null )
			{
				if( _stats.MustLand )
				{
					// MustLand projectiles ignore everything until their bottom edge is within one
					// sprite height of the target Y.
					if( Math.Abs( WorldRectangle.Bottom - _targetPoint.Y ) > WorldRectangle.Height )
					{
						return;
					}
				}

				if( _worldRectangle.Bottom > _battlefield.Lanes.Top )
				{
					// With AnyTarget, every overlapping enemy is hit in the same frame, because
					// the loop keeps going after HitTarget disables the projectile.
					if( _stats.AnyTarget )
					{
						if( _team == _battlefield.Team1 )
						{
							foreach( InfantryUnitComponent team2Unit in _battlefield.Team2Units )
							{
								if( WorldRectangle.Intersects( team2Unit.WorldRectangle ) )
								{
									HitTarget( team2Unit );
								}
							}
						}
						else
						{
							foreach( InfantryUnitComponent team1Unit in _battlefield.Team1Units )
							{
								if( WorldRectangle.Intersects( team1Unit.WorldRectangle ) )
								{
									HitTarget( team1Unit );
								}
							}
						}
					}
					else if( _targetUnit != null && !_targetUnit.Dead )
					{
						if( WorldRectangle.Intersects( _targetUnit.WorldRectangle ) )
						{
							HitTarget( _targetUnit );
						}
					}
				}
			}

			if( Enabled )
			{
				if( gotThere )
				{
					OnHit();
				}
			}

		}

		public virtual void HitTarget( UnitComponent target )
		{
			target.Hurt( _damage, DamageType.Normal );
			OnHit();
			if( _stats != null && _stats.OngoingEffect != null )
			{
				target.AddOngoingEffect( _stats.OngoingEffect );
			}
		}

		public virtual void OnHit()
		{
			Enabled = false;

			if( _stats != null )
			{
				if( _stats.ExplosionStats != null )
				{
					_battlefield.ExplosionManager.SpawnExplosion( new Vector2( Center.X, _targetPoint.Y ), _stats.ExplosionStats, DrawOrder + 1 );
				}

				if( _stats.ZoneStats != null )
				{
					if( _stats.ZoneStats.Type == ZoneType.Honey || _stats.ZoneStats.Type == ZoneType.ToxicHoney )
					{
						_battlefield.ZoneManager.SpawnZone( new Vector2( Center.X, _targetPoint.Y + ( new ScreenUnit( _random.Next( -10, 11 ) ) ) ), _stats.ZoneStats, _stats.Team );
					}
					else
					{
						_battlefield.ZoneManager.SpawnZone( new Vector2( Center.X, _targetPoint.Y ), _stats.ZoneStats, _stats.Team, DrawOrder + 1 );
					}
				}
			}
		}

		public override void Draw()
		{
			base.Draw ();
		}

		public virtual void Spawn( Vector2 startPoint, Vector2 targetPoint, UnitComponent targetUnit, ProjectileStats stats, bool flip = false, float scaleX = 1f, float scaleY = 1f )
		{
			base.Spawn( startPoint, "default" );

			FlippedHorizontal = flip;

			_stats = stats;
			_targetUnit = targetUnit;
			DrawOrder = (int)targetPoint.Y+1;

			_prestige = stats.Prestige;

			_damage = stats.Damage;

			_targetPoint = targetPoint;

			_startPoint = startPoint;

			_team = stats.Team;

			_distanceToTravel = targetPoint - startPoint;
			
			if( stats.Speed.HasValue )
			{
				// Speed-based flights last |dx| / speed seconds, floored at 0.5. For example, 300
				// units at 200 per second gives 1.5 s, while 50 units gives 0.25 and is raised to
				// 0.5.
				_time = Math.Abs( _distanceToTravel.X / stats.Speed.Value );
				if( _time < 0.5f )
				{
					_time = 0.5f;
				}
			}
			else
			{
				_time = _stats.Time;
			}

			_timeExtant = 0.0f;

			_velocity = _distanceToTravel/_time;


			_distanceTraveled = Vector2.Zero;

			float scaledArc = 1f;

			if( stats.Speed.HasValue )
			{
				// The arc scales with the share of the full range covered, so a shot at half range
				// rises half of stats.Arc.
				scaledArc = ( Math.Abs( _distanceToTravel.X ) / _stats.Range );
			}


			_arcHeight = _stats.Arc * scaledArc;

			CalculateAandB ();

			ScaleX = scaleX;
			ScaleY = scaleY;

			// Spreading the frames over the flight time makes the animation finish as the
			// projectile arrives.
			_frameDuration = _time / _stateComponent.MaxFrame;

			SetState( "default", true );

			Update();
		}

		private void CalculateAandB()
		{
			float distanceX = _distanceToTravel.X;
			if( distanceX == 0.0f )
			{
				distanceX = 1.0f;
			}
			
			Vector2 midPoint = new Vector2( distanceX / 2f, _arcHeight );

			distanceX = _distanceToTravel.X;
			
			float distSquared = distanceX * distanceX;
			float midSquared = midPoint.X * midPoint.X;
			
			// With midSquared equal to dx²/4, this gives _a = 4h / dx² and _b = -_a * dx. For
			// example, dx 200 and h 50 give _a 0.005 and _b -1, so at x 100 the offset is (0.5 -
			// 1) * 100 = -50.
			_a = ( _arcHeight * 2f) / ( distSquared - midSquared * 2f );
			
			_b = - ( distSquared * _a ) / distanceX;
		}

	}
}
