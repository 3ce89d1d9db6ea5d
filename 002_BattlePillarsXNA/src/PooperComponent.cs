/*
 * Drops a timed barrage of poop projectiles across the battlefield for one team. Poop() must be
 * called first: it enables the component, resets the timers and reads two values, the span between
 * the two bases and the lane band. Each Update then advances the elapsed time. Once every interval
 * it spawns one projectile that falls straight down from a shared start height to a point stepped
 * evenly along that span, with a random lane Y. When the duration runs out the component disables
 * itself.
 */
using System;

// The XNA Framework
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class PooperComponent : BaseGameComponent
	{
		private float _lifeSpan = 0.0f;
		private float _crapCounter = 0.0f;

		private BattlefieldGameState _battlefield;
		private ProjectileManager _projectileManager;
		private ProjectileStats _poopStats;
		private float _dungDuration = 5f;
		private float _incontinenceInterval = 0.2f;
		private float _poopStartY = Screen.Height - ( new ScreenUnit( 800.0f ) );

		private int _minTargetX;
		private int _maxTargetX;
		private int _width;
		private int _minTargetY;
		private int _maxTargetY;

		private int _currentPoop = 0;
		private int _totalPoops = 0;
		private Team _team;



		public PooperComponent( JalrezaGame game, BattlefieldGameState battlefield, Team team )
			:base( game )
		{
			_battlefield = battlefield;
			_projectileManager = battlefield.ProjectileManager;
			_team = team;


			_poopStats = new ProjectileStats()
			{
				Type = ProjectileType.Poop,
				Time = 0.5f,
				Team = _team,
				Damage = 100f,
				AnyTarget = true,
				ZoneStats = new ZoneStats()
				{
					Team = _team,
					Type = ZoneType.Poop,
					EffectType = EffectType.Damage,
					Amount = 10f,
					Interval = 0.1f,
					RandomFlip = true,
					DamageType = DamageType.Poop,
					ZoneDuration = 3f
				} 
			};
		}

		public override void Update ()
		{
			base.Update ();

			if( _lifeSpan < _dungDuration )
			{
				_lifeSpan += _game.Elapsed;

				if( _crapCounter > 0.0f )
				{
					_crapCounter -= _game.Elapsed;
					return;
				}

				Vector2 targetPoint;
				if( _team == _battlefield.Team1 )
				{
					// Team1 walks from the left base toward the right in integer steps of _width /
					// _totalPoops. For example, a width of 1000 over 25 drops gives a step of 40,
					// so the fourth drop (index 3) lands at minX + 120. The other team mirrors
					// this from the right base.
					targetPoint = new Vector2( _minTargetX + ( _width / _totalPoops * _currentPoop ), _random.Next( _minTargetY, _maxTargetY ) );
				}
				else
				{
					targetPoint = new Vector2( _maxTargetX - ( _width / _totalPoops * _currentPoop ), _random.Next( _minTargetY, _maxTargetY ) );
				}

				_projectileManager.SpawnProjectile( new Vector2( targetPoint.X, _poopStartY ), targetPoint, null, _poopStats );
				_crapCounter = _incontinenceInterval;
				_currentPoop++;
			}
			else
			{
				Enabled = false;
			}
		}

		public void Poop()
		{
			Enabled = true;
			_lifeSpan = 0.0f;
			_crapCounter = _incontinenceInterval;

			_minTargetX = (int)_battlefield.Team1Base.FaceX;
			_maxTargetX = (int)_battlefield.Team2Base.FaceX;
			_width = _maxTargetX - _minTargetX;

			_minTargetY = (int)_battlefield.Lanes.Top;
			_maxTargetY = _battlefield.Lanes.Bottom;

			_currentPoop = 0;
			_totalPoops = (int)(_dungDuration / _incontinenceInterval);
		}
	}
}
