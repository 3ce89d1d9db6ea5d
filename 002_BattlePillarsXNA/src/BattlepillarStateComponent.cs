/*
 * Draws a battlepillar's children in two passes. The first pass draws segment back layers in list
 * order and draws any non-segment child whole. The second pass draws front layers in reverse list
 * order, so every front layer covers every back layer and earlier segments' fronts end up on top.
 * Disabled children are skipped in both passes.
 */
using Jalreza.XNA;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class BattlepillarStateComponent : ElementStateComponent
    {
        public BattlepillarStateComponent(Jalreza.XNA.JalrezaGame game, Jalreza.Core.ElementState state,
            ElementComponent elementComponent) 
            : base(game, state, elementComponent)
        {
        }

        public override void Draw()
        {
            foreach (var component in Children)
            {
                if (component.Enabled)
                {
                    BaseSegmentComponent segComp = component as BaseSegmentComponent;
                    if (segComp != null)
                        segComp.DrawBack();
                    else
                        component.Draw();
                }
                
            }

            for (int i = Children.Count - 1; i >= 0; i--)
            {
                BaseSegmentComponent segComp = Children[i] as BaseSegmentComponent;
                if (segComp != null && segComp.Enabled)
                    segComp.DrawFront();
            }
        }
    }
}
