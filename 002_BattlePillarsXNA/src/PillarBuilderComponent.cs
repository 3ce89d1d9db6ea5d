/*
 * Assembles one team's battlepillar on screen before launch. Children hold segment components laid
 * out left to right, with the head last; new segments are inserted at index 0, so they appear at
 * the front. AddSegment and RemoveSegment only queue changes. Update applies removals, then
 * additions, then re-checks the head's level before updating the children. PillarCost adds up the
 * costs of segments queued through AddSegment and drives both the launch check and the progress
 * bar. LaunchBattlepillar hands the segment stats to the battlefield and starts a fresh pillar
 * that has only a head.
 */
using System.Collections.Generic;
using System.Linq;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;

namespace BattlePillars.XNA
{
    public class PillarBuilderComponent : ComponentGroup
    {
        private SoundManager _sfxManager;
        private SegmentStatManager _statManager;
        private SaveGameManager _saveGameManager;
        private ScreenManager _screenManager;

        /// <summary>
        /// Only X, Y and Width are set here: the pillar's top-left anchor and its span to the right
        /// edge of the last child.
        /// </summary>
        public Rectangle WorldRectangle = new Rectangle();

        private BattlefieldGameState _battlefield;

        private List<PillarBuilderSegmentComponent> _segmentsToAdd;
        private List<int> _segmentsToRemove;
        
        private Vector2 _position;
        private bool _readyForLaunch;

        private Team _team;

        private Skin _skin;

        public int PillarCost;

        public bool ReadyForLaunch
        {
            get { return _readyForLaunch; }
        }

        private float _progress;
        private ProgressBar _progressBar;
        private float _scaleRatio = 1f;

        private FloaterTextComponent _buzzText;
        /// <summary>
        /// Set when a non-head segment is added or a removal is queued; Update then calls SetHead
        /// once, after the queues have been applied.
        /// </summary>
        private bool CheckHeads;

        private HatComponent _hat;

        public PillarBuilderComponent(BattlepillarsGame game, Vector2 position, Team team, BattlefieldGameState battlefield)
            : base(game)
        {
            _sfxManager = _game.Services.GetService<SoundManager>();
            _statManager = _game.Services.GetService<SegmentStatManager>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _screenManager = _game.Services.GetService<ScreenManager>();

            // ExtraSmallRatio, when present, scales every offset and size below; otherwise the
            // ratio stays 1.
            if (_screenManager.ExtraSmallRatio != null)
            {
                _scaleRatio = (float)_screenManager.ExtraSmallRatio;
            }

            // Position is an offset left of screen center and up from the bottom edge: (100, 50)
            // at ratio 1 gives an anchor at center.X − 100, height − 50.
            _position = new Vector2(Screen.Center.X - position.X * _scaleRatio, Jalreza.Core.Screen.Height - position.Y * _scaleRatio);
            _battlefield = battlefield;
            _team = team;
            _skin = _saveGameManager.GetTeamSkin(_team, _battlefield is MultiplayerGameState);

            // _segmentOffset has a field initializer, so it is already set here even though it is
            // declared further down; the bar spans about seven segment widths times 0.695.
            _progressBar = new ProgressBar(_game, new Vector2(_segmentOffset * 7 * .695f * _scaleRatio, (float)new Jalreza.Core.ScreenUnit(10f) * _scaleRatio));

            _buzzText = new FloaterTextComponent(_game) { Start = new Vector2(_position.X, _position.Y - (float)new Jalreza.Core.ScreenUnit(48f) * _scaleRatio) };

            Hat hat = Constants.GetHatFromSkin(_skin);
            if (hat != Hat.None)
            {
                _hat = new HatComponent(_game, hat);
            }
        }

        public override void Setup()
        {
            base.Setup();

            _segmentsToRemove = new List<int>();
            _segmentsToAdd = new List<PillarBuilderSegmentComponent>();

            WorldRectangle.X = (int)_position.X;
            WorldRectangle.Y = (int)_position.Y;

            _progressBar.UpdatePosition(new Vector2(_position.X + (float)new Jalreza.Core.ScreenUnit(80f) * _scaleRatio, _position.Y + (float)new Jalreza.Core.ScreenUnit(60f) * _scaleRatio));

            _buzzText.Setup();
            // Setup creates the queues and the first head; Update and AddSegment rely on both, so
            // Setup must run first.
            NewBattlepillar();

            if (_hat != null)
            {
                _hat.Setup();
            }
        }

