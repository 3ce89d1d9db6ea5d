/*
 * Plays explosion animations from a pool of reusable components and applies the damage of
 * explosions that carry stats once to the opposing side. ExplosionManager loads the "explosions"
 * element once and shares it across the pool, which starts with 15 components and grows to 30.
 * Each spawn takes a disabled component; when all 30 are busy, it takes the first one in the list.
 * A spawned ExplosionComponent enters the state named after its lower-cased ExplosionType, adds
 * itself to the combat state, deals any damage on its first enabled Update, and disables and
 * removes itself once its state animation finishes. Sound events from the animation play at the
 * explosion's center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class ExplosionComponent : RecyclableElementComponent
    {
        private CombatGameState _combatGameState;
        /// <summary>
        /// Null when the combat state is not a BattlefieldGameState; explosions there deal no
        /// damage.
        /// </summary>
        private BattlefieldGameState _battlefield;

        private float _blastRadius;
        private Team _team;
        private float _damage;
        private DamageType _damageType;
        /// <summary>
        /// One-shot flag: set by the stats Spawn and cleared on the first Update that sees it, so
        /// damage lands once per spawn.
        /// </summary>
        private bool _dealsDamage;

        public ExplosionComponent(JalrezaGame game, CombatGameState combatGameState)
            : base(game)
        {
            _combatGameState = combatGameState;
            _battlefield = combatGameState as BattlefieldGameState;
        }

        public override void Setup()
        {
            base.Setup();

            _soundManager = _game.Services.GetService<SoundManager>();
        }

        public override void Update()
        {
            if (!Enabled)
                return;

            base.Update();

            if (_stateComponent != null && _stateComponent.Finished)
            {
                Enabled = false;
                _combatGameState.RemoveElement(this);
            }

            // A Team1 explosion hits Team2 units, the Team2 base and every boss; an explosion of
            // any other team hits Team1 units and the Team1 base.
            if (_dealsDamage && _battlefield != null)
            {
                _dealsDamage = false;
                
                if (_team == _battlefield.Team1)
                {
                    foreach (InfantryUnitComponent unit in _battlefield.Team2Units)
                    {
                        if (InBlastRadius(unit))
                            unit.Hurt(_damage, _damageType);
                    }

                    if (InBlastRadius(_battlefield.Team2Base))
                        _battlefield.Team2Base.Hurt(_damage, _damageType);

                    foreach (BossComponent unit in _battlefield.Bosses)
                    {
                        if (InBlastRadius(unit))
                            unit.Hurt(_damage, _damageType);
                    }
                }
                else
                {
                    foreach (InfantryUnitComponent unit in _battlefield.Team1Units)
                    {
                        if (InBlastRadius(unit))
                            unit.Hurt(_damage, _damageType);
                    }

                    if (InBlastRadius(_battlefield.Team1Base))
                        _battlefield.Team1Base.Hurt(_damage, _damageType);
                }
            }
        }

        /// <summary>
        /// Tests a circle against an axis-aligned rectangle, using the distances from the blast
        /// center to the unit's center and the unit's half width and height. Example: a 40x20 unit
        /// (halves 20 and 10) with radius 10 at cx 25, cy 15 passes both far checks and fails both
        /// edge checks; the corner distance 5²+5² = 50 ≤ 100 gives true. At cx 28, cy 18 it is 64 +
        /// 64 = 128 &gt; 100, which gives false.
        /// </summary>
        public bool InBlastRadius(UnitComponent unit)
        {
            float cx = Math.Abs(_center.X - unit.Center.X);
            float cy = Math.Abs(_center.Y - unit.Center.Y);
            float xDist = unit.WorldRectangle.Width / 2;
            float yDist = unit.WorldRectangle.Height / 2;

            if (cx > xDist + _blastRadius)
                return false;
            if (cy > yDist + _blastRadius)
                return false;

            // Inside the unit's span on one axis, the earlier check already limits the other axis
            // to within the radius.
            if (cx <= xDist)
                return true;
            if (cy <= yDist)
                return true;

            float cornerDist = (cx - xDist) * (cx - xDist) + (cy - yDist) * (cy - yDist);

            return (cornerDist <= _blastRadius * _blastRadius);
        }
       
        public void Spawn(Vector2 position, ExplosionType explosionType, int drawOrder)
        {
            // Clears damage left over from an earlier use of this pooled component, so a type-only
            // explosion is purely visual.
            _dealsDamage = false;
            _damage = 0f;

            string state = explosionType.ToString().ToLower();

            DrawOrder = drawOrder;

            Spawn(position, state);

            _combatGameState.AddElement(this);
        }

        public void Spawn(Vector2 position, ExplosionStats stats, int drawOrder)
        {
            string state = stats.Type.ToString().ToLower();

            _damage = stats.Damage;
            _damageType = stats.DamageType;
            _blastRadius = stats.Radius;
            _team = stats.Team;

            DrawOrder = drawOrder;

            // Damage is applied only when both damage and radius are positive.
            if (_damage > 0f && _blastRadius > 0f)
                _dealsDamage = true;

            Spawn(position, state);

            _combatGameState.AddElement(this);
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();

            // Re-attached on each state change, so the handler follows the current state
            // component.
            if (_stateComponent != null)
                _stateComponent.ExternalEventHandler = EventHandler;
        }

        public void EventHandler(Jalreza.Core.Event e)
        {
            if (e.Name == "sound")
                _soundManager.PlaySound(e.Parameter, Center);
        }
    }

    public class ExplosionManager : BaseGameComponent
    {
        /// <summary>
        /// Upper bound on pooled components; past it, busy explosions are reused.
        /// </summary>
        private const int _maxExplosions = 30;

        private BinaryLoader _binaryLoader;
        private CombatGameState _combatGameState;
        private Element _explosionElement;

        List<ExplosionComponent> _explosions;

        public ExplosionManager(BattlepillarsGame game, CombatGameState combatGameState)
            : base(game)
        {
            _combatGameState = combatGameState;
        }
        
        public override void Setup()
        {
            base.Setup();

            _binaryLoader = _game.Services.GetService<BinaryLoader>();

            _explosionElement = _binaryLoader.LoadElement("explosions");

            _explosions = new List<ExplosionComponent>();

            // Preloads 15 components that share the single loaded element.
            for (int i = 0; i < 15; i++)
            {
                ExplosionComponent explosion = new ExplosionComponent(_game as BattlepillarsGame, _combatGameState);
                explosion.Element = _explosionElement;

                explosion.Setup();

                _explosions.Add(explosion);
            }
        }

        private ExplosionComponent GetFirstDisabledExplosion()
        {
            // Any disabled component is free. Otherwise the pool grows up to _maxExplosions, and
            // after that the first component in the list is disabled so the caller's Spawn
            // restarts it.
            ExplosionComponent explosion = _explosions.Find(e => !e.Enabled);

            if (explosion == null)
            {
                if (_explosions.Count < _maxExplosions)
                {
                    explosion = new ExplosionComponent(_game as BattlepillarsGame, _combatGameState);
                    explosion.Element = _explosionElement;
                    explosion.Setup();

                    _explosions.Add(explosion);
                }
                else
                {
                    explosion = _explosions.First();
                    explosion.Enabled = false;
                }
            }

            return explosion;
        }

        public void SpawnExplosion(Vector2 position, ExplosionType explosionType, int drawOrder)
        {
            if (explosionType == ExplosionType.None)
                return;

            ExplosionComponent explosion = GetFirstDisabledExplosion();

            explosion.Spawn(position, explosionType, drawOrder);
        }

        public void SpawnExplosion(Vector2 position, ExplosionStats stats, int drawOrder)
        {
            if (stats.Type == ExplosionType.None)
                return;

            ExplosionComponent explosion = GetFirstDisabledExplosion();

            explosion.Spawn(position, stats, drawOrder);
        }

        public void SpawnExplosion(Vector2 position, ExplosionType type, float damage, float radius, Team team, int drawOrder)
        {
            if (type == ExplosionType.None)
                return;

            // DamageType is left at its default value.
            ExplosionStats stats = new ExplosionStats()
            {
                Type = type,
                Damage = damage,
                Radius = radius,
                Team = team
            };

            ExplosionComponent explosion = GetFirstDisabledExplosion();

            explosion.Spawn(position, stats, drawOrder);
        }
    }
}
