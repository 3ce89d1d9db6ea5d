/*
 * Base used in the endless mode; the constructor throws unless the battlefield is an
 * EndlessGameState. Its health bar is hidden, and its Hurt override does not call the base Hurt,
 * so a hit only flashes the base and adds to the endless score.
 */
using System;
using System.Collections.Generic;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class EndlessBaseCityComponent : BaseCityComponent
    {
        private EndlessGameState _endless;

        public EndlessBaseCityComponent(BattlepillarsGame game, BaseCityFrontComponent frontElement, Team team, 
                                        BattlefieldGameState battlefield, Dictionary<BaseUpgradeType, int> upgradeStats) :
            base(game, frontElement, team, battlefield, upgradeStats)
        {
            _endless = battlefield as EndlessGameState;
            if (_endless == null) throw new Exception("Endless bases require endless battlefields");
        }

        public override void Setup()
        {
            base.Setup();
            HealthBar.Enabled = false;
        }

        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            // Zero or negative damage neither flashes the base nor scores.
            if (damage<=0) return;
            _justDamaged = true;
            _hurtCounter = .15f;
            CalculateRenderColor();
            // Ten points per point of damage, rounded: a 4.56 hit scores 46.
            _endless.Score += (int)Math.Round(damage * 10);
        }
    }
}
