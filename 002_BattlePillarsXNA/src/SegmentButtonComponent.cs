/*
 * Drives a button that adds one pillar segment to the battle menu's pillar builder when clicked,
 * playing a sound by the segment's role. The segment's name picks the button's texture, and its
 * cost fills the button's text through a callback that blanks out while the button is hidden.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class SegmentButtonComponent : ElementComponent
    {
        public SegmentStats SegmentStats;
        private BattleMenuComponent _battleMenu;

        public SegmentButtonComponent(JalrezaGame game, BattleMenuComponent battleMenu, SegmentStats segmentStats)
            : base(game)
        {
            SegmentStats = segmentStats;
            _battleMenu = battleMenu;
        }

        public override void OnClick()
        {
            // A hidden button ignores clicks completely, base click handling included.
            if (IsState("hidden"))
                return;

            // Without a battle menu or pillar builder no segment is added and no sound plays, but
            // base.OnClick still runs.
            if (_battleMenu != null && _battleMenu.PillarBuilder != null)
            {
                _battleMenu.PillarBuilder.AddSegment(SegmentStats);
                switch (SegmentStats.Role)
                {
                    case SegmentRole.Attack:
                        _soundManager.PlaySound("equipgun");
                        break;
                    case SegmentRole.Defense:
                        _soundManager.PlaySound("equiparmor");
                        break;
                    case SegmentRole.Support:
                    // Support segments and any other role share the same sound.
                    default:
                        _soundManager.PlaySound("burrdrop");
                        break;
                }
            }
            base.OnClick();
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
            if (sprite.Type == "segmentButton")
                spriteComponent.TextureRenamer = this.ButtonImage;
            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // SetCost is handed to the builder as the function that supplies this text.
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this, SetCost);
            _stateComponent.Children.Add(textComponent);
            return textComponent;
        }

        /// <summary>
        /// Ignores the texture name passed in: a segment named "x" always uses "button_x".
        /// </summary>
        public string ButtonImage(string texture)
        {
            return "button_" + SegmentStats.Name;
        }

        public string SetCost(string textKey)
        {
            // Empty while hidden, so the cost of a hidden segment is not shown.
            if (IsState("hidden"))
                return string.Empty;
            return SegmentStats.Cost.ToString();
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
