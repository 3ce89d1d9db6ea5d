/*
 * Element state for a segment that holds two extra child lists, drawn separately through DrawBack
 * and DrawFront, so a caller can draw them behind and in front of other content.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    public class SegmentStateComponent : ElementStateComponent
    {
        public List<BaseDrawableGameComponent> BackChildren;
        public List<BaseDrawableGameComponent> FrontChildren;

        public SegmentStateComponent(JalrezaGame game, ElementState state, ElementComponent elementComponent)
            : base(game, state, elementComponent)
        {

        }

        public override void Setup()
        {
            // The lists are built before base.Setup runs; calling DrawFront or DrawBack before
            // Setup would meet null lists. Both draw methods skip disabled children and keep list
            // order.
            BackChildren = new List<BaseDrawableGameComponent>();
            FrontChildren = new List<BaseDrawableGameComponent>();
            base.Setup();
        }

        public void DrawFront()
        {
            foreach (var child in FrontChildren)
            {
                if (child.Enabled)
                    child.Draw();
            }
        }

        public void DrawBack()
        {
            foreach (var child in BackChildren)
            {
                if (child.Enabled)
                    child.Draw();
            }
        }
    }
}
