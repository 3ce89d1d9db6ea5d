/*
 * Models one team's base as a unit. The constructor derives health, production rate and apple-drop
 * limits from the upgrade dictionary and save data. Setup builds the health bar and, with a Gun
 * upgrade, a gun that this class updates and draws. Hurt filters and scales damage, may drop an
 * apple or starfruit, and steps through damaged states that are mirrored onto the separate Front
 * component. Update forwards slow and poison flags to Front and tells the battlefield the base is
 * destroyed once the explode animation finishes. Setup must run before Hurt, Heal or SetDisabled,
 * because they all touch HealthBar.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class BaseCityComponent : UnitComponent
    {
        #region Public Properties
        /// <summary>
        /// PreFirstCalculations subtracts this, together with Height, from the battlefield height
        /// to find the base's Top.
        /// </summary>
        public readonly float BaseYOffset = (float)new ScreenUnit(270f);
        public float TimeExtant;
        public BaseCityFrontComponent Front;
        public Dictionary<BaseUpgradeType, int> UpgradeStats;
        public ProgressBar HealthBar;
        /// <summary>
        /// Stays 1 unless the upgrade dictionary has a Production entry.
        /// </summary>
        public float ProductionRate = 1f;
        public bool Destroyed { get { return _destroyed; } }
        /// <summary>
        /// A random x across the middle half of the base, used for damage and apple spawn
        /// positions.
        /// </summary>
        public override float RandomX
        {
            get
            {
                // In multiplayer the center is always returned, so no random number is drawn here.
                if (Battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
                    return Center.X;

                // Example: X 100 and Width 400 give 100 + 100 + Next(0, 200), so the result falls
                // in 200..399.
                return WorldRectangle.X + WorldRectangle.Width * .25f + _random.Next(0, (int)(WorldRectangle.Width * .5f));
            }
        }
        public override Vector2 DamagePoint
        {
            get { return new Vector2(RandomX, RandomY); }
        }
        #endregion Public Properties

        #region Protected Fields
        /// <summary>
        /// Apples can drop only while the health fraction is strictly between these two values.
        /// </summary>
        private float _minAppleThreshold = .25f;
        private float _maxAppleThreshold = .75f;
        public bool DrawBase = true;
        #endregion Protected Fields

        #region Private Fields
        /// <summary>
        /// Minimum gap between drops, counted down by _game.Elapsed in Update.
        /// </summary>
        private const float _appleDropTime = .5f;

        private readonly SaveGameManager _saveGameManager;
        private bool _dropApples;
        private byte _applesDropped;

        private BaseCityGunComponent _gun;

        private bool _destroyed;
        private int _maxDropApples;
        private float _appleDropCounter;
        private int _appleMinY;
        private int _appleMaxY;
        protected float _healthPerApple;
        public bool Mobbed;
        /// <summary>
        /// Limits each base to at most one starfruit drop.
        /// </summary>
        private bool _starfruitDropped;
        #endregion Private Fields

        #region Constructors
        public BaseCityComponent(BattlepillarsGame game, BaseCityFrontComponent frontElement, Team team, BattlefieldGameState battlefield, Dictionary<BaseUpgradeType, int> upgradeStats) : base(game, team, battlefield)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            UpgradeStats = upgradeStats;
            Front = frontElement;

            int upgradeLevel;

            // Each Defense level adds Constants.BaseDefenseBonus to the base 200 health. Health
            // and MaxHealth start equal.
            if (UpgradeStats.TryGetValue(BaseUpgradeType.Defense, out upgradeLevel))
                MaxHealth = Health = 200f + (Constants.BaseDefenseBonus * upgradeLevel);
            else
                MaxHealth = Health = 200;

            if (UpgradeStats.TryGetValue(BaseUpgradeType.Production, out upgradeLevel))
            {
                ProductionRate = Constants.GetBaseProductionRate(upgradeLevel);
            }

            PoisonResist = .5f;

            // Always 1 here, because Health was just set equal to MaxHealth.
            _healthPercent = Health / MaxHealth;

            _maxDropApples = _saveGameManager.GetMaxApplesFromBaseDrop(Battlefield.SetupConditions.Level);
            _appleMinY = (int)Battlefield.Lanes.Top;

            // Apples land at a random y between the top of the lanes and 88 screen units above
            // their bottom.
            _appleMaxY = (int)(Battlefield.Lanes.Bottom - new ScreenUnit(88f));

            // Spreads the health span of the drop window over the maximum apple count. Example:
            // MaxHealth 200 and a window of .5 give 100 health. With 10 apples that is 10 health
            // per apple. When the maximum is 0, the _applesDropped check in Hurt blocks every drop
            // anyway.
            _healthPerApple = (MaxHealth * (_maxAppleThreshold - _minAppleThreshold) / _maxDropApples);
        }
        #endregion Constructors

        #region Public Methods
        public override void Setup()
        {
            base.Setup();

            _camera = _game.Services.GetService(typeof(Camera)) as Camera;

            // The bar's width equals MaxHealth in screen units, so Defense upgrades make it
            // longer.
            HealthBar = new ProgressBar(_game, new Vector2(new ScreenUnit(MaxHealth), new ScreenUnit(20)));
            HealthBar.Facing = Facing;
            HealthBar.UpdatePercent(_healthPercent);

            Vector2 hbPos = new Vector2();

            // Facing left, the bar sits 180 units in from the left edge. Otherwise it is
            // right-aligned 180 units in from the right edge of the unscaled width.
            if(Facing == Facing.Left)
                hbPos.X = (int)(Left + new ScreenUnit(180));
            else
                hbPos.X = (int)(Left + PreScaledWidth - (new ScreenUnit(180) + HealthBar.Size.X));

            // The y is clamped to lie between 800 and 550 screen units above the battlefield
            // bottom.
            hbPos.Y = MathHelper.Clamp((int)(new ScreenUnit(115) + Battlefield.Height - Screen.Height), Battlefield.Height - new ScreenUnit(800), Battlefield.Height - new ScreenUnit(550));

            HealthBar.UpdatePosition(hbPos);

            int upgradeLevel;
            // A gun exists only for a Gun level above 0. Its element file name carries the level;
            // for example, level 2 loads "upgrade_gun2".
            if (UpgradeStats.TryGetValue(BaseUpgradeType.Gun, out upgradeLevel) && upgradeLevel > 0)
            {
                _gun = new BaseCityGunComponent(_game as BattlepillarsGame, Team, Battlefield, this, upgradeLevel) { ElementFile = "upgrade_gun" + upgradeLevel };
                _gun.Setup();

                // A non-Team1 base in the Robot environment aligns its gun with its own right
                // edge. Every other case aligns the gun with its left edge.
                if (Team != Battlefield.Team1 && Battlefield.SetupConditions.Environment == EnvironmentType.Robot)
                {
                    _gun.Left = this.Left + (_worldRectangle.Width - _gun.WorldRectangle.Width);
                    _gun.Top = this.Top;
                }
                else
                {
                    _gun.Left = this.Left;
                    _gun.Top = this.Top;
                }
            }
            HardCull = false;

            // Apple drops are enabled only in player-versus-AI battles.
            if (Battlefield is PlayerVsAIGameState)
                _dropApples = true;
        }

        /// <summary>
        /// Marks the base dead and destroyed without calling Battlefield.BaseDestroyed. It also
        /// hides both base and front, since Front.Draw checks DrawBase.
        /// </summary>
        public void SetDisabled()
        {
            Dead = true;
            _destroyed = true;
            DrawBase = false;
            HealthBar.Enabled = false;
        }

        public override void PreFirstCalculations()
        {
            // Aligns the base to the battlefield bottom. A non-Team1 base is also pushed against
            // the right edge once its width is known.
            Top = Battlefield.Height - Height.Value - BaseYOffset;

            if (Team != Battlefield.Team1 && _width.HasValue)
                Left = Battlefield.Width - _width.Value;

            base.PreFirstCalculations();
        }

        public override void Update()
        {
            if (!Enabled)
                return;

            base.Update();

            // Mobbed needs 9 or more enemy segments attacking this base.
            if(Team == Battlefield.Team1)
                Mobbed = Battlefield.Team2SegmentsAttackingBase > 8;
            else
                Mobbed = Battlefield.Team1SegmentsAttackingBase > 8;

            Front.Slowed = Slowed;
            Front.Poisoned = Poisoned;

            // Destruction is reported only after the explode animation finishes, and _destroyed
            // makes sure it is reported once.
            if (Dead && !_destroyed && IsState("damaged_explode") && _stateComponent.Finished)
            {
                Battlefield.BaseDestroyed(Team);
                _destroyed = true;
            }

            // The counter may go below zero. Hurt treats any value of zero or less as ready.
            if (_appleDropCounter > 0)
                _appleDropCounter -= _game.Elapsed;

            if (_gun != null && _gun.Enabled)
                _gun.Update();
        }

        public override void Draw()
        {
            if (DrawBase)
            {
                // The gun is drawn after the base, so it renders on top of it.
                base.Draw();

                if(_gun != null && _gun.Enabled)
                    _gun.Draw();
            }
        }

        public override void CalculateRenderColor()
        {
            base.CalculateRenderColor();

            // Makes the front use the base's computed color as both its current and its default
            // color.
            Front.DefaultColor = Front.Color = RenderColor;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent = null;

            int defenseLevel, productionLevel;
            UpgradeStats.TryGetValue(BaseUpgradeType.Defense, out defenseLevel);
            UpgradeStats.TryGetValue(BaseUpgradeType.Production, out productionLevel);

            // In the Glitch environment every sprite becomes a glitch sprite, including all
            // defense variants.
            if (Battlefield.SetupConditions.Environment == EnvironmentType.Glitch)
            {
                spriteComponent = new GlitchSpriteComponent(_game as BattlepillarsGame, sprite, this);
            }
            else
            {
                switch (sprite.Type)
                {
                    // A defense variant sprite is created only when its number matches the Defense
                    // level. Otherwise null is returned and nothing is added to the state
                    // component.
                    case "defense1":
                        if (defenseLevel == 1)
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
            }

            if (spriteComponent != null)
            {
                spriteComponent.Setup();
                spriteComponent.HardCull = true;
                _stateComponent.Children.Add(spriteComponent);
            }

            return spriteComponent;
        }

        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            // Poop and Lightning damage are ignored completely. No health is lost, no state
            // changes and the bar is not updated.
            if (damageType == DamageType.Poop || damageType == DamageType.Lightning)
                return;

            if (damageType == DamageType.ToxicHoney)
                damage /= 2f;

            base.Hurt(damage, damageType);

            // The fraction is taken after base.Hurt has applied the damage.
            float pct = (Health / MaxHealth);

            // Drops need all of the following: drops enabled, an opponent's base, health inside
            // the window, apples remaining and the cooldown expired.
            if (_dropApples && Team != Battlefield.Team1 && pct < _maxAppleThreshold && pct > _minAppleThreshold && _applesDropped < _maxDropApples && _appleDropCounter <= 0)
            {
                // Example: 5 damage with 10 health per apple gives 1.0, a certain drop. 2 damage
                // gives a 0.4 chance.
                float dropPercent = (damage / _healthPerApple) * 2f;

                if (_random.NextDouble() <= dropPercent)
                {
                    Vector2 spawnPos = new Vector2(RandomX, 0);
                    Vector2 landPos = new Vector2(spawnPos.X, _random.Next(_appleMinY, _appleMaxY));

                    // Starfruit uses its own roll, separate from the drop roll above. It is
                    // offered only until this base has dropped one.
                    var rand = _random.NextDouble();
                    var starfruitChance = GetStarfruitChance(_saveGameManager.StarfruitCollected, Battlefield.SetupConditions.NightmareMode);

                    if (!_starfruitDropped && rand <= starfruitChance)
                    {
                        Battlefield.CollectibleManager.SpawnStarfruit(spawnPos, landPos);
                        _starfruitDropped = true;
                    }
                    else
                    {
                        Battlefield.CollectibleManager.SpawnApple(spawnPos, landPos);
                    }

                    // A starfruit also counts toward the apple limit and restarts the cooldown.
                    _applesDropped++;
                    _appleDropCounter = _appleDropTime;
                }
            }

            // States are picked from the post-damage fraction. Example: .5 gives damaged_moderate.
            // At .8 or above the state is left unchanged.
            if (Health <= 0)
            {
                Dead = true;
                SetState("damaged_explode");

                Front.SetState("damaged_explode");
            }
            else if (pct < .2)
            {
                SetState("damaged_severe");

                Front.SetState("damaged_severe");
            }
            else if (pct < .4)
            {
                SetState("damaged_heavy");

                Front.SetState("damaged_heavy");
            }
            else if (pct < .6)
            {
                SetState("damaged_moderate");

                Front.SetState("damaged_moderate");
            }
            else if (pct < .8)
            {
                SetState("damaged_light");

                Front.SetState("damaged_light");
            }

            HealthBar.UpdatePercent(_healthPercent);
        }

        /// <summary>
        /// Healing updates only the bar. The damaged visual state is not rolled back.
        /// </summary>
        public override void Heal(float amount)
        {
            base.Heal(amount);
            HealthBar.UpdatePercent(_healthPercent);
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            Element element = _binaryLoader.LoadElement(childElement.File);
            var childElementComponent = new ElementComponent(_game) { Element = element, ChildElement = childElement, ParentElement = this };

            int prodLevel;
            // A "production" child starts in a state named after the Production level, such as
            // "level2" for level 2.
            if (childElement.Type == "production" && UpgradeStats.TryGetValue(BaseUpgradeType.Production, out prodLevel) && prodLevel > 0)
                childElementComponent.InitialStateName = "level" + prodLevel;

            childElementComponent.Setup();

            // The child is registered both for drawing with the state component and in the child
            // element list.
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);

            return childElementComponent;
        }

        /// <summary>
        /// Returns 0 whenever the save manager's VIP flag is false. Otherwise the chance shrinks as
        /// more starfruit have been collected, and nightmare mode doubles it. Example: 3 collected
        /// in nightmare gives .02 * 2 = .04.
        /// </summary>
        public float GetStarfruitChance(int collectedStarfruit, bool nightmare)
        {
            if (!_saveGameManager.VIP) return 0;

            float chance = 0;

            if (collectedStarfruit < 1)
                chance = .2f;
            else if (collectedStarfruit < 5)
                chance = .02f;
            else if(collectedStarfruit < 10)
                chance = .004f;
            else if (collectedStarfruit < 25)
                chance = .001f;
            else if (collectedStarfruit < 50)
                chance = .0004f;
            else if (collectedStarfruit < 100)
                chance = .0002f;
            else
                chance = .00005f;

            if (nightmare)
                chance *= 2;

            return chance;
        }
        #endregion Public Methods
    }
}
