/*
 * Segment component that splits drawing into back and front passes and switches animation states.
 * ApplyNewState takes the pending state and builds a SegmentStateComponent for it. It also clears
 * the child list and applies any requested start frame, wrapping or clamping it to the new state's
 * range. DrawBack and DrawFront forward to that state component only while both it and this
 * component are enabled.
 */
using System.Collections.Generic;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    /// <summary>
    /// A segment in a pillar. Each state gets a SegmentStateComponent, so the parent pillar can draw
    /// every segment's back before any front.
    /// </summary>
    public class BaseSegmentComponent : ElementComponent
    {
        /// <summary>
        /// Segments from the head back: the last segment in the pillar is 0.
        /// </summary>
        protected byte _position;
        /// <summary>
        /// Points at the same object as _stateComponent, but typed so DrawBack and DrawFront can
        /// reach the segment-specific draw calls; stays null until a state has been applied.
        /// </summary>
        protected SegmentStateComponent _segmentStateComponent;

        protected BaseSegmentComponent(BattlepillarsGame game, byte position) : base(game)
        {
            _position = position;
        }

        public void DrawBack()
        {
            // Skips drawing while disabled or before a sprite batch exists; DrawFront has the same
            // guard.
            if (!Enabled || _spriteBatch == null) return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
                _segmentStateComponent.DrawBack();
        }

        public virtual void DrawFront()
        {
            if (!Enabled || _spriteBatch == null) return;

            if (_segmentStateComponent != null && _segmentStateComponent.Enabled)
                _segmentStateComponent.DrawFront();
        }

        protected override void ApplyNewState()
        {
            CurrentState = _newState;
            _newState = null;
            if (CurrentState != null)
            {
                _stateComponent = new SegmentStateComponent(_game, CurrentState, this);
                _segmentStateComponent = _stateComponent as SegmentStateComponent;
                _stateComponent.Setup();
                // A fresh list drops any children built for the previous state.
                _childElementComponents = new List<ElementComponent>();
                if (_newStateStartFrame.HasValue)
                {
                    short startFrame = _newStateStartFrame.Value;
                    // A negative start frame counts back from the end on a looping state: with
                    // MaxFrame 20 and a start of -3 the frame is 17; a non-looping state starts at
                    // 0. Past the end, a start of 25 wraps to 5 when looping, or clamps to 20
                    // otherwise.
                    if (startFrame < 0)
                        startFrame = _stateComponent.Loops ? (short)(_stateComponent.MaxFrame + startFrame) : (short)0;
                    else if (startFrame > _stateComponent.MaxFrame)
                        startFrame = _stateComponent.Loops ? (short)(startFrame - _stateComponent.MaxFrame) : _stateComponent.MaxFrame;
                    _stateComponent.CurrentFrame = startFrame;
                    // The requested start frame is used once, so the next state change starts from
                    // the state component's own frame unless a new one is set.
                    _newStateStartFrame = null;
                }
            }
        }
    }
}
