/*
 * A segment element that builds sprites for its current state. Based on each sprite's type and the
 * skin, it decides whether to create the sprite at all, which texture-renaming function to attach,
 * and whether it joins the back or front draw list of its SegmentStateComponent. DrawBack and
 * DrawFront draw those lists as separate passes, with the hat drawn in the front pass. Frames
 * never advance. ApplyNewState rebuilds the state component and wraps or clamps a requested start
 * frame. The renamer methods derive texture names from the skin, prestige flag and mod level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class PillarBuilderSegmentComponent : ElementComponent
    {
        Skin _skin;
        public SegmentStats Stats;
        public int Index;
        /// <summary>
        /// Typed alias of _stateComponent set by ApplyNewState. CreateSprite dereferences it when
        /// adding sprites, so a state must be applied before sprites are created.
        /// </summary>
        SegmentStateComponent _segmentStateComponent;

        public HatComponent Hat;

        public PillarBuilderSegmentComponent(BattlepillarsGame game, SegmentStats stats, Skin skin) : base(game)
        {
            Stats = stats;
            _skin = skin;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent result = null;
            // Every sprite that is created goes into Children and into exactly one of BackChildren
            // or FrontChildren. Skipped types, skin exclusions and non-prestige cases return null.
            switch (sprite.Type) {
                case "teamsprite":
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = TeamSpriteName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    // The team-coloured sprite becomes the hat's head anchor.
                    if (Hat != null)
                        Hat.SetHead(result, false);
                    break;
                case "helmet":
                    // Skins listed in the Constants exclusion sets get no helmet, eyes or mouth
                    // sprite.
                    if (Constants.NoHelmetSkins.Contains(_skin))
                        break;
                    result = new SpriteComponent(_game, sprite, this);
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
                case "drawlast":
                    result = new SpriteComponent(_game, sprite, this);
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.FrontChildren.Add(result);
                    break;
                case "eyes":
                    if (Constants.NoEyesSkins.Contains(_skin))
                        break;
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = EyesName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
                case "mouth":
                    if (Constants.NoMouthSkins.Contains(_skin))
                        break;
                    result = new SpriteComponent(_game, sprite, this);
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
                case "prestigeswaplevel":
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = PrestigeSwapLevelName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
                case "drawlastprestigeswaplevel":
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = PrestigeSwapLevelName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.FrontChildren.Add(result);
                    break;
                // Mine and prestige-swap sprites share one renamer, which switches the texture
                // only when the segment is prestige.
                case "mine1":
                case "mine2":
                case "mine3":
                case "prestigeswap":
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = PrestigeSwapName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
                case "drawlastprestigeswap":
                    result = new SpriteComponent(_game, sprite, this);
                    result.TextureRenamer = PrestigeSwapName;
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.FrontChildren.Add(result);
                    break;
                case "prestige":
                    // A plain prestige sprite is built like any default back sprite, but only for
                    // prestige segments.
                    if (Stats.Prestige == false)
                        break;
                    goto default;
                case "drawlastprestige":
                    if (Stats.Prestige == false)
                        break;
                    result = new SpriteComponent(_game, sprite, this);
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.FrontChildren.Add(result);
                    break;
                // Shadow and damage sprites are never created for this segment.
                case "shadow":
                    break;
                case "damage":
                    break;
                case "damageeyes":
                    break;
                default:
                    result = new SpriteComponent(_game, sprite, this);
                    result.Setup();

                    _segmentStateComponent.Children.Add(result);
                    _segmentStateComponent.BackChildren.Add(result);
                    break;
            }
            return result;
        }

        /// <summary>
        /// The front pass draws the hat after the front sprites, so it lies on top of them.
        /// </summary>
        public void DrawFront()
        {
            if (!Enabled || _spriteBatch == null)
                return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
                _segmentStateComponent.DrawFront();

            if (Hat != null)
                Hat.Draw();
        }

        /// <summary>
        /// The back pass covers every back-list sprite. Callers can draw all segments' back passes
        /// before their front passes.
        /// </summary>
        public void DrawBack()
        {
            if (!Enabled || _spriteBatch == null)
                return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
                _segmentStateComponent.DrawBack();
        }

        public override void UpdateFrameCounter()
        {
            //don't increment frames
        }

        public override void Update()
        {
            base.Update();

            if (Hat != null)
                Hat.Update();
        }

        /// <summary>
        /// Replaces the state component with a fresh SegmentStateComponent and clears child
        /// elements. A requested start frame is then fitted to 0..MaxFrame. With MaxFrame 10 and
        /// looping, -2 becomes 8 and 13 becomes 3. Without looping they clamp to 0 and 10.
        /// </summary>
        protected override void ApplyNewState()
        {
            CurrentState = _newState;
            _newState = null;
            if (CurrentState != null)
            {
                _stateComponent = new SegmentStateComponent(_game, CurrentState, this);
                _segmentStateComponent = _stateComponent as SegmentStateComponent;
                _stateComponent.Setup();
                _childElementComponents = new List<ElementComponent>();
                if (_newStateStartFrame != null)
                {
                    short startFrame = _newStateStartFrame.Value;
                    if (startFrame < 0)
                    {
                        if (_stateComponent.Loops)
                            startFrame = (short)(_stateComponent.MaxFrame + startFrame);
                        else
                            startFrame = 0;
                    }
                    else if (startFrame > _stateComponent.MaxFrame)
                    {
                        if (_stateComponent.Loops)
                            startFrame -= _stateComponent.MaxFrame;
                        else
                            startFrame = _stateComponent.MaxFrame;
                    }
                    _stateComponent.CurrentFrame = startFrame;
                    _newStateStartFrame = null;
                }
            }
        }

        public string TeamSpriteName(string texture)
        {
            return Constants.GetTeamSprite(_skin, texture);
        }

        /// <summary>
        /// Only the Alien skin changes the name, for example "x" becomes "x_alien".
        /// </summary>
        public string EyesName(string texture)
        {
            switch (_skin) {
                case Skin.Alien:
                    texture += "_alien";
                    break;
                default:
                    break;
            }
            return texture;
        }

        /// <summary>
        /// A prestige segment gets the "_prestige" variant, for example "x" becomes "x_prestige".
        /// </summary>
        public string PrestigeSwapName(string texture)
        {
            if (Stats.Prestige)
                texture += "_prestige";
            return texture;
        }

        /// <summary>
        /// A prestige segment with ModLevel 2 turns "x" into "x_lvl2_prestige". Otherwise the name
        /// is unchanged.
        /// </summary>
        public string PrestigeSwapLevelName(string texture)
        {
            if (Stats.Prestige)
                texture += "_lvl" + Stats.ModLevel + "_prestige";
            return texture;
        }
    }
}