        public override void Update()
        {

            // Removals are applied before additions, because additions insert at index 0 and would
            // shift the queued indices.
            if(_segmentsToRemove.Count > 0)
            {
                foreach (int index in _segmentsToRemove)
                {
                    if (index < Children.Count)
                    {
                        PillarBuilderSegmentComponent seg = Children[index] as PillarBuilderSegmentComponent;
                        
                        if(seg != null)
                        {
                            // A segment's cost is released only when its removal is applied, not
                            // when it is queued.
                            PillarCost -= seg.Stats.Cost;
                            Children.RemoveAt(index);
                        }
                    }
                }
                _segmentsToRemove.Clear();
                RefreshChildren();
            }

            if (_segmentsToAdd.Count > 0)
            {
                foreach (PillarBuilderSegmentComponent seg in _segmentsToAdd)
                {
                    // Inserting each segment at index 0 puts later queued segments in front of
                    // earlier ones and keeps the head last.
                    Children.Insert(0, seg);
                }
                
                _segmentsToAdd.Clear();

                RefreshChildren();
            }

            if (CheckHeads)
            {
                SetHead();
                CheckHeads = false;
            }

            _readyForLaunch = _battlefield.BattlepillarCostCheck(PillarCost, _team);

            if (PillarCost > 0)
            {
                // With 30 leaves and a cost of 120, the bar fills to 0.25; having more leaves than
                // the cost clamps it at 1.
                _progress = ((float)_battlefield.Leaves[_team]) / ((float)PillarCost);
                if (_progress > 1f)
                {
                    _progress = 1f;
                }

                _progressBar.UpdatePercent(_progress);
            }
            else
            {
                _progressBar.UpdatePercent(0f);
            }

            for (int i = Children.Count - 1; i >= 0; i--)
            {
                PillarBuilderSegmentComponent child = Children[i] as PillarBuilderSegmentComponent;
                if(child != null)
                {
                    child.Update();
                }
            }

            // Fewer than two children means only the head is present, and that blocks launch
            // whatever the cost check returned.
            if (Children.Count < 2)
            {
                _readyForLaunch = false;
            }

            _buzzText.Update();
        }

        public override void Draw()
        {
            // Backs are drawn from the front segment to the head, then fronts from the head back
            // to the front, so the front segment's front layer ends up on top; other children draw
            // normally in this first pass.
            foreach (BaseGameComponent child in Children)
            {
                if (!child.Enabled)
                {
                    continue;
                }

                PillarBuilderSegmentComponent component = child as PillarBuilderSegmentComponent;
                if (component != null)
                {
                    component.DrawBack();
                    continue;
                }

                child.Draw();
            }

            for (int i = Children.Count - 1; i >= 0; i--)
            {
                PillarBuilderSegmentComponent child = Children[i] as PillarBuilderSegmentComponent;
                if (child != null && child.Enabled)
                {
                    child.DrawFront();
                }
            }

            _progressBar.Draw();
            _buzzText.Draw();
        }

        public void AddSegment(SegmentStats segmentStats)
        {
            if (Children.Count == 0)
            {
                return;
            }

            // Counting queued additions caps the pillar at 8 children, head included.
            if (Children.Count + _segmentsToAdd.Count < 8)
            {
                // Heads skip the battlefield's add check.
                if(segmentStats.Category == SegmentCategory.Head || _battlefield.AddSegmentCheck(segmentStats, _team))
                {
                          
                    PillarBuilderSegmentComponent segment = new PillarBuilderSegmentComponent(_game as BattlepillarsGame, segmentStats, _skin);
                    segment.ElementFile = segmentStats.ElementName;
                    segment.Setup();
                    
                    if (segmentStats.Category != SegmentCategory.Head)
                    {
                        // Only non-head segments get a click handler, so only they can be removed
                        // by clicking.
                        segment.OnClickAction = SegmentClicked;
                        
                    }

                    // Cost is counted when the segment is queued, so a second AddSegment in the
                    // same frame already sees it.
                    PillarCost += segmentStats.Cost;

                    _segmentsToAdd.Add(segment);
                    if (segment.Stats.Category != SegmentCategory.Head)
                    {
                        _buzzText.Show(segmentStats.BuzzText, true);
                        CheckHeads = true;
                    }
                }
            }
        }

