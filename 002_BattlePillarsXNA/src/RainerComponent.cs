/*
 * Spawns short-lived rain drops over the visible part of the battlefield and plays a looping rain
 * sound. Setup builds a fixed pool of twenty drops, adds them to the battlefield lanes and starts
 * the sound unless effects are muted. Update counts down a 0.025 s timer and then reuses the first
 * idle drop at a random spot. If all twenty are busy, the timer stays expired and Update retries
 * next frame. UpdateSound pauses or restarts the sound to follow mute and pause, and Destroy stops
 * and disposes it.
 */
using System.Collections.Generic;

// The XNA Framework
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;


// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class RainerComponent : BaseGameComponent
	{
		private float _time = 0.025f;
		private float _counter = 0.025f;

		private BattlefieldGameState _battlefield;
		private List<RainComponent> _rains;
	
		private SoundManager _sfxManager;
		private Camera _camera;

		private int _minX;
		private int _maxX;
		private int _minY;
		private int _maxY;
		private SoundEffectInstance _rainsfx;
		private ContentLoader _contentLoader;

		public RainerComponent( JalrezaGame game, BattlefieldGameState battlefield )
			:base( game )
		{
			_camera = _game.Services.GetService<Camera>();
			_battlefield = battlefield;
			_rains = new List<RainComponent>();
			_sfxManager = game.Services.GetService<SoundManager>();
			_contentLoader = game.Services.GetService<ContentLoader>();
		}

		public override void Setup()
		{
			base.Setup ();

			_minY = (int)( _battlefield.Lanes.Top - ( new ScreenUnit( 110f ) ) );
			_maxY = (int)( _battlefield.Lanes.Bottom - ( new ScreenUnit( 130f ) ) );

			for( int i = 0; i < 20; i++ )
			{
				RainComponent newRain = new RainComponent( _game ) { ElementFile = "weather_rain" };
				newRain.Setup();
				_rains.Add( newRain );

				_battlefield.Lanes.Add( newRain );
			}  


			_rainsfx = _contentLoader.LoadSound("rain").CreateInstance();
			_rainsfx.IsLooped = true;

			if( !_sfxManager.SFXMuted )
			{
				_rainsfx.Play();
			}

		}

		public override void Update()
		{
			base.Update ();

			if( _counter > 0.0f )
			{
				_counter -= _game.Elapsed;
			}
			else
			{
				RainComponent rain = null;
				
				//get the first rain that's not enabled
				rain = _rains.Find( delegate( RainComponent p ) { return !p.Enabled; } );
				if( rain != null )
				{
					_minX = (int)_camera.ScreenToPoint( Vector2.Zero ).X;
					// X spans the camera's current view, from the world point under the left
					// screen edge to the one under the right. The +1 makes the right edge
					// inclusive.
					_maxX = (int)_camera.ScreenToPoint( new Vector2( Screen.Width, 0 ) ).X;

					Vector2 position = new Vector2( _random.Next( _minX, _maxX+1 ), _random.Next( _minY, _maxY ) );

					_counter = _time;
					
					rain.Spawn( position );
				}
			}
		}

		public void UpdateSound()
		{
			if( !_rainsfx.IsDisposed )
			{
				if( _rainsfx.State == SoundState.Playing )
				{
					if( _sfxManager.SFXMuted || _battlefield.Paused )
					{
						_rainsfx.Pause();
					}
				}
				else
				{
					if( !_sfxManager.SFXMuted && !_battlefield.Paused )
					{
						// Calling Stop before Play makes the loop start over from the beginning
						// rather than resume from the pause.
						_rainsfx.Stop();
						_rainsfx.Play();
					}
				}
			}
		}

		public void Destroy()
		{
			_rainsfx.Stop();
			_rainsfx.Dispose();
		}
		
	}
}
