/*
 * A medic segment shows a "heal" animation whenever its pillar is below full health. Update
 * switches between default and heal as health changes, skipping updates where the pillar was just
 * damaged or a state change is pending, and lets moving replace healing. SetState turns any
 * request for default into heal while the pillar is hurt.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class MedicSegmentComponent : SegmentComponent
    {
        #region Constructor
        public MedicSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats stats, byte position)
            : base(game, battlepillar, stats, position)
        {
            _position = position;
            Stats = stats;
            _parentBattlepillar = battlepillar;
        }
        #endregion
        #region Update
        public override void Update()
        {
            base.Update();
            if (!_parentBattlepillar.JustDamaged && _newState == null && CurrentState != null && _stateComponent != null)
            {
                if (_parentBattlepillar.Health < _parentBattlepillar.MaxHealth)
                {
                    if (CurrentState.Name == "default")
                        SetState("heal");
                }
                else if (CurrentState.Name == "heal")
                {
                    // At full health SetState passes "default" through unchanged, so this does
                    // leave the heal state.
                    SetState("default");
                }
            }
            // Moving overrides healing.
            if (_parentBattlepillar.CurrentAction == PillarAction.Moving && CurrentState != null && CurrentState.Name == "heal")
            {
                // Runs after the checks above, so when both apply in one update, move wins.
                SetState("move");
            }
        }
        #endregion
        #region State
        public override void SetState(string stateName, bool forceRestart = false, short? startFrame = null)
        {
            if (_parentBattlepillar.Health < _parentBattlepillar.MaxHealth && stateName == "default")
                stateName = "heal";

            base.SetState(stateName, forceRestart, startFrame);
        }
        #endregion
    }
}
