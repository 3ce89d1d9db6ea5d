/*
 * Base behaviour for the segments of a battlepillar, holding the parent pillar and the segment's
 * stats. CreateSprite turns each sprite definition into a component and picks a texture renamer
 * from the pillar's skin or the segment's prestige. It skips types that the skin, hat or prestige
 * rule out, files the rest in the back or front draw list, and passes each to RefreshSprite, which
 * subclasses override to grab the sprites they drive. Update keeps the shadow on the ground while
 * the pillar is blown back, UpdateFrameCounter ties animation speed to the pillar's SpeedMod, and
 * Kill plays the death sound and splat.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class SegmentComponent : BaseSegmentComponent
    {
        #region Fields
        protected BattlepillarComponent _parentBattlepillar;
        protected SpriteComponent _shadow;
        /// <summary>
        /// The shadow's ground position in world space, refreshed on every update while the pillar
        /// is not blown back.
        /// </summary>
        float _shadowInitY;
        /// <summary>
        /// Top of the first shadow sprite ever created; later shadow sprites are reset to this
        /// value.
        /// </summary>
        protected float? _shadowInitTop;
        /// <summary>
        /// Blown-back flag from the previous update, used to restore the shadow once when the
        /// pillar lands.
        /// </summary>
        bool _wasBlownBack;
        public SegmentStats Stats;
        #endregion
        #region Properties
        public BattlepillarComponent ParentBattlepillar
        {
            get { return _parentBattlepillar; }
        }
        #endregion
        #region Constructor
        public SegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats stats, byte position)
            : base(game, position)
        {
            Stats = stats;
            _parentBattlepillar = battlepillar;
        }
        #endregion
        #region Setup
        public override void Setup()
        {
            base.Setup();

            SetState("move");
        }
        #endregion
        #region CreateSprite
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            // Stays null for types skipped by skin, hat or prestige, and null is then returned
            // without a refresh.
            SpriteComponent spriteComponent = null;
            switch (sprite.Type)
            {
                case "teamsprite":
                    // Every created sprite goes into Children and into BackChildren, except the
                    // drawlast types, which go into FrontChildren instead.
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, TeamSpriteName, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "hurteyes":
                    // Skins in NoEyesSkins get no eyes, hurt eyes or damage eyes sprites at all.
                    if (Constants.NoEyesSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, HurtEyesName, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "damageeyes":
                    if (Constants.NoEyesSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    // Damage sprites are built directly rather than through the builder, with
                    // HardCull set and Setup called here.
                    spriteComponent = new SegmentDamageSpriteComponent(_game, sprite, this);
                    spriteComponent.TextureRenamer = EyesName;
                    spriteComponent.HardCull = true;
                    spriteComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "damage":
                    spriteComponent = new SegmentDamageSpriteComponent(_game, sprite, this);
                    spriteComponent.HardCull = true;
                    spriteComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "shadow":
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    // Only the first shadow's Top is kept, so sprites rebuilt later are snapped
                    // back to that value in RefreshSprite.
                    if (!_shadowInitTop.HasValue)
                        _shadowInitTop = spriteComponent.Top;
                    break;
                case "helmet":
                    // Helmets appear only when the pillar wears no hat, since AllowsDefaultHat
                    // returns true for Hat.None alone, and never on skins listed in NoHelmetSkins.
                    if (!AllowsDefaultHat(_parentBattlepillar.Hat) || Constants.NoHelmetSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "drawlast":
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteComponent);
                    break;
                case "eyes":
                    if (Constants.NoEyesSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, EyesName, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "mouth":
                    if (Constants.NoMouthSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "openmouth":
                    if (Constants.NoOpenMouthSkins.Contains(_parentBattlepillar.Skin))
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "prestige":
                    // Prestige sprites exist only on prestige segments, while the swap types are
                    // always created and only their texture changes with prestige.
                    if (!Stats.Prestige)
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "drawlastprestige":
                    if (!Stats.Prestige)
                        break;
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteComponent);
                    break;
                case "prestigeswaplevel":
                    // With prestige, this turns a texture such as "x" at ModLevel 2 into
                    // "x_lvl2_prestige".
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapLevelName, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "drawlastprestigeswaplevel":
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapLevelName, true);
                    // Only the draw-last swap types call Setup on the builder's component here.
                    spriteComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteComponent);
                    break;
                case "mine1":
                case "mine2":
                case "mine3":
                // The three mine sprites fall through to the prestige swap case, so prestige
                // segments use the "_prestige" mine textures.
                case "prestigeswap":
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapName, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
                case "drawlastprestigeswap":
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, PrestigeSwapName, true);
                    spriteComponent.Setup();
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.FrontChildren.Add(spriteComponent);
                    break;
                default:
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, true);
                    _segmentStateComponent.Children.Add(spriteComponent);
                    _segmentStateComponent.BackChildren.Add(spriteComponent);
                    break;
            }
            // RefreshSprite runs after the sprite is filed in its draw lists, so overrides receive
            // it already registered.
            if (spriteComponent != null) RefreshSprite(spriteComponent);
            return spriteComponent;
        }

        public override void RefreshSprite(SpriteComponent spriteComponent)
        {
            // Re-applies the remembered shadow Top and, while the pillar is blown back, stops
            // animation from moving the shadow.
            if (spriteComponent.Type == "shadow")
            {
                _shadow = spriteComponent;
                if (_shadowInitTop.HasValue)
                    _shadow.Top = _shadowInitTop.Value;
                if (_parentBattlepillar.BlownBack)
                    spriteComponent.IgnoreAnimation = true;
            }
        }
        #endregion
        #region SpriteName
        public string TeamSpriteName(string texture)
        {
            return Constants.GetTeamSprite(_parentBattlepillar.Skin, texture);
        }
        public string EyesName(string texture)
        {
            // Alien skins use alien eye textures, except for "eyes_death", which every skin
            // shares.
            if (texture != "eyes_death")
            {
                switch (_parentBattlepillar.Skin)
                {
                    case Skin.Alien:
                        texture += "_alien";
                        break;
                    default:
                        break;
                }
            }
            return texture;
        }
        public string PrestigeSwapName(string texture)
        {
            if (Stats.Prestige)
                texture += "_prestige";
            return texture;
        }
        public string PrestigeSwapLevelName(string texture)
        {
            if (Stats.Prestige)
                texture += "_lvl" + Stats.ModLevel + "_prestige";
            return texture;
        }
        public string HurtEyesName(string texture)
        {
            // Appends a skin-specific suffix; some skins share one (CoolRobot, Mummy and Silver
            // all use "_mummy"), and skins not listed keep the plain texture.
            switch (_parentBattlepillar.Skin)
            {
                case Skin.Frost:
                    texture += "_frost";
                    break;
                case Skin.Shaman:
                    texture += "_shaman";
                    break;
                case Skin.Alien:
                    texture += "_alien";
                    break;
                case Skin.Bronze:
                    texture += "_bronze";
                    break;
                case Skin.CoolRobot:
                case Skin.Mummy:
                case Skin.Silver:
                    texture += "_mummy";
                    break;
                case Skin.Dragon:
                    texture += "_dragon";
                    break;
                case Skin.EvilRobot:
                    texture += "_evilrobot";
                    break;
                case Skin.Freedom:
                case Skin.TribalBlue:
                    texture += "_blue";
                    break;
                case Skin.Gold:
                    texture += "_gold";
                    break;
                case Skin.Jungle:
                case Skin.Junk:
                case Skin.Red:
                    texture += "_red";
                    break;
                case Skin.Purple:
                    texture += "_purple";
                    break;
                case Skin.Spooky:
                    texture += "_spooky";
                    break;
                case Skin.SpiderWeb:
                    texture += "_spiderweb";
                    break;
                case Skin.Tiger:
                    texture += "_tiger";
                    break;
                case Skin.TribalRed:
                    texture += "_tribalred";
                    break;
                case Skin.TribalBlack:
                    texture += "_tribalblack";
                    break;
                case Skin.Wall:
                    texture += "_wall";
                    break;
            }
            return texture;
        }
        #endregion
        #region Transposition
        public virtual void Kill()
        {
            // Random.Next(1, 4) excludes 4, so one of pop1, pop2 or pop3 is played.
            _soundManager.PlaySound("pop" + _random.Next(1, 4), Center);
            Enabled = false;
            _parentBattlepillar.Battlefield.DeathSplatManager.SpawnDeathSplat(Center, _parentBattlepillar.Skin, _parentBattlepillar.DrawOrder);
        }
        #endregion
        #region Update
        public override void UpdateFrameCounter()
        {
            // A timer at exactly zero advances a frame on the first update.
            if (_frameTimer == 0)
            {
                IncrementFrame();
            }
            else if (_frameTimer > _frameDuration)
            {
                // At most one frame advances per update, and the overshoot is carried over in the
                // timer.
                IncrementFrame();
                _frameTimer -= _frameDuration;
            }
            // Animation runs at 34% speed plus 66% of SpeedMod: a SpeedMod of 0 gives 0.34 times
            // real time, 1 gives 1.0 and 2 gives 1.66.
            _frameTimer += _game.Elapsed * (0.34f + _parentBattlepillar.SpeedMod * 0.66f);
        }
        public override void Update()
        {
            // Nothing here runs until a shadow sprite exists and its initial Top is known.
            if (_shadow != null && _shadowInitTop.HasValue)
            {
                if (_parentBattlepillar.BlownBack)
                {
                    // Holds the shadow at its world Y while the segment moves. With an initial Top
                    // of 30 and a world Top of 200 the ground is at 230, so when the segment rises
                    // to 150 the shadow's Top becomes 80.
                    _shadow.Top = _shadowInitY - WorldRectangle.Top;
                    _shadow.IgnoreAnimation = true;
                }
                else
                {
                    // Runs only on the first update after the blow-back ends, restoring the
                    // shadow's offset and animation.
                    if (_wasBlownBack)
                    {
                        _shadow.Top = _shadowInitTop.Value;
                        _shadow.IgnoreAnimation = false;
                    }
                    // Recomputed on every normal update, so the next blow-back starts from the
                    // current ground level.
                    _shadowInitY = _shadowInitTop.Value + WorldRectangle.Top;
                }
                _wasBlownBack = _parentBattlepillar.BlownBack;
            }
            base.Update();
        }
        #endregion
        #region Hats
        protected static bool AllowsDefaultHat(Hat hat)
        {
            // Only Hat.None allows the default helmet; Wizard and every other hat return false.
            switch (hat)
            {
                case Hat.None:
                    return true;
                case Hat.Wizard:
                    return false;
            }
            return false;
        }
        #endregion
    }
}
