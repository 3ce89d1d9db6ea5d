/*
 * A hat sprite that tracks a head sprite every frame. The constructor picks the texture, a
 * screen-unit offset and a scale modifier for each hat type. SetHead binds the head, chooses a
 * base scale from the head's texture file name and records the head's size at that moment. Update
 * then copies the head's bounds, translation and rotation, and scales the hat by the head's
 * current size relative to that recorded size. Update only follows the head once one is set, so
 * SetHead must come first for the scaling to work.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace BattlePillars.XNA
{
    public class HatComponent : SpriteComponent
    {
        public Hat HatType;
        public SpriteComponent Head;
        Vector2 _offset;
        Vector2 _baseScale;
        float _baseRotation;
        bool _devHead;
        /// <summary>
        /// Head size captured by SetHead; later head sizes are divided by these to get the relative
        /// scale.
        /// </summary>
        float _defaultWidth;
        float _defaultHeight;
        bool _scaleWithHead = true;
        bool _rotateWithHead = true;
        /// <summary>
        /// Chooses which edges Update copies: 0 adds the head's edges to its parent's, 1 uses the
        /// head's own, and 2 uses the parent's; any other value leaves the edges unchanged.
        /// </summary>
        public int PositionMethod = 0;
        public int ScaleMethod = 0;
        /// <summary>
        /// When 1, ScaleMethod 0 averages the head-relative scale with the base scale, halving how
        /// much the hat grows or shrinks with the head.
        /// </summary>
        public int ScaleModifier = 0;

        public HatComponent(JalrezaGame game, Hat hatType) : base(game, (string)null)
        {
            HatType = hatType;
            OriginX = 0.5f;
            OriginY = 0.5f;
            _baseScale = Vector2.One;
            // Hat types not listed here keep a null texture name, a zero offset and a centred
            // origin.
            switch (hatType)
            {
                case Hat.CoolDude:
                    _textureName = "hat_cooldude";
                    _offset = new Vector2(0, new ScreenUnit(-13f));
                    OriginX = 0.5f;
                    OriginY = 0.5f;
                    ScaleModifier = 1;
                    break;
                case Hat.Wizard:
                    _textureName = "expendable_turtle_hat";
                    _offset = new Vector2(new ScreenUnit(10f), new ScreenUnit(-28f));
                    break;
                case Hat.TopHat:
                    _textureName = "hat_tophat";
                    _offset = new Vector2(new ScreenUnit(0f), new ScreenUnit(-36f));
                    OriginX = 0.5f;
                    OriginY = 0.5f;
                    ScaleModifier = 1;
                    break;
                case Hat.Shaman:
                    _textureName = "hat_shaman";
                    _offset = new Vector2(new ScreenUnit(-12f), new ScreenUnit(-30f));
                    OriginX = 0.5f;
                    OriginY = 0.5f;
                    break;
                default:
                    break;
            }
        }

        public override void Update()
        {
            base.Update();
            if (Head != null)
            {
                switch (PositionMethod)
                {
                    case 0:
                        Left = Head.Left + Head.ParentElement.Left;
                        Top = Head.Top + Head.ParentElement.Top;
                        Right = Head.Right + Head.ParentElement.Right;
                        Bottom = Head.Bottom + Head.ParentElement.Bottom;
                        break;
                    case 1:
                        Left = Head.Left;
                        Top = Head.Top;
                        Right = Head.Right;
                        Bottom = Head.Bottom;
                        break;
                    case 2:
                        Left = Head.ParentElement.Left;
                        Top = Head.ParentElement.Top;
                        Right = Head.ParentElement.Right;
                        Bottom = Head.ParentElement.Bottom;
                        break;
                }
                TranslateX = Head.TranslateX + _offset.X;
                // Heads flagged as dev by SetHead get a fixed extra shift of 14 by 24 screen
                // units.
                if (_devHead) TranslateX += new ScreenUnit(14f);
                TranslateY = Head.TranslateY + _offset.Y;
                if (_devHead) TranslateY += new ScreenUnit(24f);
                if (_rotateWithHead)
                    Rotate = Head.Rotate + _baseRotation;
                if (_scaleWithHead)
                {
                    switch (ScaleMethod)
                    {
                        case 0:
                            // Scale is the head's size relative to its size at SetHead, times the
                            // base scale. A head width of 120 against a recorded 100 with a base
                            // of 0.9 gives 1.08, and with ScaleModifier 1 that becomes (1.08 +
                            // 0.9) / 2 = 0.99.
                            ScaleX = Head.Width.Value/_defaultWidth * _baseScale.X;
                            ScaleY = Head.Height.Value/_defaultHeight * _baseScale.Y;
                            if (ScaleModifier == 1) { ScaleX = (ScaleX + _baseScale.X) / 2; ScaleY = (ScaleY + _baseScale.Y) / 2; }
                            break;
                        case 1:
                            // Ignores the base scale, so under this method a ModifyScale call
                            // lasts only until the next Update.
                            ScaleX = Head.Width.Value / _defaultWidth;
                            ScaleY = Head.Height.Value / _defaultHeight;
                            break;
                    }
                }
            }
        }

        public void SetHead(SpriteComponent head, bool devhead = false)
        {
            Head = head;

            var headName = head.Image.SpriteTile.File;
            // "basic" is tested before "lv2", so a name containing both gets 0.9.
            if (headName.Contains("basic"))
            {
                _baseScale = Vector2.One * 0.9f;
            }
            else if (headName.Contains("lv2"))
            {
                _baseScale = Vector2.One * 1f;
            }
            else
            {
                _baseScale = Vector2.One * 1.05f;
            }
            // Applied immediately, so the hat shows its base scale even before the next Update.
            ScaleX = _baseScale.X;
            ScaleY = _baseScale.Y;

            _devHead = devhead;
            _defaultWidth = Head.Width.Value;
            _defaultHeight = Head.Height.Value;
            HorizontalAlignment = Head.HorizontalAlignment;
            VerticalAlignment = Head.VerticalAlignment;
        }
        public void ModifyOffset(Vector2 scaleFactor)
        {
            // Adds the vector to the offset rather than scaling it, so changes accumulate across
            // calls.
            _offset += scaleFactor;
        }
        public void ModifyScale(Vector2 scaleFactor)
        {
            // Multiplies each component and applies the result at once; under ScaleMethod 0 the
            // product also feeds every later Update.
            _baseScale *= scaleFactor;
            ScaleX = _baseScale.X;
            ScaleY = _baseScale.Y;
        }
    }
}
