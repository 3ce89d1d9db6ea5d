/*
 * Renders one preview segment: a horizontally flipped element whose state sprites are sorted into
 * back and front lists, so the owning pillar can draw every segment's back layers before any front
 * layers. Applying a new state creates a SegmentStateComponent and normalizes its start frame.
 * CreateSprite places each sprite in the back or front list of that component, drops shadow and
 * damage sprites, filters helmet, eyes and mouth by skin, and renames textures for skin and
 * prestige. An optional hat, created in Setup from HatType, is anchored to the team sprite and
 * drawn with the front layers.
 */
namespace BattlePillars.XNA
{
    using Jalreza.Core;
    using Jalreza.XNA;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DetailsPreviewSegmentComponent : ElementComponent
    {
        /// <summary>
        /// Skin picks team sprite names and alien eyes, and decides which helmet, eyes and mouth
        /// sprites are skipped.
        /// </summary>
        private Skin _skin;
        /// <summary>
        /// Type, level, prestige flag, mod level and element name of the segment.
        /// </summary>
        public SegmentStats Stats;
        /// <summary>
        /// Position in the owning pillar's children, written by its RefreshChildren.
        /// </summary>
        public int Index;
        /// <summary>
        /// Same object as _stateComponent, typed to reach its back and front child lists.
        /// </summary>
        private SegmentStateComponent _segmentStateComponent;
        /// <summary>
        /// Must be set before Setup, which creates the hat only when this is not None.
        /// </summary>
        public Hat HatType = Hat.None;
        private HatComponent _hat = null;
        public DetailsPreviewSegmentComponent(BattlepillarsGame game, SegmentStats stats, Skin skin = Skin.Green) : base(game)
        {
            this.Stats = stats;
            this._skin = skin;
            // Every preview segment is flipped horizontally.
            this.FlippedHorizontal = true;   
        }

        public override void Setup()
        {
            base.Setup();
            // The hat has no head sprite yet; CreateSprite and RefreshSprite attach it to a sprite
            // later.
            if (this.HatType != Hat.None)
            {
                // head is null here
                this._hat = new HatComponent(_game, this.HatType)
                {
                    ParentElement = this,
                    PositionMethod = 1
                };
                this._hat.Setup();
            }
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            // Stays null, and is returned as null, for skipped types and for sprites filtered out
            // by skin or prestige.
            SpriteComponent spriteBaseComponent = null;
            switch (sprite.Type)
            {
                // Team sprite texture names go through the skin, and this sprite becomes the hat's
                // anchor.
                case "teamsprite":
                    spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                    spriteBaseComponent.TextureRenamer = TeamSpriteName;
                    spriteBaseComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.BackChildren.Add(spriteBaseComponent);

                    if (_hat != null && sprite.Type == "teamsprite")
                    {
                        _hat.SetHead(spriteBaseComponent, false);
                    }
                    break;
                // Helmet, eyes and mouth sprites are left out for skins in the matching Constants
                // lists.
                case "helmet":
                    if (!Constants.NoHelmetSkins.Contains(_skin))
                    {
                        spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                        spriteBaseComponent.Setup();
                        _segmentStateComponent.Children.Add(spriteBaseComponent);
                        _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    }
                    break;
                case "eyes":
                    if (!Constants.NoEyesSkins.Contains(_skin))
                    {
                        spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                        // Eye textures are renamed for the Alien skin.
                        spriteBaseComponent.TextureRenamer = EyesName;
                        spriteBaseComponent.Setup();
                        _segmentStateComponent.Children.Add(spriteBaseComponent);
                        _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    }
                    break;
                case "mouth":
                    if (!Constants.NoMouthSkins.Contains(_skin))
                    {
                        spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                        spriteBaseComponent.Setup();
                        _segmentStateComponent.Children.Add(spriteBaseComponent);
                        _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    }
                    break;
                // Level swap sprites use a renamer that adds level and prestige suffixes; the
                // drawlast variant below goes to the front list instead of the back.
                case "prestigeswaplevel":
                    spriteBaseComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapLevelName, true);
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    break;
                case "drawlastprestigeswaplevel":
                    spriteBaseComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapLevelName, true);
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteBaseComponent);
                    break;
                // Mine sprites share the prestige swap renamer with the prestige swap sprites.
                case "mine1":
                case "mine2":
                case "mine3":
                case "prestigeswap":
                    spriteBaseComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapName, true);
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    break;
                case "drawlastprestigeswap":
                    spriteBaseComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapName, true);
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteBaseComponent);
                    break;
                case "prestige":
                    // Prestige overlays exist only on prestige segments.
                    if (this.Stats.Prestige)
                    {
                        spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                        spriteBaseComponent.Setup();
                        _segmentStateComponent.Children.Add(spriteBaseComponent);
                        _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    }
                    break;
                case "drawlastprestige":
                    if (this.Stats.Prestige)
                    {
                        spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                        spriteBaseComponent.Setup();
                        _segmentStateComponent.Children.Add(spriteBaseComponent);
                        _segmentStateComponent.FrontChildren.Add(spriteBaseComponent);
                    }
                    break;
                // Drawn in the front list regardless of prestige.
                case "drawlast":
                    // outsides prestige
                    spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                    spriteBaseComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteBaseComponent);
                    break;
                // Shadow and damage sprites get no component and are not drawn here.
                case "shadow":
                case "damage":
                case "damageeyes":
                    break;
                // Any other type becomes a plain sprite in the back list.
                default:
                    spriteBaseComponent = new SpriteComponent(_game, sprite, this);
                    spriteBaseComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteBaseComponent);
                    _segmentStateComponent.BackChildren.Add(spriteBaseComponent);
                    break;
            }

            return spriteBaseComponent;
        }

        /// <summary>
        /// The owning pillar calls this after every segment's back layers; the hat is drawn before
        /// the front sprites, so front sprites cover it where they overlap.
        /// </summary>
        public void DrawFront()
        {
            // Skips when disabled or when no sprite batch is set.
            if (!Enabled || _spriteBatch == null) return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
            {
                // draw the front sprites or animations first
                if (this._hat != null)
                    this._hat.Draw();
                _segmentStateComponent.DrawFront();
            }
        }

        public void DrawBack()
        {
            if (!Enabled || _spriteBatch == null) return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
            {
                // draw the back sprites or animations 
                _segmentStateComponent.DrawBack();
            }
        }

        /// <summary>
        /// Adds nothing to the base frame counting.
        /// </summary>
        public override void UpdateFrameCounter()
        {
           
            // normal update here
            base.UpdateFrameCounter();
            
        }

        protected override void ApplyNewState()
        {
            // Takes the pending state and clears it; a null state leaves the old state component
            // in place.
            this.CurrentState = this._newState;
            this._newState = null;
            if (this.CurrentState != null)
            {
                this._stateComponent = new SegmentStateComponent(this._game, this.CurrentState, this);
                // The typed field is assigned before Setup; CreateSprite dereferences it.
                this._segmentStateComponent = this._stateComponent as SegmentStateComponent;
                this._stateComponent.Setup();
                // The child element list starts empty for each new state.
                this._childElementComponents = new List<ElementComponent>();
                if (this._newStateStartFrame.HasValue)
                {
                    short startFrame = this._newStateStartFrame.Value;
                    // A negative start counts back from MaxFrame when the state loops, e.g. -2
                    // with MaxFrame 10 gives 8, and falls to 0 otherwise.
                    if (startFrame < 0)
                    {
                        if (this._stateComponent.Loops)
                        {
                            startFrame = (short)(this._stateComponent.MaxFrame + startFrame);
                        }
                        else
                        {
                            startFrame = 0;
                        }
                    }
                    else if (startFrame > this._stateComponent.MaxFrame)
                    {
                        // A start past MaxFrame wraps once when looping, e.g. 13 with MaxFrame 10
                        // gives 3, and clamps to MaxFrame otherwise.
                        if (this._stateComponent.Loops)
                        {
                            startFrame -= this._stateComponent.MaxFrame;
                        }
                        else
                        {
                            startFrame = this._stateComponent.MaxFrame;
                        }
                    }
                    this._stateComponent.CurrentFrame = startFrame;
                    // The requested frame is used once and then cleared.
                    this._newStateStartFrame = null;
                }
            }
        }

        public string TeamSpriteName(string texture)
        {
            // The skin-specific name comes from Constants.GetTeamSprite.
            return Constants.GetTeamSprite(this._skin, texture);
        }

        public string EyesName(string texture)
        {
            // Only the Alien skin changes eye textures, e.g. eyes becomes eyes_alien.
            if (this._skin == Skin.Alien)
            {
                texture += "_alien";
            }
            return texture;
        }

        public string PrestigeSwapLevelName(string texture)
        {
            if (this.Stats.Prestige)
            {
                // On prestige segments, base with ModLevel 2 becomes base_lvl2_prestige; other
                // segments keep the name.
                texture = texture + "_lvl" + Stats.ModLevel + "_prestige";
            }
            return texture;
        }

        public string PrestigeSwapName(string texture)
        {
            if (this.Stats.Prestige)
            {
                // On prestige segments base becomes base_prestige.
                texture = texture + "_prestige";
            }
            return texture;
        }

        public override void Update()
        {
            base.Update();

            // Restarts the default state each time it finishes, so the head, which the owning
            // pillar keeps in default, keeps animating.
            if (this.IsState("default") && this._stateComponent.Finished)
            {
                this.SetState("default", true);
            }

            // The hat is not a child of the owning group, so it is updated here.
            if (this._hat != null)
                this._hat.Update();
        }

        public override void RefreshSprite(SpriteComponent sprite)
        {
            base.RefreshSprite(sprite);
            // After the base refresh the hat is re-anchored: to the team sprite with false, or to
            // any sprite whose tile file name contains dev with true.
            if (_hat != null)
            {
                if (sprite.Type == "teamsprite")
                {
                    _hat.SetHead(sprite, false);
                }
                else if (sprite.Image.SpriteTile.File.Contains("dev"))
                {
                    _hat.SetHead(sprite, true);
                }
            }
        }
    }
}
