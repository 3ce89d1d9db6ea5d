/*
 * Shows a text for an element or on its own. Setup picks the text from an override, the key itself
 * or the string table, and SetText can replace it later. Draw picks a font name and loads each
 * TrueType font once per name into a static table shared by all instances. It then splits the text
 * into lines and places a box from the element's position and scale, the current key frame,
 * language scaling and any running bounce. Lines are aligned inside that box, the block is centred
 * in its height, and an optional one-pixel border is drawn; Update only counts the bounce down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FontStashSharp;
using Jalreza.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// Draws a text of an element (or a free text on the screen) with the TTF font of its name.
    /// The text is the string table's text for the text object's key, unless it is literal,
    /// overridden or set by the code. Its box is placed like a sprite; lines are aligned in the box
    /// and the block is centred in the box's height.
    /// </summary>
    public class TextObjectComponent : BaseDrawableGameComponent
    {
        /// <summary>
        /// Shared by all instances and keyed by font name; a null entry records a name with no file
        /// so it is not searched again.
        /// </summary>
        private static readonly Dictionary<string, FontSystem> _fontSystems = new Dictionary<string, FontSystem>();
        /// <summary>
        /// The device the cached fonts belong to; Draw empties the cache when the sprite batch's
        /// device differs.
        /// </summary>
        private static GraphicsDevice _fontDevice;

        private readonly LanguageService _languageService;
        private readonly SpriteBatch _spriteBatch;
        private TextObject _textObject;
        /// <summary>
        /// Empty until Setup or SetText gives it a value, and Draw skips an empty text.
        /// </summary>
        private string _text = string.Empty;
        /// <summary>
        /// Time left of the bounce, counting down from _bounceDuration; nothing pulses once it is 0
        /// or below.
        /// </summary>
        private float _bounceTime;
        private float _bounceDuration;
        private float _bouncePeriod;
        private float _bounceMin;
        private float _bounceMax;
        private Color _renderColor = Color.White;
        private VerticalAlignment _verticalAlignment;
        private bool _textWrap;
        private TextAlignment _textAlignment;
        /// <summary>
        /// Box height from the text object; 0 or less means the height of the lines.
        /// </summary>
        private float _height;
        /// <summary>
        /// 0 or less means Draw uses the game's default size.
        /// </summary>
        private float _fontSize;

        public TextObjectComponent(JalrezaGame game) : base(game)
        {
            _languageService = game.Services.GetService<LanguageService>();
            _spriteBatch = game.Services.GetService<SpriteBatch>();
            Color = Color.White;
            ScaleX = 1f;
            ScaleY = 1f;
            ScaleForeignLatin = 1f;
        }

        #region Properties

        /// <summary>
        /// Drawn around every text when it is not transparent.
        /// </summary>
        public static Color BorderColor { get; set; } = Color.Transparent;

        /// <summary>
        /// Top-left of the text's box where it was last drawn.
        /// </summary>
        public Vector2 BoxPosition { get; private set; }

        public Color Color { get; set; }

        public string Font { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public bool IgnoreSpecialLanguageFlags { get; set; }

        public float Left { get; set; }

        public float OriginX { get; set; }

        public float OriginY { get; set; }

        public ElementComponent ParentElement { get; set; }

        public float ScaleForeignLatin { get; set; }

        public float ScaleX { get; set; }

        public float ScaleY { get; set; }

        /// <summary>
        /// Copies the text object's placement, look and font onto the component.
        /// </summary>
        public TextObject TextObject
        {
            get { return _textObject; }
            set
            {
                // Setting null only clears the reference; the values copied earlier stay as they
                // were.
                _textObject = value;
                if (value == null)
                {
                    return;
                }
                Left = value.Left;
                Top = value.Top;
                Width = value.Width;
                _height = value.Height;
                OriginX = value.OriginX;
                OriginY = value.OriginY;
                ScaleX = value.ScaleX;
                ScaleY = value.ScaleY;
                // A missing foreign-Latin scale means 1, which Draw treats as no scaling.
                ScaleForeignLatin = value.ScaleForeignLatin ?? 1f;
                Font = value.Font;
                _fontSize = value.FontSize;
                _textAlignment = value.TextAlignment;
                HorizontalAlignment = value.HorizontalAlignment;
                _verticalAlignment = value.VerticalAlignment;
                _textWrap = value.TextWrap;
                IgnoreSpecialLanguageFlags = value.IgnoreSpecialLanguageFlags;
                // Alpha is premultiplied into the colour, as for sprites.
                Color = new Color(value.Red, value.Green, value.Blue) * (value.Alpha / 255f);
            }
        }

        /// <summary>
        /// Gives the text to show for the text object's key instead of the string table.
        /// </summary>
        public Func<string, string> TextOverride { get; set; }

        public float Top { get; set; }

        public float TranslateY { get; set; }

        public string Type
        {
            get { return _textObject != null ? _textObject.Type : null; }
        }

        public float Width { get; set; }

        #endregion

        public override void Setup()
        {
            // With no text object or no key, Setup leaves the current text, such as one given
            // earlier to SetText.
            if (_textObject != null && !string.IsNullOrEmpty(_textObject.TextKey))
            {
                if (TextOverride != null)
                {
                    // The override wins over the literal flag and the string table; a null answer
                    // gives an empty text, which draws nothing.
                    _text = TextOverride(_textObject.TextKey) ?? string.Empty;
                }
                else if (_textObject.IsLiteral || _languageService == null)
                {
                    // Without a language service the key is shown as it is.
                    _text = _textObject.TextKey;
                }
                else
                {
                    // Setup does not upper-case; only SetText applies the language's flags.
                    _text = _languageService.GetString(_textObject.TextKey);
                }
            }
            CalculateRenderColor();
            Enabled = true;
        }

        public void SetText(string text)
        {
            SetText(text, true);
        }

        /// <summary>
        /// Shows the text as given; with applyLanguageFlags it is upper-cased when the language
        /// asks for it (unless the text ignores the language's flags).
        /// </summary>
        public void SetText(string text, bool applyLanguageFlags)
        {
            text = text ?? string.Empty;
            if (applyLanguageFlags && !IgnoreSpecialLanguageFlags && _languageService != null && _languageService.ToUpper)
            {
                text = text.ToUpper();
            }
            _text = text;
        }

        /// <summary>
        /// Pulses the text's size between minScale and maxScale, one pulse per period, for
        /// duration seconds.
        /// </summary>
        public void Bounce(float duration, float period, float minScale, float maxScale)
        {
            _bounceDuration = duration;
            // Counts down from the full duration: Update subtracts elapsed time, and Draw uses the
            // time spent so far for the wave.
            _bounceTime = duration;
            _bouncePeriod = period;
            _bounceMin = minScale;
            _bounceMax = maxScale;
        }

        public void CalculateRenderColor()
        {
            Color color = Color;
            if (ParentElement != null)
            {
                // Unlike sprites there is no flag to ignore the parent's colour.
                ColorUtil.ApplyParentColor(ref color, ref ParentElement.RenderColor);
            }
            _renderColor = color;
        }

        public override void Update()
        {
            if (_bounceTime > 0f)
            {
                _bounceTime -= _game.Elapsed;
            }
        }

        public override void Draw()
        {
            if (!Enabled || _spriteBatch == null || string.IsNullOrEmpty(_text))
            {
                return;
            }
            if (_fontDevice != _spriteBatch.GraphicsDevice)
            {
                // The fonts' glyph atlases are textures of the device they were drawn on.
                _fontSystems.Clear();
                _fontDevice = _spriteBatch.GraphicsDevice;
            }
            // A name with no font file draws nothing.
            FontSystem fontSystem = GetFontSystem(FontName());
            if (fontSystem == null)
            {
                return;
            }
            // An explicit size wins; otherwise the game's medium size, or 36 when that is not
            // positive, goes through ScreenUnit.
            float size = _fontSize > 0f ? _fontSize : new ScreenUnit(_game.FontSizeMedium > 0 ? _game.FontSizeMedium : 36);
            // Font sizes are whole numbers of at least 1: 0.4 becomes 1, and 12.5 rounds to the
            // even 12.
            SpriteFontBase font = fontSystem.GetFont(Math.Max(1, (int)Math.Round(size)));

            Vector2 parentPosition = Vector2.Zero;
            Vector2 scale = new Vector2(ScaleX, ScaleY);
            // With no parent, the container is the whole layout screen.
            float containerWidth = Jalreza.Core.Screen.Width;
            float containerHeight = Jalreza.Core.Screen.Height;
            float alpha = 1f;
            float left = Left;
            float top = Top;
            if (ParentElement != null)
            {
                parentPosition = ParentElement.WorldPosition;
                scale *= ParentElement.WorldScale;
                containerWidth = ParentElement.Width ?? 0f;
                containerHeight = ParentElement.Height ?? 0f;
                // Frames come from the text object; the frame's rotation is not used for texts.
                KeyFrame keyFrame = _textObject != null && ParentElement.StateComponent != null
                    ? KeyFrame.At(_textObject.Frames, ParentElement.StateComponent.CurrentFrame)
                    : null;
                if (keyFrame != null)
                {
                    // Only the frame's move away from the text object's own position is added.
                    left += keyFrame.Left - _textObject.Left;
                    top += keyFrame.Top - _textObject.Top;
                    scale *= new Vector2(keyFrame.ScaleX, keyFrame.ScaleY);
                    alpha = MathHelper.Clamp(keyFrame.Alpha / 255f, 0f, 1f);
                }
            }
            // Applies only to Latin-script languages other than English, and only when the scale
            // differs from 1.
            if (ScaleForeignLatin != 1f && _languageService != null && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
            {
                scale *= ScaleForeignLatin;
            }
            if (_bounceTime > 0f && _bouncePeriod > 0f)
            {
                float elapsed = _bounceDuration - _bounceTime;
                // Min 0.9 and max 1.1 give a middle of 1 and a swing of 0.1: the pulse starts at
                // 1, reaches 1.1 a quarter period in and 0.9 three quarters in.
                float wave = (float)Math.Sin(elapsed / _bouncePeriod * MathHelper.TwoPi);
                scale *= (_bounceMin + _bounceMax) / 2f + (_bounceMax - _bounceMin) / 2f * wave;
            }

            // Lines are measured at the font's own size; the scales apply only when placing and
            // drawing.
            List<string> lines = Lines(font);
            float lineHeight = font.LineHeight;
            float[] lineWidths = new float[lines.Count];
            float textWidth = 0f;
            for (int i = 0; i < lines.Count; i++)
            {
                lineWidths[i] = font.MeasureString(lines[i]).X;
                textWidth = Math.Max(textWidth, lineWidths[i]);
            }
            float textHeight = lineHeight * lines.Count;
            float boxWidth = Width > 0f ? Width : textWidth;
            float boxHeight = _height > 0f ? _height : textHeight;

            Vector2 offset = new Vector2(
                ElementComponent.Align(HorizontalAlignment, left, 0f, containerWidth),
                ElementComponent.Align(_verticalAlignment, top, 0f, containerHeight) + TranslateY);
            // The offset moves with the parent's scale only; the text's own scale and the frame's
            // scale resize the box around its origin.
            Vector2 anchor = parentPosition + offset * (ParentElement != null ? ParentElement.WorldScale : Vector2.One);
            // Origin 0.5 on a box 200 wide at scale 1 puts the box's left edge 100 left of the
            // anchor.
            Vector2 box = anchor - new Vector2(OriginX * boxWidth * scale.X, OriginY * boxHeight * scale.Y);
            BoxPosition = box;

            Color color = _renderColor * alpha;
            // Centres the block: a box 100 high with 60 of text starts at 20, and a taller text
            // gets a negative start and overflows equally above and below.
            float y = (boxHeight - textHeight) / 2f;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                float lineWidth = lineWidths[i];
                // Offsets are unscaled and multiplied by the scale below, so the alignment holds
                // at any size.
                float x = _textAlignment == TextAlignment.Center ? (boxWidth - lineWidth) / 2f
                    : _textAlignment == TextAlignment.Right ? boxWidth - lineWidth : 0f;
                Vector2 position = box + new Vector2(x * scale.X, y * scale.Y);
                if (BorderColor.A > 0)
                {
                    // The border fades with the text's alpha.
                    Color border = BorderColor * (color.A / 255f);
                    // Four copies, one unscaled pixel left, right, up and down, drawn before the
                    // text so the text covers their middle.
                    font.DrawText(_spriteBatch, line, position + new Vector2(-1f, 0f), border, scale: scale);
                    font.DrawText(_spriteBatch, line, position + new Vector2(1f, 0f), border, scale: scale);
                    font.DrawText(_spriteBatch, line, position + new Vector2(0f, -1f), border, scale: scale);
                    font.DrawText(_spriteBatch, line, position + new Vector2(0f, 1f), border, scale: scale);
                }
                font.DrawText(_spriteBatch, line, position, color, scale: scale);
                // Each line advances by the unscaled line height, matching textHeight.
                y += lineHeight;
            }
        }

        /// <summary>
        /// The text object's font where the language allows it, else the game's.
        /// </summary>
        private string FontName()
        {
            // A missing language service counts as Latin script.
            bool roman = _languageService == null || _languageService.RomanCharacters;
            // A non-Latin language falls back to the game's font unless the text ignores the
            // language's flags.
            if (!string.IsNullOrEmpty(Font) && (IgnoreSpecialLanguageFlags || roman))
            {
                return Font;
            }
            // Helsinki is used when the game names no font.
            return string.IsNullOrEmpty(_game.Font) ? "Helsinki" : _game.Font;
        }

        /// <summary>
        /// The text split at line breaks and, when wrapping, at the spaces that keep each line
        /// within the box's width.
        /// </summary>
        private List<string> Lines(SpriteFontBase font)
        {
            List<string> lines = new List<string>();
            // \r is removed so CRLF and LF both break once; each \n starts a new paragraph.
            foreach (string paragraph in _text.Replace("\r", string.Empty).Split('\n'))
            {
                // With no wrapping, or no box width to wrap to, the paragraph stays one line
                // however long it is.
                if (!_textWrap || Width <= 0f)
                {
                    lines.Add(paragraph);
                    continue;
                }
                StringBuilder line = new StringBuilder();
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    // The first word of a line is always taken, so a word wider than the box gets
                    // a line to itself and overflows.
                    if (line.Length > 0 && font.MeasureString(candidate).X > Width)
                    {
                        lines.Add(line.ToString());
                        line.Clear();
                        line.Append(word);
                    }
                    else
                    {
                        line.Clear();
                        line.Append(candidate);
                    }
                }
                // Added even when empty, so blank paragraphs keep their blank lines.
                lines.Add(line.ToString());
            }
            return lines;
        }

        /// <summary>
        /// The font of the name: Content/Fonts/&lt;name&gt;.ttf, else &lt;name&gt;.ttf at the
        /// assets' root, else helsinki.ttf there. Null when none exists.
        /// </summary>
        private static FontSystem GetFontSystem(string name)
        {
            FontSystem fontSystem;
            if (_fontSystems.TryGetValue(name, out fontSystem))
            {
                return fontSystem;
            }
            // The parent folder of the content folder, where the other two candidates are looked
            // for.
            string root = Path.GetDirectoryName(ContentLoader.ContentPath);
            string[] candidates =
            {
                Path.Combine(ContentLoader.ContentPath, "Fonts", name + ".ttf"),
                Path.Combine(root, name.ToLowerInvariant() + ".ttf"),
                Path.Combine(root, "helsinki.ttf")
            };
            foreach (string path in candidates)
            {
                if (File.Exists(path))
                {
                    fontSystem = new FontSystem();
                    // Only the first existing file is read.
                    fontSystem.AddFont(File.ReadAllBytes(path));
                    break;
                }
            }
            // Stored even when null, so a missing font is not searched for again until the cache
            // is cleared.
            _fontSystems[name] = fontSystem;
            return fontSystem;
        }
    }
}
