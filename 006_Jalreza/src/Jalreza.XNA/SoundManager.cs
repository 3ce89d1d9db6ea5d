using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Jalreza.XNA
{
    /// <summary>
    /// Plays sound effects and the looping background music by name, through the content loader.
    /// A name without a file plays nothing.
    /// </summary>
    public class SoundManager
    {
        private readonly JalrezaGame _game;
        private string _musicName;

        public SoundManager(JalrezaGame game)
        {
            _game = game;
            DefaultMusicVolume = 0.5f;
            MusicVolume = DefaultMusicVolume;
        }

        public float DefaultMusicVolume { get; private set; }

        public float MusicVolume { get; private set; }

        public bool MusicMuted { get; private set; }

        public bool SFXMuted { get; private set; }

        private ContentLoader ContentLoader
        {
            get { return _game.Services.GetService<ContentLoader>(); }
        }

        public void PlaySound(string name)
        {
            PlaySound(name, 1f, 0f);
        }

        public void PlaySound(string name, float volume)
        {
            PlaySound(name, volume, 0f);
        }

        /// <summary>
        /// Plays a sound made at a world position, panned by where it is in the camera's view.
        /// </summary>
        public void PlaySound(string name, Vector2 position)
        {
            var camera = _game.Services.GetService<Camera>();
            float pan = 0f;
            if (camera != null)
            {
                pan = MathHelper.Clamp((position.X - camera.Center.X) / Math.Max(1f, camera.Bounds.Width / 2f), -1f, 1f);
            }
            PlaySound(name, 1f, pan);
        }

        /// <summary>
        /// Starts the song unless it is already playing; restart plays it again from the start.
        /// </summary>
        public void SetMusic(string name)
        {
            SetMusic(name, false);
        }

        public void SetMusic(string name, bool restart)
        {
            if (name == _musicName && !restart)
            {
                return;
            }
            _musicName = name;
            var song = ContentLoader.LoadMusic(name);
            if (song == null)
            {
                MediaPlayer.Stop();
                return;
            }
            MediaPlayer.IsRepeating = true;
            ApplyMusicVolume();
            MediaPlayer.Play(song);
        }

        public void StopMusic()
        {
            _musicName = null;
            MediaPlayer.Stop();
        }

        public void SetMusicVolume(float volume)
        {
            MusicVolume = volume;
            ApplyMusicVolume();
        }

        public void SetMusicVolumeToDefault()
        {
            SetMusicVolume(DefaultMusicVolume);
        }

        public void MuteMusic()
        {
            MusicMuted = true;
            ApplyMusicVolume();
        }

        public void UnmuteMusic()
        {
            MusicMuted = false;
            ApplyMusicVolume();
        }

        public void ToggleMuteMusic()
        {
            MusicMuted = !MusicMuted;
            ApplyMusicVolume();
        }

        public void MuteSFX()
        {
            SFXMuted = true;
        }

        public void ToggleMuteSFX()
        {
            SFXMuted = !SFXMuted;
        }

        private void PlaySound(string name, float volume, float pan)
        {
            if (SFXMuted)
            {
                return;
            }
            var sound = ContentLoader.LoadSound(name);
            if (sound != null)
            {
                try
                {
                    sound.Play(MathHelper.Clamp(volume, 0f, 1f), 0f, pan);
                }
                catch (NoAudioHardwareException)
                {
                    // The audio device is gone (another game in this process shut it down): silent,
                    // as on a machine that has none when the sound is loaded.
                }
            }
        }

        private void ApplyMusicVolume()
        {
            MediaPlayer.Volume = MusicMuted ? 0f : MusicVolume;
        }
    }
}
