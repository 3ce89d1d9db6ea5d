/*
 * Keeps a pool of projectile components per projectile type and routes spawn requests to an idle
 * one. Setup pre-creates ten per required type, plus twenty-five poop projectiles that are pooled
 * whether required or not. All of them are also kept in one flat list that Update and Draw walk,
 * touching only enabled projectiles. A spawn takes the first disabled projectile of the requested
 * type, growing the pool by one when all are busy, and hands it the start point, target and stats.
 */
using System;
using System.Collections.Generic;

// The XNA Framework
using Microsoft.Xna.Framework;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class ProjectileManager : BaseGameComponent
	{
		#region Fields

		private BattlefieldGameState _battlefield;

		private List<ProjectileType> _requiredProjectiles;
		private List<ProjectileComponent> _projectiles;
		private Dictionary<ProjectileType, List<ProjectileComponent>> _projectileTypeLists;

		#endregion

		public ProjectileManager( BattlepillarsGame game, BattlefieldGameState battlefield )
			:base( game )
		{
			_battlefield = battlefield;
			_requiredProjectiles = battlefield.GetRequiredProjectiles();
			_projectiles = new List<ProjectileComponent>();
			_projectileTypeLists = new Dictionary<ProjectileType, List<ProjectileComponent>>();
		}


		public override void Setup()
		{
			base.Setup ();

			foreach( ProjectileType projectileType in _requiredProjectiles )
			{
				// Poop is skipped here because its larger pool is built below. Adding it twice
				// would make Dictionary.Add throw, as would any duplicate type in the required
				// list.
				if( projectileType == ProjectileType.Poop )
					continue;
				List<ProjectileComponent> newProjectileList = new List<ProjectileComponent>();
				for( int i = 0; i < 10; i++ )
				{
					ProjectileComponent newProjectile = NewProjectile( projectileType );
					newProjectileList.Add( newProjectile );
					_projectiles.Add( newProjectile );
				}
				_projectileTypeLists.Add( projectileType, newProjectileList );
			}

			List<ProjectileComponent> poopList = new List<ProjectileComponent>();
			for( int i = 0; i < 25; i++ )
			{
				ProjectileComponent newPoop = NewProjectile( ProjectileType.Poop );
				poopList.Add( newPoop );
				_projectiles.Add( newPoop );
			}
			_projectileTypeLists.Add( ProjectileType.Poop, poopList );
		}

		public override void Update()
		{
			base.Update ();

			foreach( ProjectileComponent projectile in _projectiles )
			{
				if( projectile.Enabled )
				{
					projectile.Update();
				}
			}
		}

		public override void Draw()
		{
			base.Draw ();

			foreach( ProjectileComponent projectile in _projectiles )
			{
				if( projectile.Enabled )
				{
					projectile.Draw();
				}
			}
		}

		private ProjectileComponent NewProjectile( ProjectileType projectileType )
		{
			ProjectileComponent newProjectile;

			if( projectileType == ProjectileType.Boss_MagmaBall ) 
			{
				// Magma balls use their own subclass. Boss missiles share the element file
				// boss_missiles, and every other type loads the file named after its lowercased
				// type.
				newProjectile = new MagmaBallComponent( _game as BattlepillarsGame, _battlefield, projectileType ) { ElementFile = projectileType.ToString().ToLower() };
			}
			else if( projectileType == ProjectileType.Boss_Missile )
			{
				newProjectile = new ProjectileComponent( _game as BattlepillarsGame, _battlefield, projectileType ) { ElementFile = "boss_missiles" };

			}
			else
			{
				newProjectile = new ProjectileComponent( _game as BattlepillarsGame, _battlefield, projectileType ) { ElementFile = projectileType.ToString().ToLower() };
			}

			newProjectile.Setup();

			return newProjectile;
		}

		private ProjectileComponent GetFirstDisabledProjectile( ProjectileType projectileType )
		{
			ProjectileComponent projectile = null;
			
			List<ProjectileComponent> projectileList;
			// Types that were not pooled in Setup yield null, so the caller's spawn request is
			// dropped without notice.
			if( _projectileTypeLists.TryGetValue( projectileType, out projectileList ) )
			{
				projectile = projectileList.Find( delegate( ProjectileComponent p ) { return !p.Enabled; } );
				if( projectile == null )
				{
					projectile = NewProjectile( projectileType );
					projectileList.Add( projectile );
					_projectiles.Add( projectile );
				}
			}

			return projectile;
		}

		/// <summary>
		/// Builds a fresh stats object from the loose arguments, so only type, team, time, damage
		/// and arc are set here. Ongoing effects, explosions and zones are left as the stats type
		/// creates them.
		/// </summary>
		public void SpawnProjectile( ProjectileType type, Vector2 startPoint, Vector2 targetPoint, UnitComponent targetUnit, Team team, float time, float damage, float arcHeight = 0.0f, bool flip = false, float scaleX = 1f, float scaleY = 1f )
		{   
			ProjectileComponent projectile = GetFirstDisabledProjectile( type );
            if( projectile != null )
			{
				ProjectileStats stats = new ProjectileStats()
				{
					Type = type,
					Team = team,
					Time = time,
					Damage = damage,
					Arc = arcHeight
				};

                projectile.Spawn( startPoint, targetPoint, targetUnit, stats, flip, scaleX, scaleY );
            }
        }

		public void SpawnProjectile( Vector2 startPoint, Vector2 targetPoint, UnitComponent targetUnit, ProjectileStats stats, bool flip = false, float scaleX = 1f, float scaleY = 1f )
		{   
			ProjectileComponent projectile = GetFirstDisabledProjectile( stats.Type );
			
            if( projectile != null )
			{
				projectile.Spawn( startPoint, targetPoint, targetUnit, stats, flip, scaleX, scaleY );
            }
        }
	}
}
