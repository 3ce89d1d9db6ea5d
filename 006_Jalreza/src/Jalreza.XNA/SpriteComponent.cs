/*
 * Draws one sprite each frame, either for an element or, through the protected constructor, for a
 * bare texture. Loading picks the texture, or a one-pixel placeholder, and fixes the source tile
 * and the sprite's size. CalculateRenderGeometry then combines the sprite's placement with the
 * parent element's world position, scale and flip and with the current key frame. From these it
 * produces a destination rectangle, origin, rotation and cull box. Property setters and the
 * parent's GeometryVersion mark that result stale, and Update and Draw recompute it only when it
 * is stale. Setup combines the colour with the parent's once, through CalculateRenderColor.
 */
using System;
using Jalreza.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// Draws one sprite of an element: a texture, or a tile of a sprite sheet, placed in the
    /// element's box the way ElementComponent places children. A texture that can't be loaded is
    /// drawn as a plain rectangle of the sprite's size (or else the element's) in its colour.
    /// </summary>
    public class SpriteComponent : BaseDrawableGameComponent
    {
        /// <summary>
        /// Screen box of the drawn sprite, ignoring rotation; HardCull tests it against the
        /// camera's bounds.
        /// </summary>
        protected Rectangle _cullBounds;
        protected Rectangle _renderDestination;
        /// <summary>
        /// In source-tile pixels, not screen pixels, because SpriteBatch.Draw with a destination
        /// rectangle reads the origin against the source rectangle.
        /// </summary>
        protected Vector2 _renderOrigin;
        protected float _renderRotate;
        protected Rectangle _sourceRectangle;
        protected SpriteBatch _spriteBatch;
        protected SpriteEffects _spriteEffects;
        protected string _textureName;

        private readonly Sprite _sprite;
        private readonly ContentLoader _contentLoader;
        private readonly Camera _camera;
        /// <summary>
        /// Null means no size yet. LoadImage fills it from the element or the image tile, and once
        /// set it stays, so a later texture of another size is drawn at the first one's size.
        /// </summary>
        private float? _width;
        private float? _height;
        /// <summary>
        /// Set for placeholders that took the element's size, so CalculateRenderGeometry copies the
        /// element's current size on every recompute.
        /// </summary>
        private bool _widthFromElement;
        private bool _heightFromElement;
        /// <summary>
        /// Name before TextureRenamer, compared against key-frame textures so the same texture is
        /// not loaded again each refresh.
        /// </summary>
        private string _loadedTexture;
        /// <summary>
        /// Key-frame alpha from 0 to 1, multiplied into RenderColor when drawing.
        /// </summary>
        private float _frameAlpha = 1f;
        /// <summary>
        /// Starts at -1 and _geometryInvalid starts true, so the first Update or Draw computes the
        /// geometry.
        /// </summary>
        private int _parentGeometryVersion = -1;
        private bool _geometryInvalid = true;
        private float _left;
        private float _top;
        private float _right;
        private float _bottom;
        private float _originX;
        private float _originY;
        private float _scaleX = 1f;
        private float _scaleY = 1f;
        private float _rotate;
        private float _translateX;
        private float _translateY;

        /// <summary>
        /// Without a Sprite there are no key frames, Type is null, and placement comes only from
        /// the properties.
        /// </summary>
        protected SpriteComponent(JalrezaGame game, string textureName) : base(game)
        {
            _textureName = textureName;
            _contentLoader = game.Services.GetService<ContentLoader>();
            _camera = game.Services.GetService<Camera>();
            _spriteBatch = game.Services.GetService<SpriteBatch>();
            Color = Color.White;
            RenderColor = Color.White;
        }

        /// <summary>
        /// Copies the sprite's placement; Right and Bottom are not taken from it and stay 0 until
        /// set.
        /// </summary>
        public SpriteComponent(JalrezaGame game, Sprite sprite, ElementComponent elementComponent) : this(game, sprite.Texture)
        {
            _sprite = sprite;
            ParentElement = elementComponent;
            _left = sprite.Left;
            _top = sprite.Top;
            _width = sprite.Width;
            _height = sprite.Height;
            _originX = sprite.OriginX;
            _originY = sprite.OriginY;
            _scaleX = sprite.ScaleX;
            _scaleY = sprite.ScaleY;
            _rotate = sprite.Rotate;
            HorizontalAlignment = sprite.HorizontalAlignment;
            VerticalAlignment = sprite.VerticalAlignment;
            // Tint with its alpha premultiplied: red 255 at alpha 128 becomes about 128 red at
            // about half opacity.
            Color = new Color(sprite.Red, sprite.Green, sprite.Blue) * (sprite.Alpha / 255f);
        }

        #region Properties

        public float Bottom
        {
            get { return _bottom; }
            set { _bottom = value; _geometryInvalid = true; }
        }

        public Color Color { get; set; }

        public bool HardCull { get; set; }

        public float? Height
        {
            get { return _height; }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// Keeps the sprite where it is instead of following the state's key frames.
        /// </summary>
        public bool IgnoreAnimation { get; set; }

        public bool IgnoreParentColor { get; set; }

        public Image Image { get; protected set; }

        public float Left
        {
            get { return _left; }
            set { _left = value; _geometryInvalid = true; }
        }

        public float OriginX
        {
            get { return _originX; }
            set { _originX = value; _geometryInvalid = true; }
        }

        public float OriginY
        {
            get { return _originY; }
            set { _originY = value; _geometryInvalid = true; }
        }

        public ElementComponent ParentElement { get; set; }

        public Color RenderColor { get; set; }

        public float Right
        {
            get { return _right; }
            set { _right = value; _geometryInvalid = true; }
        }

        public float Rotate
        {
            get { return _rotate; }
            set { _rotate = value; _geometryInvalid = true; }
        }

        public float ScaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; _geometryInvalid = true; }
        }

        public float ScaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; _geometryInvalid = true; }
        }

        public Func<string, string> TextureRenamer { get; set; }

        public float Top
        {
            get { return _top; }
            set { _top = value; _geometryInvalid = true; }
        }

        public float TranslateX
        {
            get { return _translateX; }
            set { _translateX = value; _geometryInvalid = true; }
        }

        public float TranslateY
        {
            get { return _translateY; }
            set { _translateY = value; _geometryInvalid = true; }
        }

        public string Type
        {
            get { return _sprite != null ? _sprite.Type : null; }
        }

        public VerticalAlignment VerticalAlignment { get; set; }

        public bool WTFMargins { get; set; }

        public float? Width
        {
            get { return _width; }
        }

        #endregion

        public override void Setup()
        {
            // Order matters: the image fixes the size and source tile before the geometry is
            // computed from them.
            LoadImage(_textureName);
            CalculateRenderColor();
            CalculateRenderGeometry();
            Enabled = true;
        }

        /// <summary>
        /// Loads the texture (through TextureRenamer) and, when the sprite has no size of its
        /// own, takes the image's.
        /// </summary>
        public virtual void LoadImage(string texture)
        {
            // Stored before renaming so key-frame names compare against the name the data uses.
            _loadedTexture = texture;
            if (TextureRenamer != null)
            {
                texture = TextureRenamer(texture);
            }
            // A null or empty name skips the loader and goes straight to the placeholder.
            Image = string.IsNullOrEmpty(texture) ? null : _contentLoader.LoadTexture(texture);
            if (Image == null || Image.IsPlaceholder)
            {
                // A sprite without art is drawn as a plain rectangle of its own or its element's size;
                // one that takes its element's size keeps following it when the element is resized.
                Image = new Image { Texture = _contentLoader.GetDebugTexture(), SpriteTile = new SpriteTile { File = texture ?? string.Empty, Width = 1, Height = 1 }, IsPlaceholder = true };
                // Decided before the next two lines fill _width and _height, since afterwards they
                // would always have a value; |= keeps an earlier true.
                _widthFromElement |= !_width.HasValue && ParentElement != null;
                _heightFromElement |= !_height.HasValue && ParentElement != null;
                _width = _width ?? (ParentElement != null ? ParentElement.Width : null);
                _height = _height ?? (ParentElement != null ? ParentElement.Height : null);
            }
            // The sheet tile when there is one, else the whole texture; the placeholder's 1 by 1
            // tile is one pixel of the debug texture stretched to the sprite's size.
            _sourceRectangle = Image.SpriteTile != null
                ? new Rectangle(Image.SpriteTile.X, Image.SpriteTile.Y, Image.SpriteTile.Width, Image.SpriteTile.Height)
                : Image.Texture.Bounds;
            // A size still unknown takes the tile's, so a placeholder with no size and no element
            // becomes a 1 by 1 box.
            _width = _width ?? _sourceRectangle.Width;
            _height = _height ?? _sourceRectangle.Height;
            _geometryInvalid = true;
        }

        public void CalculateRenderColor()
        {
            Color color = Color;
            // IgnoreParentColor or a missing parent keeps the sprite's own colour.
            if (!IgnoreParentColor && ParentElement != null)
            {
                ColorUtil.ApplyParentColor(ref color, ref ParentElement.RenderColor);
            }
            RenderColor = color;
        }

        /// <summary>
        /// Works out where the sprite lands on screen (or in the world) from its place in the
        /// element, the element's placement and the current key frame.
        /// </summary>
        public virtual void CalculateRenderGeometry()
        {
            // Cleared first, because LoadImage below may set it again, which makes the next
            // refresh run once more with the new tile.
            _geometryInvalid = false;

            Vector2 parentPosition = Vector2.Zero;
            Vector2 parentScale = Vector2.One;
            float containerWidth = 0f;
            float containerHeight = 0f;
            bool flipped = false;
            bool mirrorPlace = false;
            KeyFrame keyFrame = null;
            if (ParentElement != null)
            {
                parentPosition = ParentElement.WorldPosition;
                parentScale = ParentElement.WorldScale;
                containerWidth = ParentElement.Width ?? 0f;
                containerHeight = ParentElement.Height ?? 0f;
                flipped = ParentElement.WorldFlipped;
                // With AltFlip the placement stays as it is and only the image is mirrored.
                mirrorPlace = flipped && !ParentElement.AltFlip;
                _parentGeometryVersion = ParentElement.GeometryVersion;
                // IgnoreAnimation or a sprite-less component leaves keyFrame null, so the base
                // placement, scale, rotation and full alpha are used.
                if (_sprite != null && !IgnoreAnimation && ParentElement.StateComponent != null)
                {
                    keyFrame = KeyFrame.At(_sprite.Frames, ParentElement.StateComponent.CurrentFrame);
                }
            }

            float x = ElementComponent.Align(HorizontalAlignment, _left, _right, containerWidth) + _translateX;
            float y = ElementComponent.Align(VerticalAlignment, _top, _bottom, containerHeight) + _translateY;
            Vector2 scale = new Vector2(_scaleX, _scaleY) * parentScale;
            float rotate = _rotate;
            _frameAlpha = 1f;
            if (keyFrame != null)
            {
                // Only the frame's difference from the sprite's base position is added: a frame at
                // Left 30 for a sprite at Left 10 moves it 20 to the right, on top of any Left set
                // in code.
                x += keyFrame.Left - _sprite.Left;
                y += keyFrame.Top - _sprite.Top;
                scale *= new Vector2(keyFrame.ScaleX, keyFrame.ScaleY);
                rotate += keyFrame.Rotate;
                // A frame alpha of 300 clamps to 1 and -5 clamps to 0.
                _frameAlpha = MathHelper.Clamp(keyFrame.Alpha / 255f, 0f, 1f);
                // Loads only when the frame names a texture other than the loaded one, so a held
                // frame does not reload on every refresh.
                if (keyFrame.Texture != null && keyFrame.Texture != _loadedTexture)
                {
                    LoadImage(keyFrame.Texture);
                }
            }

            float originX = _originX;
            if (mirrorPlace)
            {
                // Mirrors across the element: with width 100, x 20 becomes 80 and origin 0 becomes
                // 1, so the sprite's right edge sits at 80.
                x = containerWidth - x;
                originX = 1f - originX;
            }
            // A sprite flipped in its own data inside a flipped element comes out unflipped.
            bool flipImage = flipped ^ (_sprite != null && _sprite.FlipHorizontal);
            _spriteEffects = flipImage ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            // Mirrored placement turns the rotation the other way.
            _renderRotate = flipped ? -rotate : rotate;

            if (_widthFromElement)
            {
                _width = ParentElement.Width;
            }
            if (_heightFromElement)
            {
                _height = ParentElement.Height;
            }
            // The local offset scales with the parent: a parent at (100, 50) with scale 2 and a
            // local (10, 5) gives (120, 60).
            Vector2 position = parentPosition + new Vector2(x, y) * parentScale;
            float width = (_width ?? 0f) * scale.X;
            float height = (_height ?? 0f) * scale.Y;
            // Positions and sizes are truncated to whole pixels, so 12.9 becomes 12.
            _renderDestination = new Rectangle((int)position.X, (int)position.Y, (int)width, (int)height);
            _renderOrigin = new Vector2(originX * _sourceRectangle.Width, _originY * _sourceRectangle.Height);
            // The top-left is pulled back by the origin's share of the scaled size, matching where
            // the image lands before rotation.
            _cullBounds = new Rectangle((int)(position.X - originX * width), (int)(position.Y - _originY * height), (int)width, (int)height);
        }

        public override void Update()
        {
            RefreshGeometry();
        }

        public override void Draw()
        {
            if (!Enabled || _spriteBatch == null || Image == null || Image.Texture == null)
            {
                return;
            }
            // Checked again in case the placement or the parent changed after Update.
            RefreshGeometry();
            // Skips the draw only when the unrotated box misses the camera; with no camera the
            // sprite is always drawn.
            if (HardCull && _camera != null && !_camera.Bounds.Intersects(_cullBounds))
            {
                return;
            }
            // Key-frame alpha scales the combined colour, its alpha included.
            _spriteBatch.Draw(Image.Texture, _renderDestination, _sourceRectangle, RenderColor * _frameAlpha, _renderRotate, _renderOrigin, _spriteEffects, 0);
        }

        private void RefreshGeometry()
        {
            // Stale when a setter or LoadImage flagged it, or when the parent's GeometryVersion
            // moved since the last computation; with no parent only the flag counts.
            if (_geometryInvalid || (ParentElement != null && ParentElement.GeometryVersion != _parentGeometryVersion))
            {
                CalculateRenderGeometry();
            }
        }
    }
}