        private void SetHead()
        {
            int headLev;
            // The head's level steps up as the child count reaches the two constant thresholds;
            // the count already reflects the changes applied this frame.
            if (Children.Count < Constants.Level2HeadSegmentCount)
            {
                headLev = 1;
            }
            else if (Children.Count < Constants.Level3HeadSegmentCount)
            {
                headLev = 2;
            }
            else
            {
                headLev = 3;
            }

            // The head is taken to be the last child, and it is rebuilt only when its level
            // differs.
            PillarBuilderSegmentComponent existingHead = Children.LastOrDefault() as PillarBuilderSegmentComponent;


            if (existingHead.Stats.Level != headLev && existingHead.Index < Children.Count)
            {
                Children.RemoveAt(existingHead.Index);

                SegmentStats stats = _statManager.MakeStats(SegmentType.BasicHead, _team, headLev, true, _skin);
                PillarBuilderSegmentComponent pbsc = new PillarBuilderSegmentComponent(_game as BattlepillarsGame, stats, _skin);
                pbsc.ElementFile = stats.ElementName;
                pbsc.Setup();

                // Re-adding at the end keeps the head last; its cost is not added to PillarCost.
                Children.Add(pbsc);

                RefreshChildren();
            }
            
        }

        public void SegmentClicked(ElementComponent sender)
        {
            PillarBuilderSegmentComponent segment = sender as PillarBuilderSegmentComponent;
            // Clicks on the head are ignored.
            if (segment != null && segment.Stats.Category != SegmentCategory.Head)
            {
                RemoveSegment (segment.Index);
                _buzzText.Show(segment.Stats.BuzzText, false);
                _sfxManager.PlaySound("click1");
            }
        }

        public void RemoveSegment(int index)
        {
            // Duplicate or out-of-range indices are not queued, but CheckHeads is set either way.
            if (index < Children.Count && !_segmentsToRemove.Contains(index))
            {
                _segmentsToRemove.Add(index);
            }

            CheckHeads = true;
        }

        private readonly float _segmentOffset = (float)new Jalreza.Core.ScreenUnit(48f);

        public void RefreshChildren()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                PillarBuilderSegmentComponent segment = Children[i] as PillarBuilderSegmentComponent;
                if (segment != null)
                {
                    segment.Top = WorldRectangle.Y;
                    // Each child sits one scaled step further right: with a step of s, index 2 is
                    // at X + 2s.
                    segment.Left = WorldRectangle.X + i * _segmentOffset * _scaleRatio;
                    // Scaling by step divided by unscaled width makes every segment exactly one
                    // step wide, whatever its texture size.
                    float scaleRatio = _segmentOffset * _scaleRatio / segment.PreScaledWidth;
                    segment.ScaleX = scaleRatio;
                    segment.ScaleY = scaleRatio;

                    // Index is what SegmentClicked and SetHead use to find a segment's position,
                    // so it is rewritten on every layout.
                    segment.Index = i;

                    Children[i] = segment;
                }

                if (i == Children.Count - 1)
                {
                    // The last child sets the rectangle's width and wears the hat, if the skin
                    // provides one.
                    WorldRectangle.Width = segment.WorldRectangle.Right - WorldRectangle.X;
                    if (_hat != null)
                    {
                        segment.Hat = _hat;
                    }
                }
            }

        }

        public bool LaunchBattlepillar()
        {
            if (_readyForLaunch)
            {
                List<SegmentStats> segments = new List<SegmentStats>();

                // Stats are passed in child order, front segment first and head last.
                foreach (PillarBuilderSegmentComponent seg in Children)
                {
                    segments.Add(seg.Stats);

                    // SegmentsUsed collects each non-head segment type once per battle.
                    if (seg.Stats.Type != SegmentType.BasicHead && !_battlefield.BattleStats.SegmentsUsed.Contains(seg.Stats.Type))
                    {
                        _battlefield.BattleStats.SegmentsUsed.Add(seg.Stats.Type);
                    }
                }

                // Length excludes the head.
                int length = Children.Count - 1;

                if (length > _battlefield.BattleStats.Team1LongestCaterpillar)
                {
                    _battlefield.BattleStats.Team1LongestCaterpillar = length;
                }

                if (length < _battlefield.BattleStats.Team1ShortestCaterpillar)
                {
                    _battlefield.BattleStats.Team1ShortestCaterpillar = length;
                }


                _battlefield.SpawnBattlepillar(segments, _team);
                // Starting a new pillar right after the spawn clears the children and resets
                // PillarCost to 0.
                NewBattlepillar();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets to a level-1 head only; the head's cost is not counted in PillarCost.
        /// </summary>
        public void NewBattlepillar()
        {
            Children.Clear();
            PillarCost = 0;

            SegmentStats headStats = _statManager.MakeStats(SegmentType.BasicHead, _team, 1, true, _skin);
            PillarBuilderSegmentComponent newHead = new PillarBuilderSegmentComponent(_game as BattlepillarsGame, headStats, _skin);
            newHead.ElementFile = headStats.ElementName;
            newHead.Setup();

            Children.Add(newHead);
            RefreshChildren();
        }
    }
}
