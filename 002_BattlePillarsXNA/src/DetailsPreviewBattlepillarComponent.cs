/*
 * Shows a preview pillar as a row of segment components that starts from a single head and grows
 * or shrinks as segments are queued. AddSegment and RemoveSegment only queue changes. Update then
 * applies queued removals, then additions, re-lays out the row with RefreshChildren, swaps the
 * head for one of the right level when flagged, and holds each segment in a still pose before
 * updating it. Draw paints every child's back layers before any front layers. Setup must run
 * before the other methods, since it creates the queues and fetches the stat manager.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
    // new battlepillar refers to single instance of battlepillar
    public class DetailsPreviewBattlepillarComponent : ComponentGroup
    {
        /// <summary>
        /// Builds head stats in NewBattlepillar and SetHead; fetched from the game services in
        /// Setup.
        /// </summary>
        private SegmentStatManager _statManager;

        public Rectangle WorldRectangle;
        /// <summary>
        /// Segments built by AddSegment wait here until the next Update appends them to Children.
        /// </summary>
        List<DetailsPreviewSegmentComponent> _segmentsToAdd;
        /// <summary>
        /// Child indices queued by RemoveSegment; duplicates are rejected there and the list is
        /// emptied once Update applies it.
        /// </summary>
        List<int> _segmentsToRemove;
        /// <summary>
        /// _position is the left and top of the row and moves left as segments are added;
        /// _initPosition restores it in NewBattlepillar.
        /// </summary>
        Vector2 _position, _initPosition;

        /// <summary>
        /// Set by RemoveSegment so the next Update rechecks the head level after removals and
        /// additions.
        /// </summary>
        bool CheckHeads = false;

        /// <summary>
        /// Horizontal spacing between segments, and also the width each segment is scaled to in
        /// RefreshChildren.
        /// </summary>
        readonly float _segmentOffset = (float)new ScreenUnit(48);

        private Skin _skin;
        public Hat Hat;
        
        public DetailsPreviewBattlepillarComponent(BattlepillarsGame game, Vector2 position) : base(game)
        {
            _position = position;
            _initPosition = position;
            this.Hat = Constants.GetHatFromSkin(_skin);
        }

        public override void Setup()
        {
            base.Setup();
            _segmentsToRemove = new List<int>();
            _segmentsToAdd = new List<DetailsPreviewSegmentComponent>();
            _statManager = _game.Services.GetService<SegmentStatManager>();
            // Only X and Y of WorldRectangle come from the starting position; later moves of
            // _position do not update them.
            this.WorldRectangle.X = (int)_position.X;
            this.WorldRectangle.Y = (int)_position.Y;

            // Needs _statManager, so it runs after the service lookup.
            NewBattlepillar();
        }

        public override void Update()
        {
            // do removals
            if (_segmentsToRemove.Count > 0)
            {
                // Each queued index is removed in queue order from the current Children, so an
                // earlier removal shifts what later indices point to; indices past the end and
                // non-segment children are skipped.
                foreach (int index in _segmentsToRemove)
                {
                    if (index < Children.Count)
                    {
                        var component = Children[index] as DetailsPreviewSegmentComponent;
                        if (component != null)
                        {
                            Children.RemoveAt(index);
                        }
                    }
                }
                _segmentsToRemove.Clear();
                // Recomputes position, scale and Index for the remaining segments.
                RefreshChildren();
            }

            // do additions
            if (_segmentsToAdd.Count > 0)
            {
                foreach (var component in _segmentsToAdd)
                {
                    Children.Add(component);
                }
                _segmentsToAdd.Clear();
                // Lays the appended segments out at the end of the row.
                RefreshChildren();
            }

            // check heads
            if (CheckHeads)
            {
                // Runs after removals and additions so the level is judged on the final child
                // count.
                SetHead();
                CheckHeads = false;
            }

            // finally update
            for (int i = Children.Count - 1; i >= 0; i--)
            {
                var component = Children[i] as DetailsPreviewSegmentComponent;
                if (component != null)
                {
                    // Any segment not already stopped or in default is pushed back: body segments
                    // to the stopped state and the head to default, so the preview shows no other
                    // animations.
                    if (component.CurrentState != null && component.CurrentState.Name != "stopped" && component.CurrentState.Name != "default")
                    {
                        if (component.Stats.Type != SegmentType.BasicHead)
                        {
                            component.SetState("stopped", true, 4);
                        }
                        else
                        {
                            component.SetState("default", false);
                        }
                    }
                    component.Update();
                }
            }
        }

        public override void Draw()
        {
            // Update plays the animations
            // but in order to draw, we need to draw front and back separately to sort the back,segment,front layers properly

            for (int i = Children.Count - 1; i >= 0; i--)
            {
                // First pass, last child to first: segments draw only their back layers and other
                // children draw whole, so lower-index segments' backs land on top of higher-index
                // ones.
                if (Children[i].Enabled)
                {
                    var component = Children[i] as DetailsPreviewSegmentComponent;
                    // component will be  null if it is bodyShadow and other temporary objects
                    if (component != null)
                        component.DrawBack();
                    else
                        Children[i].Draw();
                }
            }

            // Second pass, first child to last: front layers of every segment go over all the back
            // layers drawn above.
            foreach (var component in Children)
            {
                if (component != null && component.Enabled)
                {
                    (component as DetailsPreviewSegmentComponent).DrawFront();
                }
            }
        }

        public void AddSegment(SegmentStats segmentStats)
        {
            // Nothing is added until a head exists; NewBattlepillar supplies it.
            if (Children.Count == 0)
                return;

            DetailsPreviewSegmentComponent newSegment = new DetailsPreviewSegmentComponent(_game as BattlepillarsGame, segmentStats, _skin)
            {
                ElementFile = segmentStats.ElementName
            };
            newSegment.Setup();
            
            _segmentsToAdd.Add(newSegment);

            // Each segment after the first queued in the same batch shifts the row start left by
            // 22 screen units; only NewBattlepillar resets _position.
            if (_segmentsToAdd.Count > 1)
                _position.X -= (int)new ScreenUnit(22);
        }

        private void SetHead()
        {
            int level;
            // Head level follows the total child count: below Level2HeadSegmentCount it is 1,
            // below Level3HeadSegmentCount it is 2, otherwise 3.
            if (Children.Count < Constants.Level2HeadSegmentCount)
                level = 1;
            else if (Children.Count < Constants.Level3HeadSegmentCount)
                level = 2;
            else
                level = 3;

            // The head is the segment of type BasicHead, wherever it sits among the children.
            var head = Children.OfType<DetailsPreviewSegmentComponent>().LastOrDefault(c => c.Stats.Type == SegmentType.BasicHead);
            // The replacement head is appended at the end.
            if (head.Stats.Level != level && head.Index < Children.Count)
            {
                // The old head is removed at the Index last set by RefreshChildren, and the
                // replacement is appended at the end, so RefreshChildren must run again to
                // renumber and place every segment.
                Children.RemoveAt(head.Index);
                var stats = _statManager.MakeStats(SegmentType.BasicHead, Team.Player1, level, true, _skin);
                var newHead = new DetailsPreviewSegmentComponent(_game as BattlepillarsGame, stats, _skin)
                {
                    ElementFile = stats.ElementName
                };
                newHead.Setup();
                Children.Add(newHead);
                RefreshChildren();
            }
        }

        public void RemoveSegment(int index)
        {
            // Out-of-range and already queued indices are ignored, but the head check is flagged
            // in every case.
            if (index < Children.Count && !_segmentsToRemove.Contains(index))
            {
                _segmentsToRemove.Add(index);
            }
            CheckHeads = true;
        }

        public void RefreshChildren()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                var component = Children[i] as DetailsPreviewSegmentComponent;
                if (component != null)
                {
                    // this position is different for previewing the ships
                    component.Top = _position.Y;
                    // Segment i sits at _position.X + i * _segmentOffset; with an offset of 48,
                    // for example, the third segment (i = 2) starts 96 to the right.
                    component.Left = _position.X + i * _segmentOffset;

                    // Scales each segment so its width equals the offset, e.g. an offset of 48
                    // over a pre-scaled width of 96 gives 0.5 on both axes.
                    float _scale = _segmentOffset / component.PreScaledWidth;
                    component.ScaleX = _scale;
                    component.ScaleY = _scale;

                    // SetHead relies on this Index to find the head's slot.
                    component.Index = i;
                    
                    Children[i] = component;
                }
            }
        }

        public void NewBattlepillar(Skin skin = Skin.Green)
        {
            // Resets the hat, row position and children; _skin is set before the head stats are
            // made because MakeStats and the segment both take it.
            this.Hat = Constants.GetHatFromSkin(skin);
            _position = _initPosition;
            Children.Clear();
            _skin = skin;

            // start a new pillar with a head segment

            SegmentStats stats = _statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, _skin);

            // Only this first head gets HatType, and it is set before Setup, which creates the hat
            // from it.
            DetailsPreviewSegmentComponent segment = new DetailsPreviewSegmentComponent(_game as BattlepillarsGame, stats, _skin)
            {
                ElementFile = stats.ElementName,
                HatType = this.Hat
            };

            segment.Setup();
            Children.Add(segment);
            RefreshChildren();

        }
    }
}
