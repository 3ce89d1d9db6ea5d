/*
 * Represents a battlepillar unit built from a list of SegmentStats. At construction it adds up
 * health, armor, speed, bite damage and cost, works out its weapon range and picks its skin. When
 * a new element state is applied, the child segment components are rebuilt in list order, each
 * given a position counted from the back, and the head segment is cached for hit and death
 * animations. SetAction pushes move and default animation states down to every segment. After
 * death, UpdateDead kills segments one at a time on a short timer before removing the unit from
 * the battlefield.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class BattlepillarComponent : InfantryUnitComponent
    {
        /// <summary>
        /// Delay between successive segment deaths during the death splat, counted down with
        /// _game.Elapsed.
        /// </summary>
        public const float _splatTime = 0.15f;

        /// <summary>
        /// Segments in build order; index 0 is created first and gets the largest segment position.
        /// </summary>
        public List<SegmentStats> SegmentStats;

        /// <summary>
        /// Index of the next SegmentStats entry that CreateChildElement will consume; ApplyNewState
        /// resets it to zero.
        /// </summary>
        private short _segmentsAdded;
        /// <summary>
        /// Read by UpdateAlive: any positive value switches the pillar to attacking, and a negative
        /// value is clamped to zero there.
        /// </summary>
        public short WeaponsAttacking;

        public HeadSegmentComponent Head;

        /// <summary>
        /// Last action set; SetAction ignores a repeat of it and ignores every call once it is
        /// Dying.
        /// </summary>
        public PillarAction CurrentAction;

        /// <summary>
        /// _splatSegment indexes the next child to kill during death, and _splatCounter is the time
        /// left before that kill.
        /// </summary>
        public byte _splatSegment;
        public float _splatCounter;

        public Skin Skin;
        public Hat Hat;

        /// <summary>
        /// Sum of segment costs, added up by CalculateStats.
        /// </summary>
        public float TotalCost;

        public float BiteDamage;

        private SaveGameManager _saveGameManager;

        public bool CanFire;

        public bool FirstUnit;

        public BattlepillarComponent(BattlepillarsGame game, List<SegmentStats> segments, Team team, BattlefieldGameState battlefield)
            : base(game, team, battlefield)
        {
            // Fetched before CalculateStats, which reads the saved team skins from it.
            _saveGameManager = game.Services.GetService<SaveGameManager>();

            SegmentStats = segments;
            CalculateStats();
            // CalculateStats chooses Skin, so the hat can only be looked up after it.
            Hat = Constants.GetHatFromSkin(Skin);
        }

        /// <summary>
        /// Speed restarts from Constants.StartingSpeed, while health, armor, bite damage, poison
        /// resist and cost are added or multiplied into their current values.
        /// </summary>
        public void CalculateStats()
        {
            Speed = Constants.StartingSpeed;
            float? minRange = null;
            float? maxRange = null;
            for (int i = 0; i < SegmentStats.Count; i++)
            {
                SegmentStats s = SegmentStats[i];
                MaxHealth += s.Health;
                Armor += s.Armor;
                Speed += s.Speed;
                BiteDamage += s.BiteDamage;
                // Poison resist multiplies the running value by each segment's factor, so two
                // segments at 0.5 scale it by 0.25.
                PoisonResist *= s.PoisonResist;

                // Position counted from the back: with 5 segments, i = 0 gives 4 and the last
                // segment gives 0.
                byte segmentPosition = (byte)(SegmentStats.Count - 1 - i);

                // Reach drops by one SegmentSize per position, so a segment at position 4 loses 4
                // × SegmentSize from its Range.
                float range = s.Range - (segmentPosition * Constants.SegmentSize);

                // Only Weapon and ZoneWeapon segments take part in the minimum and maximum range.
                if (s.Category == SegmentCategory.Weapon || s.Category == SegmentCategory.ZoneWeapon)
                {
                    if (!minRange.HasValue || range < minRange.Value) minRange = range;
                    if (!maxRange.HasValue || range > maxRange.Value) maxRange = range;
                }

                if (s.Category == SegmentCategory.PassiveOngoing)
                {
                    if(s.OngoingEffect != null)
                        AddOngoingEffect(s.OngoingEffect);
                }

                TotalCost += s.Cost;
            }

            ArmorResist = Constants.CalculateArmorResist(Armor);
            // Length bonus uses integer division: 5 segments add 16 / 2 = 8 health, and 4 segments
            // add 9 / 2 = 4.
            MaxHealth += (SegmentStats.Count - 1) * (SegmentStats.Count - 1) / 2;
            // Float division here, so 5 segments add 16 / 20 = 0.8 bite damage.
            BiteDamage += ((SegmentStats.Count - 1) * (SegmentStats.Count - 1) / 20f);

            // A non-positive result, or a pillar with no weapons, leaves MinimumRange and
            // MaximumRange at their previous values.
            if (minRange.HasValue && minRange.Value > 0)
                MinimumRange = minRange.Value;
            if (maxRange.HasValue && maxRange.Value > 0)
                MaximumRange = maxRange.Value;

            if (Speed < Constants.MinimumSpeed) Speed = Constants.MinimumSpeed; 

            Health = MaxHealth;

            bool multiplayer = (Battlefield.SetupConditions.GameMode == GameMode.Multiplayer);
            // Player teams read their skin from saved settings; any other team gets an AI skin
            // that depends on nightmare mode.
            switch (Team)
            {
                case Team.Player1:
                case Team.Player2:
                    Skin = _saveGameManager.GetTeamSkin(Team, multiplayer);
                    break;
                default:
                    Skin = Constants.GetAITeamSkin(Team, Battlefield.SetupConditions.NightmareMode);
                    break;
            }

            // In multiplayer, when both teams use the same skin, Team2's default color becomes a
            // light grey.
            if (multiplayer && Team == Battlefield.Team2 && _saveGameManager.Team1Skin == _saveGameManager.Team2Skin)
            {
                _defaultColor = new Color(240, 240, 240);
            }


            // Attack power equals segment count; InfantryUnitComponent.BlowBack uses it to shrink
            // knockback for pillars longer than three segments.
            AttackPower = SegmentStats.Count;
        }

        /// <summary>
        /// Swaps in the pending state and rebuilds the child list, resetting _segmentsAdded so that
        /// CreateChildElement starts again from SegmentStats[0].
        /// </summary>
        protected override void ApplyNewState()
        {
            _segmentsAdded = 0;
            
            CurrentState = _newState;
            _newState = null;


            if (CurrentState != null)
            {
                _childElementComponents = new List<ElementComponent>();

                // A BattlepillarStateComponent is used so that segments are drawn as back layers
                // first, then front layers.
                _stateComponent = new BattlepillarStateComponent(_game, CurrentState, this);
                _stateComponent.Setup();

                if (!String.IsNullOrEmpty(_stateComponent.ClickState))
                {
                    _clickState = GetState(_stateComponent.ClickState);
                }

                // A requested start frame is wrapped for looping states and clamped otherwise:
                // with MaxFrame 10, -2 becomes 8 or 0, and 13 becomes 3 or 10.
                if (_newStateStartFrame.HasValue)
                {
                    short start = _newStateStartFrame.Value;
                    if (start < 0)
                    {
                        if (_stateComponent.Loops)
                            start = (short)(_stateComponent.MaxFrame + start);
                        else
                            start = 0;
                    }
                    else if (start > _stateComponent.MaxFrame)
                    {
                        if (_stateComponent.Loops)
                            start -= _stateComponent.MaxFrame;
                        else
                            start = _stateComponent.MaxFrame;
                    }
                    _stateComponent.CurrentFrame = start;
                    // Cleared so the start frame applies to this state change only.
                    _newStateStartFrame = null;
                }

            }
        }

        /// <summary>
        /// Each call consumes the next SegmentStats entry, so the element must not have more child
        /// slots than SegmentStats.Count. The component class depends on category and type: weapons
        /// with ProjectileStats fire projectiles, the head receives the Hat, Grub, Mines and Medic
        /// get their own classes, and everything else is a plain SegmentComponent.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            SegmentStats segment = SegmentStats[_segmentsAdded];
            var element = _binaryLoader.LoadElement(segment.ElementName);
            byte segmentPosition = (byte)(SegmentStats.Count - 1 - _segmentsAdded);
            ElementComponent elComponent;
            SegmentCategory sc = segment.Category;
            SegmentType st = segment.Type;


            switch (sc)
            {

                case SegmentCategory.ZoneWeapon:
                    elComponent = new ZoneWeaponSegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    break;
                case SegmentCategory.Weapon:
                    if (segment.ProjectileStats != null)
                        elComponent = new ProjectileSegmentComponent(_game as BattlepillarsGame, this, segment,
                            segmentPosition);
                    else
                        elComponent = new WeaponSegmentComponent(_game as BattlepillarsGame, this, segment,
                            segmentPosition);
                    break;
                case SegmentCategory.Head:
                    HeadSegmentComponent headComponent = new HeadSegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition)
                    {
                        HatType = Hat
                    };
                    elComponent = headComponent;

                    break;
                case SegmentCategory.Special:
                    if(st == SegmentType.Grub)
                        elComponent = new GrubSegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    else if(st == SegmentType.Mines)
                        elComponent = new MinesSegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    else
                        elComponent = new SegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);

                    break;

                case SegmentCategory.PassiveOngoing:
                    if (st == SegmentType.Medic)
                        elComponent = new MedicSegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    else
                        elComponent = new SegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    break;
                            
                case SegmentCategory.Upgrade:
                default:
                    elComponent = new SegmentComponent(_game as BattlepillarsGame, this, segment,
                        segmentPosition);
                    break;
            }

            _segmentsAdded++;
            elComponent.Element = element;
            elComponent.ChildElement = childElement;
            elComponent.ParentElement = this;
            // Element, child slot and parent are assigned before Setup runs.
            elComponent.Setup();

            // Refreshing also caches a head segment in Head.
            RefreshChildElement(elComponent);

            // Added to the state component for drawing, and to _childElementComponents for
            // SetAction and the death splat.
            _stateComponent.Children.Add(elComponent);
            _childElementComponents.Add(elComponent);

            return elComponent;

        }

        /// <summary>
        /// Records the most recent head segment passed in; Kill, Hurt and BlowBack use it.
        /// </summary>
        public override void RefreshChildElement(ElementComponent element)
        {
            base.RefreshChildElement(element);
            if (element is HeadSegmentComponent)
            {
                Head = element as HeadSegmentComponent;
            }
        }


        /// <summary>
        /// Maps an action onto per-segment animation states: moving switches default segments to
        /// move, stopping or attacking switches moving segments back to default, and dying forces
        /// default. Once Dying is set, no later call changes anything.
        /// </summary>
        public void SetAction(PillarAction action)
        {
            if (CurrentAction == action)
                return;

            if (CurrentAction == PillarAction.Dying)
                return;
            
            CurrentAction = action;
            foreach (var segment in ChildElementComponents)
            {
                switch (action)
                {
                    case (PillarAction.Moving):
                        if (segment.IsState("default"))
                            segment.SetState("move");
                        break;
                    case (PillarAction.Stopped):
                        if (segment.IsState("move"))
                        {
                            segment.SetState("default");
                            // With DieAtBase on, a pillar that stops while targeting a base is
                            // removed from the battlefield.
                            if (Battlefield.DieAtBase
                                && Target != null
                                && Target is BaseCityComponent)
                            {
                                Battlefield.RemoveInfantryUnit(this);
                            }
                        }
                        break;
                    case (PillarAction.Attacking):
                        if (segment.IsState("move"))
                        {
                            segment.SetState("default");
                            if (Battlefield.DieAtBase
                                && Target != null
                                && Target is BaseCityComponent)
                            {
                                Battlefield.RemoveInfantryUnit(this);
                            }
                        }

                        break;
                    case (PillarAction.Dying):
                        segment.SetState("default");
                        break;
                }
            }
        }

        public override void UpdateDead()
        {
            CanFire = false;

            // All segments have splatted, so the unit is removed and stops updating.
            if (_splatSegment >= _childElementComponents.Count)
            {
                Battlefield.RemoveInfantryUnit(this);
                Enabled = false;
                return;
            }

            // Waits _splatTime between kills; Kill primes the counter, so the first segment waits
            // too.
            if (_splatCounter > 0)
            {
                _splatCounter -= _game.Elapsed;
                return;
            }
            else
            {
                _splatCounter = _splatTime;
                // Segments die from index 0 upward, in build order.
                SegmentComponent s = _childElementComponents[_splatSegment] as SegmentComponent;
                if (s != null)
                {
                    s.Kill();
                    _splatSegment++;
                }
            }
        }

        public override void UpdateAlive()
        {
            base.UpdateAlive();

            // Cannot fire while still behind its own base or while attacks are disabled.
            CanFire = !_behindOwnBase && !DisableAttack;

            // Reset each frame; the checks below decide whether to advance.
            _moveForward = false;

            // At the enemy base the pillar never advances, and behind its own base it always
            // advances.
            if(!_atEnemyBase)
            {
                if (_behindOwnBase) _moveForward = true;
                else
                {
                    // A defending pillar advances only toward a threatening target still beyond
                    // MinimumRange; a non-defending one advances until a target comes within
                    // MinimumRange.
                    if (Defending)
                    {
                        if (Target != null && Threatened && RangeFromTarget > MinimumRange  && !DisableAttack)
                        {
                        
                            _moveForward = true;
                        }
                    }
                    else
                    {
                        _moveForward = ! (Target != null && RangeFromTarget <= MinimumRange);
                    }
                }
            }



            if (WeaponsAttacking < 0) WeaponsAttacking = 0;

            //When one or more weapons are attacking, go into attacking mode 
            if ((WeaponsAttacking > 0) && !(_behindOwnBase && !_atEnemyBase) && !DisableAttack)
            {

                // Being behind its own base without having reached the enemy base suppresses
                // attacking.
                SetAction(PillarAction.Attacking);
            }
            else
            {
                if (_moveForward && !DisableAttack)
                {
                    MoveForward();
                }
                else
                {
                    // When stopped, a present target is marked threatened, which lets a defending
                    // target advance in its own update; with no target, the pillar clears its own
                    // threat.
                    SetAction(PillarAction.Stopped);
                    if (Target != null)
                        Target.Threatened = true;
                    else
                        Threatened = false;
                }
            }
        }

        public override void UpdateBlownBack()
        {
            base.UpdateBlownBack();
            // No firing while flying back.
            CanFire = false;
        }

        public override void MoveForward()
        {
            base.MoveForward();
            // Any forward step also switches segments to their move animation.
            SetAction(PillarAction.Moving);
        }

        public override void Kill()
        {
            // Dying is set before base.Kill, and after that SetAction is locked; the splat
            // countdown is then primed and the head plays its death state, so Head must already be
            // assigned.
            SetAction(PillarAction.Dying);
            base.Kill();
            _splatSegment = 0;
            _splatCounter = _splatTime;
            Head.SetState("death");
            
            // Only Player1's unit flagged FirstUnit updates the battle stats.
            if (this.Team == Team.Player1 && FirstUnit)
            {
                Battlefield.BattleStats.Team1FirstAlive = false;
            }

        }

        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            base.Hurt(damage, damageType);

            // Head can be null before the child elements have been created.
            if(Head != null)
                Head.SetState("hit");
        }

        public override bool BlowBack(float amount)
        {
            // Only a successful knockback stops the pillar and plays the head's hit state.
            if (base.BlowBack(amount))
            {
                SetAction(PillarAction.Stopped);
                if(Head != null)
                    Head.SetState("hit");

                return true;
            }

            return false;
        }
    }
}
