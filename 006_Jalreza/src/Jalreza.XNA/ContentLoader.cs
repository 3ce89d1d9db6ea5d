// Content lives in Content/ next to the program (the app's assets are copied beside it):
//   Images/<name>.png         single textures (name + "_large"/"_small" at art scale 2/0.5)
//   Images/<sheet>.png/.json  sprite sheets; the .json maps each tile name to {X, Y, Width, Height}
//   Sounds/<name>.wav, Music/<name>.ogg, Effects/<name>.mgfx (MonoGame effect, OpenGL profile)
using System;
using System.Collections.Generic;
using System.IO;
using Jalreza.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Newtonsoft.Json;

namespace Jalreza.XNA
{
    /// <summary>
    /// Loads and caches the game's art, sounds, music and effects. Art without a file becomes a
    /// placeholder image; a sound without a file is silent and music without a file is null.
    /// </summary>
    public class ContentLoader
    {
        public static readonly string ContentPath = Path.Combine(AppContext.BaseDirectory, "Content");

        protected Game _game;
        protected ContentManager _content;
        protected Dictionary<string, Image> _imageCache = new Dictionary<string, Image>();
        protected List<string> _sheetsToLoad = new List<string>();
        protected Dictionary<string, SpriteTile> _tiles = new Dictionary<string, SpriteTile>();
        private readonly Dictionary<string, SoundEffect> _sounds = new Dictionary<string, SoundEffect>();
        private readonly Dictionary<string, Song> _songs = new Dictionary<string, Song>();
        private readonly Dictionary<string, Effect> _effects = new Dictionary<string, Effect>();
        private Texture2D _debugTexture;
        private SoundEffect _silence;

        public ContentLoader(JalrezaGame game)
        {
            _game = game;
            _content = new ContentManager(game.Services, "Content");
        }

        public string ImagesDirectory
        {
            get { return "Images"; }
        }

        /// <summary>
        /// Reads the tile tables of the queued sprite sheets and loads the sheets that have one.
        /// </summary>
        public virtual void Setup()
        {
            foreach (var sheet in _sheetsToLoad)
            {
                var path = Path.Combine(ContentPath, ImagesDirectory, sheet + ".json");
                if (!File.Exists(path))
                {
                    continue;
                }
                var tiles = JsonConvert.DeserializeObject<Dictionary<string, SpriteTile>>(File.ReadAllText(path));
                foreach (var tile in tiles)
                {
                    tile.Value.File = sheet;
                    _tiles[tile.Key] = tile.Value;
                }
                LoadTexture(sheet, true);
            }
        }

        /// <summary>
        /// The file name of a texture: sheets and tile keys as given, single textures with the
        /// suffix of the art scale.
        /// </summary>
        public string GetTextureName(string name, bool isSpriteSheet, bool isTileKey)
        {
            if (isSpriteSheet || isTileKey || Core.Screen.Scale == 1f)
            {
                return name;
            }
            return name + (Core.Screen.Scale == 2f ? "_large" : "_small");
        }

        public Image LoadTexture(string name)
        {
            return LoadTexture(name, false);
        }

        public Image LoadTexture(string name, bool isSpriteSheet)
        {
            Image image;
            if (_imageCache.TryGetValue(name, out image))
            {
                return image;
            }
            SpriteTile tile;
            if (!isSpriteSheet && _tiles.TryGetValue(name, out tile))
            {
                image = new Image { Texture = LoadTexture(tile.File, true).Texture, SpriteTile = tile };
            }
            else
            {
                var path = Path.Combine(ContentPath, ImagesDirectory, GetTextureName(name, isSpriteSheet, false) + ".png");
                image = File.Exists(path)
                    ? new Image { Texture = Texture2D.FromFile(_game.GraphicsDevice, path, DefaultColorProcessors.PremultiplyAlpha) }
                    : new Image { Texture = GetDebugTexture(), IsPlaceholder = true };
            }
            _imageCache[name] = image;
            return image;
        }

        /// <summary>
        /// A single white pixel, for drawing plain rectangles in any colour.
        /// </summary>
        public Texture2D GetDebugTexture()
        {
            if (_debugTexture == null)
            {
                _debugTexture = new Texture2D(_game.GraphicsDevice, 1, 1);
                _debugTexture.SetData(new[] { Color.White });
            }
            return _debugTexture;
        }

        public SoundEffect LoadSound(string name)
        {
            SoundEffect sound;
            if (!_sounds.TryGetValue(name, out sound))
            {
                var path = Path.Combine(ContentPath, "Sounds", name + ".wav");
                sound = File.Exists(path) ? TryAudio(() => SoundEffect.FromFile(path)) : Silence();
                _sounds[name] = sound;
            }
            return sound;
        }

        public Song LoadMusic(string name)
        {
            Song song;
            if (!_songs.TryGetValue(name, out song))
            {
                var path = Path.Combine(ContentPath, "Music", name + ".ogg");
                song = File.Exists(path) ? TryAudio(() => Song.FromUri(name, new Uri(path, UriKind.Relative))) : null;
                _songs[name] = song;
            }
            return song;
        }

        public Effect LoadEffect(string name)
        {
            Effect effect;
            if (!_effects.TryGetValue(name, out effect))
            {
                var path = Path.Combine(ContentPath, "Effects", name + ".mgfx");
                effect = File.Exists(path) ? new Effect(_game.GraphicsDevice, File.ReadAllBytes(path)) : null;
                _effects[name] = effect;
            }
            return effect;
        }

        /// <summary>
        /// A tenth of a second of silence, played for sounds that have no file.
        /// </summary>
        private SoundEffect Silence()
        {
            if (_silence == null)
            {
                _silence = TryAudio(() => new SoundEffect(new byte[4410], 22050, AudioChannels.Mono));
            }
            return _silence;
        }

        /// <summary>
        /// Null when the machine has no audio device.
        /// </summary>
        private static T TryAudio<T>(Func<T> load) where T : class
        {
            try
            {
                return load();
            }
            catch (NoAudioHardwareException)
            {
                return null;
            }
        }
    }
}
