/*
 * Fills a vertical carousel with one button for each segment in a supplied list except head
 * segments, and a tap on a button adds that segment to a pillar builder. The constructor sets the
 * layout fields before Setup reads them. Setup then builds the children through SetupChildren and
 * narrows the scroll range. Each button swaps its own textures and blanks its cost text through
 * renamer callbacks attached by the sprite and text hooks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
	// used as a carousel to show available range segments
    public class TestRangeSegmentCarousel : CarouselComponent
    {
        public PillarBuilderComponent PillarBuilder;
        private List<SegmentStats> _availableSegments;

        /// <summary>
        /// Starts at slot 0 with fixed-size elements; the touch area is the screen minus a strip
        /// 100 screen units high at the bottom, which SetupBounds trims off the column.
        /// </summary>
        public TestRangeSegmentCarousel(JalrezaGame game, PillarBuilderComponent pillarBuilder, List<SegmentStats> availableSegments, Vector2 position) : base(game, position) {
            Horizontal = false;
            PillarBuilder = pillarBuilder;
            _availableSegments = availableSegments;
            _scaleElements = false;
            _carouselSize = (float)new ScreenUnit(100);
            _startingPosition = 0;
            var r = Jalreza.XNA.Screen.Bounds;
            r.Height -= (int) new ScreenUnit(100);
            UIArea = r;
        }

        public override void Setup() {
            base.Setup();

            // Lowered after base Setup has built the range, so scrolling stops three slots before
            // the last button: 10 buttons give a maximum of 6 instead of 9.
            _maxPosition -= 3;
        }

        public override void SetupChildren() {
            // One loaded element is shared by every button.
            Element buttonElement = _binaryLoader.LoadElement("segmentselectbutton");

            for (int i = 0; i < _availableSegments.Count; i++) {
                SegmentStats stats = _availableSegments[i];
                if (stats.Category == SegmentCategory.Head) {
                    continue;
                }

                var segment = new TestSegmentButtonComponent(_game, this, stats);
                segment.Element = buttonElement;
                
                segment.Setup();
                // Stores the index in the full segment list, skipped heads included, so it can
                // differ from the button's child index.
                segment.CarouselPosition = i;

                Children.Add(segment);
            }
        }

    }

    public class TestSegmentButtonComponent : ElementComponent
    {
        public int CarouselPosition;
        private TestRangeSegmentCarousel _carousel;
        public SegmentStats SegmentStats;

        public TestSegmentButtonComponent(JalrezaGame game, TestRangeSegmentCarousel carousel, SegmentStats segmentStats) : base(game) {
            SegmentStats = segmentStats;
            _carousel = carousel;
            GrayOnPressed = false;
        }

        public override void OnClick() {
            // A tap counts only after the startup delay, when no drag passed the scroll threshold,
            // and when the button's whole world rectangle lies inside the carousel bounds, so
            // partly hidden buttons do nothing.
            if (_carousel != null && _carousel.Ready && !_carousel.Scrolling && _carousel.PillarBuilder != null && _carousel.Bounds.Contains(_worldRectangle)) {
                _carousel.PillarBuilder.AddSegment(SegmentStats);
                base.OnClick();
            }
        }

        /// <summary>
        /// Sprites of type "check" are never set up or added; the segmentButton and level sprites
        /// get renamers that pick textures from the segment's stats.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite) {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);                 
            if (sprite.Type == "segmentButton") {
                spriteComponent.TextureRenamer = ButtonImage;
            }
            if (sprite.Type == "check") {
                return null;
            }
            if (sprite.Type == "level") {                
                spriteComponent.TextureRenamer = LevelImage;
            }                       
            
            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(Jalreza.Core.TextObject textObject) {
            // SetCost blanks every text key, so these buttons show no cost.
            var textObjectComponent = _builder.CreateTextComponent(textObject, this, SetCost);
            textObjectComponent.Color = Color.White;
            _stateComponent.Children.Add(textObjectComponent);
            return textObjectComponent;
        }

        public string ButtonImage(string texture) {
            return "button_"+this.SegmentStats.Name;
        }
        /// <summary>
        /// Levels above 3 use the prestige texture set; both sets are numbered by ModLevel, not
        /// Level.
        /// </summary>
        public string LevelImage(string texture) {  
            if (SegmentStats.Level > 3) {
                return "prestige_level_" + SegmentStats.ModLevel;
            }
            return "level_" + SegmentStats.ModLevel;
        }
        public string SetCost(string textKey) {                     
            return string.Empty;
        }
   }
}
