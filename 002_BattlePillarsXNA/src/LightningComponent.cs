/*
 * Plays thunder and flashes the battlefield at random intervals. The counter starts at 20 and goes
 * down by the frame's elapsed time. When it reaches zero, a strike fires and the next gap is drawn
 * at 20 ± 10, that is between 10 and 30. While SFX are muted the counter stays at or below zero,
 * so no flash happens until sound returns, and then a strike fires at once.
 */
using Microsoft.Xna.Framework.Audio;
using Jalreza.Core;
using Jalreza.XNA;



namespace BattlePillars.XNA
{
	public class LightningComponent: BaseGameComponent
	{
		private float _time = 20;
		private float _timeRand = 10;
		private float _counter = 20;
		private BattlefieldGameState _battlefield;
		private SoundManager _soundManager;
		private SoundEffectInstance _lightningsfx;
		private ContentLoader _contentLoader;
			
		public LightningComponent(JalrezaGame game, BattlefieldGameState battlefield)
			:base(game)
		{
			_battlefield = battlefield;
			_soundManager = game.Services.GetService<SoundManager>();
			_contentLoader = game.Services.GetService<ContentLoader>();
		}
		
		public override void Setup ()
		{
			base.Setup();
			
			_lightningsfx = _contentLoader.LoadSound("thunder").CreateInstance();
			_lightningsfx.IsLooped = false;
		}
		
		public override void Update ()
		{
			base.Update();
			
			if (_counter > 0)
			{
				_counter -= _game.Elapsed;
			}
			else
			{
				if (!_soundManager.SFXMuted)
				{
					_lightningsfx.Play();
					_counter = (float)(_time + _timeRand * (_random.NextDouble() * 2 - 1));
					_battlefield.DrawLightning(255);
				}
			}
		}
	}
}
