/*
 * Sprite for segment damage that updates and draws only while the parent segment's battlepillar is
 * bloodied. Otherwise it neither advances nor appears, because base.Update is skipped as well as
 * base.Draw.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace BattlePillars.XNA
{
    public class SegmentDamageSpriteComponent : SpriteComponent
    {
        private SegmentComponent _parentSegmentComponent;
        public SegmentDamageSpriteComponent(JalrezaGame game, Sprite sprite, SegmentComponent elementComponent)
            : base(game, sprite, elementComponent)
        {
            _parentSegmentComponent = elementComponent;
        }

        public override void Update()
        {
            if (_parentSegmentComponent.ParentBattlepillar.Bloodied)
            {
                base.Update();
            }
        }

        public override void Draw()
        {
            if (_parentSegmentComponent.ParentBattlepillar.Bloodied)
            {
                base.Draw();
            }
        }
    }



}
