/*
 * Junkyard boss whose UpdateAI picks an action from its position and the nearest Team 1 unit, then
 * carries that action out by animation frame. It walks in from beyond the Team 2 base and then
 * chooses between a close bite, a three-shot gun attack and a lobbed magma ball. Once it reaches
 * the Team 1 base it only bites. The flags _justFired, _justBit and _magmaShot make each hit land
 * once per animation and put a stop after every gun attack or bite. In nightmare mode Setup
 * doubles health and CreateSprite swaps in robot textures.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalreza.Core;
using Jalreza.XNA;


using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class JunkBossComponent : BossComponent
    {
        private float _minAttackRange;
        private float _minMagmaRange;
        private float _minBiteRange;

        private bool _shaken;

        private ProjectileManager _projectileManager;
        private Bounds _magmaBallBounds;
        private ProjectileStats _projectileStats;

        protected ElementState _attackState;
        protected int _launchFrame;
        protected bool _canAttack;
        protected bool _magmaShot;

        protected List<int> fireframes;
        private int _shotsFired;

        private float _gunDamage;
        private float _biteDamage;

        private Vector2 _shootOffset;

        private bool _justFired;
        private bool _justBit;

        private int _roboCount;

        public JunkBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield):base(game, team, battlefield)
        {
            // Ranges in screen units: beyond 550 the boss keeps walking, beyond 450 it favours the
            // gun over magma, and under 100 it bites. Bite knockback also reaches 1.5 times the
            // bite range, which is 150.
            _minAttackRange = new ScreenUnit(550);
            _minMagmaRange = new ScreenUnit(450);
            _minBiteRange = new ScreenUnit(100);

            // The magma ball leaves at animation frame 19, and the gun fires at frames 10, 15 and
            // 20, one hit each.
            _launchFrame = 19;

            _canAttack = true;

            fireframes = new List<int>{10,15,20};

            _gunDamage = 15f;
            _biteDamage = 45f;

            ElementFile = "boss_junkyard";

            MaxHealth = Health = 3200;

            PoisonResist = 1.2f;
        }

        public override void Setup()
        {
            base.Setup();
            // _nightmare is read after base.Setup, and in that case the 3200 health set in the
            // constructor becomes 6400.
            if(_nightmare)
            {
                MaxHealth = Health = 6400;
            }
            _projectileManager = Battlefield.ProjectileManager;
            // Magma ball: a 1.1 s flight on a 120-unit arc and 10 damage on hit. It then makes a
            // 150-unit blast explosion of 45 and a napalm zone that deals 1.4 fire damage every
            // half second for 4 seconds.
            _projectileStats = new ProjectileStats
                               {
                                   Team = Team,
                                   Time = 1.1f,
                                   Type = ProjectileType.Boss_MagmaBall,
                                   Damage = 10f,
                                   Arc = new ScreenUnit(120),
                                   ExplosionStats = new ExplosionStats
                                                    {
                                                        Team = Team,
                                                        Type = ExplosionType.Magma,
                                                        Radius = new ScreenUnit(150),
                                                        Damage = 45,
                                                        DamageType = DamageType.Blast
                                                    },
                                   ZoneStats = new ZoneStats
                                               {
                                                   Type = ZoneType.Napalm,
                                                   EffectType = EffectType.Damage,
                                                   DamageType = DamageType.Fire,
                                                   Amount = 1.4f,
                                                   ZoneDuration = 4,
                                                   Interval = .5f,
                                                   EffectBehindOnly = false,
                                               }
                               };

            // The first bound of the magma state marks where the ball leaves the sprite, and
            // UpdateAI launches from its centre.
            _attackState = GetState("magma");
            _magmaBallBounds = _attackState.Bounds.FirstOrDefault();

            CalculateRenderGeometry();
        }

        public override void UpdateAI()
        {
            base.UpdateAI();

            // The boss travels toward lower X. beforeSpawnPoint means its left edge is still past
            // the Team 2 base face, nearSpawnPoint means within 200 units of that face or past it,
            // and afterDeathPoint means at or past the Team 1 base face.
            bool beforeSpawnPoint = Left > Battlefield.Team2Base.FaceX;
            bool nearSpawnPoint = Left > Battlefield.Team2Base.FaceX - new ScreenUnit(200);

            bool afterDeathPoint = Left <= Battlefield.Team1Base.FaceX;

            float moveby;

            // Each time health falls below the threshold, the Hit animation plays once and the
            // threshold drops by 0.25. With a threshold of 0.75, the animation shows once at 74%
            // health and again at 49%.
            if(Health/MaxHealth < _hurtShowPoint && CurrentAction!=BossAction.Dying)
            {
                SetAction(BossAction.Hit);
                _hurtShowPoint -= .25f;
            }
            else if (StateComponent.Finished || beforeSpawnPoint || CurrentAction==BossAction.Moving)
            {
                // After a gun attack or a bite the boss stops for one animation before deciding
                // again, and both flags are cleared here.
                if (_justFired || _justBit)
                {
                    SetAction(BossAction.Stopped);

                    _justFired = false;
                    _justBit = false;
                }
                else
                {
                    // Re-arms attacks and allows one new magma launch for the action chosen next.
                    _canAttack = true;
                    _magmaShot = false;

                    if (beforeSpawnPoint && CurrentAction != BossAction.Moving)
                    {
                        SetAction(BossAction.Moving);
                    }

                    if (afterDeathPoint)
                    {
                        Target = Battlefield.Team1Base;
                        SetAction(BossAction.Biting);
                    }
                    else
                    {
                        Target = Battlefield.ClosestTeam1Unit;
                        if (Target != null)
                        {
                            // Positive when the target is on the lower-X side, so 300 means the
                            // target is 300 units ahead of the boss face.
                            RangeFromTarget = FaceX - Target.FaceX;

                            // The boss walks on toward a base target, toward a target farther than
                            // 550, or while it is within 200 units of the spawn point.
                            if ((Target is BaseCityComponent) || RangeFromTarget>_minAttackRange ||
                                 nearSpawnPoint)
                            {
                                if (CurrentAction != BossAction.Moving)
                                    SetAction(BossAction.Moving);
                            }
                            //Approaching from behind
                            else if (!beforeSpawnPoint)
                            {
                                // Inside 100 the boss bites. From 450 to 550 it picks the gun 7
                                // times in 10, and under 450 it picks magma 7 times in 10; Next(1,
                                // 11) yields 1 to 10.
                                if(RangeFromTarget < _minBiteRange)
                                {
                                    SetAction(BossAction.Biting);
                                }
                                else if (RangeFromTarget > _minMagmaRange)
                                {
                                    switch (_random.Next(1, 11))
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                            SetAction(BossAction.Attacking);
                                            break;
                                        case 8:
                                        case 9:
                                        case 10:
                                            SetAction(BossAction.Magma);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (_random.Next(1, 11))
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                            SetAction(BossAction.Attacking);
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                            SetAction(BossAction.Magma);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (CurrentAction == BossAction.Moving)
            {
                // Ground is covered only during the first 20 frames of the walk cycle. Before the
                // spawn point each step is 50 times longer, so the walk-in is short.
                if (StateComponent.CurrentFrame < 20)
                {
                    moveby = Speed * _game.Elapsed;
                    if (beforeSpawnPoint) moveby *= 50;
                    Left -= moveby;
                }

                // Reaching the Team 1 base interrupts the walk with a bite.
                if (afterDeathPoint)
                {
                    SetAction(BossAction.Biting);
                }

                // The camera shakes once per walk cycle at frame 15, and _shaken is re-armed while
                // the frame is below 15.
                if(StateComponent.CurrentFrame < 15)
                {
                    _shaken = false;
                }
                else if (!_shaken)
                {
                    Battlefield.CameraControl.Shake(3, .97f);
                    _shaken = true;
                }
            }

            // Bite damage lands once the bite animation passes frame 15; _justBit keeps it to once
            // per bite.
            if (CurrentAction == BossAction.Biting && CurrentState.Name == "bite" && StateComponent.CurrentFrame > 15 && !_justBit && Target != null)
            {
                // A base target takes the bite directly; units are handled by their position in
                // the loop below.
                if(Target is BaseCityComponent)
                {
                    Target.Hurt(_biteDamage);
                }

                foreach (BattlepillarComponent bc in Battlefield.Team1Units)
                {
                    // Units past FaceX minus 100 take bite damage and, if still alive, are knocked
                    // back, while those 100 to 150 behind are only knocked back. With FaceX 1000,
                    // a unit at 950 is bitten, one at 880 is only pushed, and one at 820 is
                    // untouched.
                    if(bc.FaceX>FaceX-_minBiteRange)
                    {
                        bc.Hurt(_biteDamage);
                        if (bc.Health > 0)
                            bc.BlowBack(RandomBlow(1.3f, .3f));
                    }else if(bc.FaceX > FaceX-(_minBiteRange*1.5)) { //blow 'back' ie towards player
                        if(bc.Health>0)
                            bc.BlowBack(RandomBlow(1.3f, .3f));
                    }
                }

                _justBit = true;
            }

            if (CurrentAction == BossAction.Magma && CurrentState.Name=="magma")
            {
                // The launch point is the centre of the magma bound, moved with the boss position
                // on every update.
                _shootOffset = new Vector2(Left + _magmaBallBounds.X + _magmaBallBounds.Width * .5f, Top + _magmaBallBounds.Y + _magmaBallBounds.Height * .5f);
                // One launch per magma action once the frame modulo MaxFrame reaches 19;
                // _magmaShot blocks repeats until the next decision clears it. The ball aims at
                // the target's centre X, 100 units below the top of the lanes.
                if (StateComponent.CurrentFrame % StateComponent.MaxFrame >= _launchFrame && _canAttack && !_magmaShot)
                {
                    _projectileManager.SpawnProjectile(_shootOffset, new Vector2(Target.WorldRectangle.Center.X, Battlefield.Lanes.Top + new ScreenUnit(100)), Target, _projectileStats);
                    _magmaShot = true;
                }
            }

            if (CurrentAction == BossAction.Attacking && CurrentState.Name=="attack")
            {
                // The first update in the attack state only sets _justFired and resets the shot
                // count. Shots therefore start on later updates, and a stop follows the attack.
                if (!_justFired)
                {
                    _justFired = true;
                    _shotsFired = 0;
                    return;
                }

                // Fires at most three shots, each once the frame reaches 10, 15 and 20 in turn;
                // the _shotsFired < 3 check keeps fireframes from being indexed past its end.
                if(_shotsFired<3 && StateComponent.CurrentFrame % StateComponent.MaxFrame >= fireframes[_shotsFired] && _canAttack)
                {
                    if (Target != null)
                    {
                        // A dead target is replaced by the living Team 1 unit with the greatest
                        // FaceX, which is the one nearest the boss. If none remains, Target
                        // becomes null and the shot is still used up.
                        if (Target.Dead || Target.Health <= 0)
                        {
                            Battlefield.ClosestTeam1Unit = null;
                            foreach(InfantryUnitComponent iuc in Battlefield.Team1Units)
                            {
                                if(iuc.Health>0 && !iuc.Dead)
                                {
                                    if(Battlefield.ClosestTeam1Unit==null ||
                                       iuc.FaceX>Battlefield.ClosestTeam1Unit.FaceX)
                                    {
                                        Battlefield.ClosestTeam1Unit = iuc;
                                    }
                                }
                            }
                                
                            Target = Battlefield.ClosestTeam1Unit;
                        }

                        if (Target != null)
                        {
                            // Shots hurt only targets within 550 of the boss face; a shot at a
                            // farther target is still counted.
                            if (Target.FaceX >= FaceX - _minAttackRange)
                            {
                                Target.Hurt(_gunDamage);
                            }
                        }
                    }
                    _shotsFired++;
                }
            }
        }

        protected override void ApplyNewState()
        {
            // Cleared before base.ApplyNewState, so body sprites created for the new state are
            // counted from zero.
            _roboCount = 0;
            base.ApplyNewState();
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent;

            if (_nightmare)
            {
                if(sprite.Texture == "boss_garden_body")
                {
                    // In nightmare mode only the second, third and fifth body sprites (counts 1, 2
                    // and 4) get the robot texture, and other body sprites keep the junk texture.
                    // Every other sprite goes through NightmareTextureName.
                    if (_roboCount == 1 || _roboCount == 2 || _roboCount == 4)
                    {
                        spriteComponent = _builder.CreateSpriteComponent(sprite, this, NightmareTextureName);
                    }
                    else
                    {
                        spriteComponent = _builder.CreateSpriteComponent(sprite, this);
                    }
                    _roboCount++;
                }
                else
                {
                    spriteComponent = _builder.CreateSpriteComponent(sprite, this, NightmareTextureName);
                }
            }
            else
            {
                spriteComponent = _builder.CreateSpriteComponent(sprite, this);
            }

            _stateComponent.Children.Add(spriteComponent);
            RefreshSprite(spriteComponent);

            return spriteComponent;
        }

        /// <summary>
        /// Maps the five junk texture names to robot versions; any other name is returned
        /// unchanged.
        /// </summary>
        public string NightmareTextureName(string texture)
        {
            switch(texture)
            {
                case "boss_junk_warts":
                    texture = "boss_robot_junk_warts";
                    break;
                    
                case "boss_junk_openmouth":
                    texture = "boss_robot_junk_openmouth";
                    break;
                case "boss_junk_lefteye":
                    texture = "boss_robot_junk_lefteye";
                    break;
                case "boss_junk_righteye":
                    texture = "boss_robot_junk_righteye";
                    break;
                case "boss_garden_body":
                    texture = "boss_robot_body";
                    break;
            }

            return texture;
        }
    }
}
