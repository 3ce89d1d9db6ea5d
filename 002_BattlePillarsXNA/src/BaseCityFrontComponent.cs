/*
 * Draws the front layer of a base, which sits at the lanes' bottom draw order. It picks its
 * defense sprites from the parent base's upgrade levels. Tree-top sprites are tinted by
 * environment, level and team. BaseCityComponent drives it by pushing slow and poison flags and
 * its render color each frame, and the front hides whenever the parent's DrawBase is false.
 * ParentBase must be set before CreateSprite or Draw run, since both use it without a null check.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class BaseCityFrontComponent : UnitComponent
    {
        #region Public Fields
        public BaseCityComponent ParentBase;
        #endregion Public Fields

        #region Constructors
        public BaseCityFrontComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield) { }
        #endregion Constructors

        #region Public Methods
        public override void Setup()
        {
            base.Setup();
            HardCull = false;
        }

        /// <summary>
        /// Copies whatever Top the parent holds at this moment. For the two to match, the parent's
        /// PreFirstCalculations must run first.
        /// </summary>
        public override void PreFirstCalculations()
        {
            if (ParentBase != null)
                Top = ParentBase.Top;

            if (Team != Battlefield.Team1 && _width.HasValue)
                Left = Battlefield.Width - _width.Value;

            base.PreFirstCalculations();
        }

        public override void RefreshChildElement(ElementComponent element)
        {
            base.RefreshChildElement(element);
            // Every refreshed child element gets AltFlip set.
            element.AltFlip = true;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = null;

            int defenseLevel, productionLevel;
            // The Defense level read here is the parent's, so front and base always show the same
            // defense variant.
            ParentBase.UpgradeStats.TryGetValue(BaseUpgradeType.Defense, out defenseLevel);
            ParentBase.UpgradeStats.TryGetValue(BaseUpgradeType.Production, out productionLevel);

            switch (sprite.Type)
            {
                case "defense1":
                    if(defenseLevel == 1)
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                    break;
                case "defense2":
                    if (defenseLevel == 2)
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                    break;
                case "defense3":
                    if (defenseLevel == 3)
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                    break;
                default:
                    spriteComponent = new SpriteComponent(_game, sprite, this);
                    break;
            }

            // Tree-top textures always get a sprite, even when the defense switch above produced
            // none. Their color comes from a table indexed by environment, then by GetTreeColor's
            // result, and they are flagged to ignore the parent's color.
            switch (sprite.Texture)
            {
                case "treetops1":
                case "treetops2":
                    {
                        var level = Battlefield.SetupConditions.Level;
                        var env = Battlefield.SetupConditions.Environment;
                        spriteComponent = new SpriteComponent(_game, sprite, this);
                        spriteComponent.Color = Constants.TreeColor[env][GetTreeColor(Team, level)];
                        spriteComponent.IgnoreParentColor = true;
                    }
                    break;
            }

            if (spriteComponent != null)
            {
                spriteComponent.Setup();
                spriteComponent.HardCull = true;
                _stateComponent.Children.Add(spriteComponent);
            }

            return spriteComponent;
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();

            // Replaces the draw order set by the base class, so the front sorts at the lanes'
            // bottom edge.
            DrawOrder = Battlefield.Lanes.Bottom;
        }

        public override void Draw()
        {
            if (ParentBase.DrawBase)
            {
                base.Draw();
            }
        }

        /// <summary>
        /// Maps a level number to a tree-top color. Some levels give the same color for both teams;
        /// others give one color for Player1 and another for any other team. Example: level 7 gives
        /// Alternate1 for Player1 and Alternate2 otherwise. Unlisted levels give Default. The team
        /// is compared with Team.Player1, not with Battlefield.Team1.
        /// </summary>
        public TreeTopColor GetTreeColor(Team team, short level)
        {
            switch (level)
            {
                case 22:
                case 32:
                    return TreeTopColor.Alternate1;

                case 13:
                case 23:
                case 43:
                    return TreeTopColor.Alternate2;

                case 1:
                case 3:
                case 4:
                case 6:
                case 8:
                case 10:
                case 11:
                case 12:
                case 15:
                case 18:
                case 19:
                case 20:
                case 21:
                case 24:
                case 25:
                case 27:
                case 28:
                case 30:
                case 31:
                case 33:
                case 35:
                case 36:
                case 37:
                case 40:
                case 41:
                case 42:
                case 44:
                case 46:
                case 47:
                case 50:
                    if (team == Team.Player1)
                        return TreeTopColor.Default;
                    else
                        return TreeTopColor.Alternate1;

                case 5:
                case 45:
                    if (team == Team.Player1)
                        return TreeTopColor.Default;
                    else
                        return TreeTopColor.Alternate2;

                case 16:
                case 26:
                    if (team == Team.Player1)
                        return TreeTopColor.Alternate1;
                    else
                        return TreeTopColor.Default;

                case 7:
                case 17:
                    if (team == Team.Player1)
                        return TreeTopColor.Alternate1;
                    else
                        return TreeTopColor.Alternate2;

                case 38:
                case 48:
                    if (team == Team.Player1)
                        return TreeTopColor.Alternate2;
                    else
                        return TreeTopColor.Default;

                case 9:
                case 29:
                case 39:
                case 49:
                    if (team == Team.Player1)
                        return TreeTopColor.Alternate2;
                    else
                        return TreeTopColor.Alternate1;

                default:
                    return TreeTopColor.Default;
            }
        }
        #endregion Public Methods
    }
}
