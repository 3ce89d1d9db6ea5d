/*
 * Shows one cocoon on the raid setup tree. While unhatched it draws an empty cocoon plus a fill
 * sprite whose height follows Progress; once hatched it draws only a butterfly.
 * RaidSetupTreeComponent creates each cocoon, sets Hatched and Progress, and calls Refresh as time
 * passes. Refresh makes the cocoon hatched once Progress reaches 1 and then switches the state.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class RaidSetupCocoonComponent : ElementComponent
    {
        public bool Hatched;
        public float Progress;
        RaidSetupTreeComponent _tree;
        /// <summary>
        /// Fill's top offset at Progress 0; maxProgressTopMargin is the offset at Progress 1.
        /// </summary>
        float minProgressTopMargin = new ScreenUnit(89);
        float maxProgressTopMargin = new ScreenUnit(32);
        public RaidSetupCocoonComponent(BattlepillarsGame game, RaidSetupTreeComponent tree)
            : base(game)
        {
            _tree = tree;
        }

        public override void Setup()
        {
            // Refresh runs before base.Setup, while no state component exists yet, so here it only
            // normalises Progress and Hatched; InitialStateName then picks the starting state.
            Refresh();
            if (Hatched)
            {
                InitialStateName = "hatched";
            }
            base.Setup();
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            var spriteComponent = new SpriteComponent(_game, sprite, this);

            switch (sprite.Type)
            {
                case "unfilled":
                    if (Hatched) return null;
                    break;
                case "filled":
                    if (Hatched) return null;

                    spriteComponent.WTFMargins = true;

                    // Lerp moves the fill's top from the Progress-0 margin toward the Progress-1
                    // margin. Progress 0 gives exactly the min margin and Progress 1 exactly the
                    // max margin, which the two checks below snap to ScreenUnit(92) and 0.
                    spriteComponent.Top = (int)MathHelper.Lerp(minProgressTopMargin, maxProgressTopMargin, Progress);

                    if (spriteComponent.Top >= minProgressTopMargin)
                    {
                        spriteComponent.Top = new ScreenUnit(92);
                    }

                    if (spriteComponent.Top <= maxProgressTopMargin)
                    {
                        spriteComponent.Top = 0;
                    }
                    break;
                case "butterfly":
                    if (!Hatched) return null;
                    break;
            }

            if (spriteComponent != null)
            {
                spriteComponent.Setup();
                _stateComponent.Children.Add(spriteComponent);
                RefreshSprite(spriteComponent);
            }

            return spriteComponent;
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();

            if (IsState("hatched"))
            {
                // Random start frame, so hatched butterflies do not animate in step.
                StateComponent.CurrentFrame = (short) _random.Next(0, StateComponent.MaxFrame);
            }
        }

        public void Refresh()
        {

            // Once hatched the cocoon stays hatched: Progress is pinned at 1 and is never lowered
            // here.
            if (Progress >= 1 || Hatched)
            {
                Progress = 1;
                Hatched = true;
            }
            if (_stateComponent == null) return;
            if (!Hatched)
            {
                SetState("default", true);
                return;
            }

            SetState("hatched", false);
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
