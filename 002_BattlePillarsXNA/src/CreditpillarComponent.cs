using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    /// <summary>
    /// A caterpillar walking across the credits. It follows its instructions in turn: each one
    /// starts at its ExecutionTime and walks at Speed until the face reaches DestinationX, and one
    /// with a DeveloperID shows that developer's credit. Once off the right edge it is removed.
    /// </summary>
    public class CreditpillarComponent : ElementComponent
    {
        private List<SegmentType> _segments;
        private Skin _skin;
        private CreditsGameState _credits;
        private SegmentStatManager _statManager;
        private CreditpillarInstruction _instruction;

        public Queue<CreditpillarInstruction> Instuctions { get; set; }
        public Developers Developer { get; set; }

        public CreditpillarComponent(BattlepillarsGame battlepillarsGame, List<SegmentType> segments, Skin skin, CreditsGameState creditsGameState)
            : base(battlepillarsGame)
        {
            _segments = segments;
            _skin = skin;
            _credits = creditsGameState;
            _statManager = battlepillarsGame.Services.GetService<SegmentStatManager>();
        }

        /// <summary>
        /// The element's children are the segment slots, filled in order from the segment list.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            int index = _childElementComponents.Count;
            if (index >= _segments.Count)
                return null;

            SegmentStats stats = _statManager.MakeStats(_segments[index], Team.Player1, 1, true, _skin);
            var segment = new DetailsPreviewSegmentComponent(_game as BattlepillarsGame, stats, _skin)
            {
                Element = _binaryLoader.LoadElement(stats.ElementName),
                ChildElement = childElement,
                ParentElement = this
            };
            segment.Setup();

            _stateComponent.Children.Add(segment);
            _childElementComponents.Add(segment);
            return segment;
        }

        public override void Update()
        {
            if (Instuctions != null && Instuctions.Count > 0 && DateTime.UtcNow >= Instuctions.Peek().ExecutionTime)
            {
                _instruction = Instuctions.Dequeue();
                if (_instruction.DeveloperID.HasValue)
                {
                    int id = _instruction.DeveloperID.Value;
                    _credits.DevCredit.Show(_credits.DevNameList[id], _credits.DevRoleList[id]);
                }
            }

            if (_instruction != null && _instruction.Speed > 0 && Left + WorldRectangle.Width < _instruction.DestinationX)
                Left += _instruction.Speed * _game.Elapsed;

            if (Left > Jalreza.Core.Screen.Width)
            {
                Enabled = false;
                _credits.BrutallyMurderBattlepillar(this);
                return;
            }

            base.Update();
        }
    }
}
