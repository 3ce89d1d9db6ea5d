/*
 * Shows the player team's current and maximum leaf counts and pops short floating alerts when they
 * change. Setup copies both counts from the battlefield and builds four alerts, and
 * CreateTextObject binds the counter texts by their type. ApplyNewState anchors each alert above
 * its counter. Each Update polls the battlefield, compares it with the cached counts, then
 * refreshes the texts, the colour and the alerts. Leaf gains are not detected here; they are shown
 * only when ShowLeafGain is called.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{   
    public class LeafCounterComponent : ElementComponent
    {
        private BattlefieldGameState _battlefield;
        /// <summary>
        /// Counts last shown on screen; Update compares them with the battlefield each frame to
        /// detect a change.
        /// </summary>
        public int Leaves, MaxLeaves;
        private TextObjectComponent _currentCounter, _maxCounter;

        /// <summary>
        /// When true, Update turns the current count dark red while Leaves is at or above
        /// MaxLeaves, and brown otherwise.
        /// </summary>
        public bool RedText = true;

        private FloaterTextComponent _lossAlert, _gainAlert, _maxAlert, _speedAlert;
        /// <summary>
        /// Holds all four alerts so Update and Draw can loop over them; only enabled alerts are
        /// ticked and drawn.
        /// </summary>
        private List<FloaterTextComponent> _alerts;

        private int _playerLeaves;

        private string _maxText, _speedText;
        public LeafCounterComponent(JalrezaGame game, BattlefieldGameState battlefield)
            : base(game)
        {
            _battlefield = battlefield;

            LanguageService languageService = game.Services.GetService<LanguageService>();
            _maxText = languageService.GetString("max", false);
            // Upper-casing before the replace removes the placeholder whatever its case in the
            // language string, and Trim drops the space left behind.
            _speedText = languageService.GetString("buzz_speed", false).ToUpper().Replace("<AMOUNT>", "").Trim();
        }

        public override void Setup()
        {
            // Counts are read before base.Setup, so they are already set if base.Setup builds the
            // text objects through CreateTextObject.
            Leaves = _battlefield.Leaves[_battlefield.Team1];
            MaxLeaves = _battlefield.GetMaxLeaves(_battlefield.Team1);

            base.Setup();

            _alerts = new List<FloaterTextComponent>();

            _gainAlert = new FloaterTextComponent(_game);
            _gainAlert.Time = 0.33f;
            _gainAlert.Setup();
            _alerts.Add(_gainAlert);

            _lossAlert = new FloaterTextComponent(_game);
            _lossAlert.Time = 0.33f;
            _lossAlert.Setup();
            _alerts.Add(_lossAlert);

            _maxAlert = new FloaterTextComponent(_game);
            _maxAlert.Time = 0.33f;
            _maxAlert.Setup();
            _alerts.Add(_maxAlert);

            _speedAlert = new FloaterTextComponent(_game);
            _speedAlert.Time = 0.33f;
            // The speed alert waits one full alert time, so when the max changes it plays after
            // the max alert instead of at the same moment.
            _speedAlert.DelayTime = 0.33f;
            _speedAlert.Setup();
            _alerts.Add(_speedAlert);
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();

            // A counter exists only after CreateTextObject has met its type. Alerts are placed 16
            // screen units above the counter box; loss, gain and speed share the current counter's
            // anchor.
            if (_currentCounter != null)
            {
                _lossAlert.Start = new Vector2(_currentCounter.BoxPosition.X, _currentCounter.BoxPosition.Y - new ScreenUnit(16));
                _gainAlert.Start = new Vector2(_currentCounter.BoxPosition.X, _currentCounter.BoxPosition.Y - new ScreenUnit(16));
                _speedAlert.Start = new Vector2(_currentCounter.BoxPosition.X, _currentCounter.BoxPosition.Y - new ScreenUnit(16));
            }

            if (_maxCounter != null)
            {
                _maxAlert.Start = new Vector2(_maxCounter.BoxPosition.X, _maxCounter.BoxPosition.Y - new ScreenUnit(16));
            }
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            // Every text part starts in the same brown; Update may later recolour the current
            // count.
            textObjectComponent.Color = new Color(80, 50, 12);

            if (textObject.Type == "currentLeaves")
            {
                textObjectComponent.SetText("" + Leaves);
                _currentCounter = textObjectComponent;
            }
            else if (textObject.Type == "slash")
            {
                textObjectComponent.SetText("/");
            }
            else if (textObject.Type == "maxLeaves")
            {
                textObjectComponent.SetText("" + MaxLeaves);
                _maxCounter = textObjectComponent;
            }

            _stateComponent.Children.Add(textObjectComponent);

            return textObjectComponent;
        }

        public void ShowLeafGain(int amount)
        {
            _gainAlert.Show(amount.ToString(), true);
        }

        public override void Update()
        {
            if (!Enabled)
            {
                return;
            }

            foreach (FloaterTextComponent alert in _alerts)
            {
                if (alert.Enabled)
                {
                    alert.Update();
                }
            }

            _playerLeaves = _battlefield.Leaves[_battlefield.Team1];
            if (_playerLeaves != Leaves)
            {
                if (_playerLeaves < Leaves)
                {
                    // The loss is rounded to the nearest multiple of five. For example, Leaves 100
                    // dropping to 87 gives 13 / 5 = 2.6, which rounds to 3 and shows as 15.
                    _lossAlert.Show(((int)Math.Round((Leaves - _playerLeaves) / 5.0f) * 5).ToString(), false);
                }

                Leaves = _playerLeaves;
                if (_currentCounter != null)
                {
                    _currentCounter.SetText("" + Leaves);
                }
            }

            if (_currentCounter != null && RedText)
            {
                if (Leaves >= MaxLeaves)
                {
                    if (_currentCounter.Color != Constants.DarkRed)
                    {
                        _currentCounter.Color = Constants.DarkRed;
                    }
                }
                else if (_currentCounter.Color != Constants.BrownText)
                {
                    _currentCounter.Color = Constants.BrownText;
                }
            }

            // Any change in the max, up or down, fires both the max and speed alerts before the
            // cached value and its label are updated.
            if (MaxLeaves != _battlefield.GetMaxLeaves(_battlefield.Team1))
            {
                _maxAlert.Show(_maxText, true);
                _speedAlert.Show(_speedText, true);

                MaxLeaves = _battlefield.GetMaxLeaves(_battlefield.Team1);

                if (_maxCounter != null)
                {
                    _maxCounter.SetText(MaxLeaves.ToString());
                }
            }

            base.Update();
        }

        public override void Draw()
        {
            if (!Enabled)
            {
                return;
            }

            base.Draw();

            // Alerts are drawn after base.Draw so they float over the counter.
            foreach (FloaterTextComponent alert in _alerts)
            {
                if (alert.Enabled)
                {
                    alert.Draw();
                }
            }
        }
    }
}
