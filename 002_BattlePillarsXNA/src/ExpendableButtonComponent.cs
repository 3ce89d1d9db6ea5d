/*
 * Runs one battle expendable button. Its count text and Update mirror the owned quantity from
 * SaveGameManager. A finished click either uses the expendable for Team1 or, when none is owned,
 * asks the battlefield for the purchase pop-up. After a use the button dims to half alpha and
 * ignores clicks until a per-type cooldown runs out in Update.
 */
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class ExpendableButtonComponent : ElementComponent
    {
        protected SaveGameManager _saveGameManager;
        protected BattlefieldGameState _battlefield;

        protected ExpendableType _expendableType;

        protected int _quantityOwned;

        protected TextObjectComponent _count;

        protected float _cooldownTimer;
        /// <summary>
        /// Starts false with a zero timer, so the first Update makes the button usable and fully
        /// opaque.
        /// </summary>
        protected bool _usable;

        public ExpendableButtonComponent(JalrezaGame game, BattlefieldGameState battlefield, ExpendableType expendableType) : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _battlefield = battlefield;
            _expendableType = expendableType;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            // SetQuantity supplies the displayed text, read fresh from the save data.
            var text = _builder.CreateTextComponent(textObject, this, SetQuantity);
            _count = text;
            _stateComponent.Children.Add(text);
            return text;
        }

        public string SetQuantity(string textKey)
        {
            _quantityOwned = _saveGameManager.ExpendablesOwned[_expendableType];
            return _quantityOwned.ToString();
        }

        public override void OnClickFinished()
        {
            if (_saveGameManager.ExpendablesOwned[_expendableType] > 0)
            {
                _battlefield.UseExpendable(_expendableType, _battlefield.Team1);
                Alpha = 128;
                _usable = false;
                // Cooldown in seconds; unlisted types leave the already spent timer, so the button
                // recovers on the next Update.
                switch (_expendableType)
                {
                    case ExpendableType.Bird:
                        _cooldownTimer = 6;
                        break;
                    case ExpendableType.Squirrel:
                        _cooldownTimer = 2;
                        break;
                    case ExpendableType.Turtle:
                        _cooldownTimer = 3.5f;
                        break;
                }
            }
            else
            {
                _battlefield.ShowExpendablePopUp(_expendableType);
                _usable = true;
                _cooldownTimer = 0;
            }
            base.OnClickFinished();

        }

        public override void Update()
        {
            base.Update();
            // The timer counts down by elapsed frame time; once it reaches zero, a dimmed button
            // is restored to full alpha in the following Update.
            if (_cooldownTimer > 0)
            {
                _cooldownTimer -= _game.Elapsed;
            }
            else if (!_usable)
            {
                _usable = true;
                Alpha = 255;
            }

            // Picks up quantity changes made outside this button and rewrites the label only when
            // the value differs.
            if (_quantityOwned != _saveGameManager.ExpendablesOwned[_expendableType])
            {
                _quantityOwned = _saveGameManager.ExpendablesOwned[_expendableType];
                if (_count != null)
                {
                    _count.SetText(_quantityOwned.ToString(), false);
                }
            }
        }

        public override void OnClick()
        {
            // Clicks during the cooldown are dropped before they reach the base handling.
            if (_usable)
                base.OnClick();
        }

        /// <summary>
        /// Refreshes the label even if the value has not changed.
        /// </summary>
        public void UpdateCount()
        {
            _quantityOwned = _saveGameManager.ExpendablesOwned[_expendableType];
            if (_count != null)
            {
                _count.SetText(_quantityOwned.ToString(), false);
            }
        }
    }
}
