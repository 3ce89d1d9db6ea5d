/*
 * Holds three UI components: a title bar, and two credits-screen pieces. The title bar's text can
 * be set before or after its text object exists. One credits piece shows a credit line with a name
 * and a translated role; the other is a circle transition that flags the credits state when its
 * animation ends. In each text-bearing component, text is stored first and applied when
 * CreateTextObject builds the text component.
 */
using System;
using System.Text;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using BattlePillars.XNA;

namespace BattlePillars.XNA
{
    // title text
    public class SpinnerTitleBarComponent : ElementComponent
    {
        private LanguageService _languageService;
        private TextObjectComponent _textComponent;
        /// <summary>
        /// _text holds the latest text so that CreateTextObject can apply text set before the
        /// object existed.
        /// </summary>
        private string _text;

        public SpinnerTitleBarComponent(JalrezaGame game)
            : base(game)
        {
            _languageService = _game.Services.GetService<LanguageService>();
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            _textComponent = base.CreateTextObject(textObject);

            _textComponent.SetText(_text);

            return _textComponent;
        }

        public void SetText(string text)
        {
            _text = text;

            // Before the text object exists, the value is only stored.
            if (_textComponent != null)
            {
                _textComponent.SetText(_text);
            }
        }

        public void SetTextByKey(string textKey)
        {
            // The key is resolved through the language service, and the result is kept like plain
            // text.
            _text = _languageService.GetString(textKey);

            if (_textComponent != null)
            {
                _textComponent.SetText(_text);
            }
        }
    }
}

namespace BattlePillars.XNA
{
    public class DevCreditComponent : ElementComponent
    {
        private LanguageService _languageService;

        private string _name = "";
        private string _role = "";
        
        public DevCreditComponent(JalrezaGame game) : base(game)
        {
            _languageService = _game.Services.GetService<LanguageService>();
            ElementFile = "creditsnormaltext";
        }

        /// <summary>
        /// This builds the text object itself. "name" objects get a bordered font and ignore
        /// special language flags. Only "name" and "role" objects receive the stored strings.
        /// </summary>
        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var t = new TextObjectComponent(_game)
            {   
                TextObject = textObject,
                    ParentElement = this
            };

            if (textObject.Type == "name")
            {
                t.Font = "HelsinkiBordered";
                t.IgnoreSpecialLanguageFlags = true;
            }
            
            t.Setup();

            if (textObject.Type == "name")
            {
                t.SetText(_name);
            }
            
            if (textObject.Type == "role")
            {
                t.SetText(_role);
            }

            _stateComponent.Children.Add(t);

            return t;
        }

        public void Show(string name, string role)
        {
            SetState("show", true);

            _name      = name.ToUpper();
            // The role becomes a language key: spaces and dots are removed, the rest is lowercased
            // and prefixed with "credits". For example, "Lead Dev." becomes "creditsleaddev", and
            // the translated text is then uppercased.
            _role      = _languageService.GetString("credits" + role.Replace(" ", "").Replace(".", "").ToLower()).ToUpper();
        }
    }

    public class CreditsCircleTransition : ElementComponent
    {
        private CreditsGameState _credits;

        public CreditsCircleTransition(BattlepillarsGame game, CreditsGameState credits) : base(game)
        {
            _credits = credits;
            ElementFile = "creditscircletransition";
            // The transition stays disabled until Show places and starts it.
            Enabled = false;
        }

        public override void Setup()
        {
            base.Setup();

            // The circle is drawn in black.
            Color = DefaultColor = Color.Black;
        }

        public override void Update()
        {
            // Once its animation finishes after Show, the transition sets TurtleFinished on the
            // credits state. It then disables itself, so the flag is raised once per Show.
            if (_stateComponent != null && _stateComponent.Finished && Enabled)
            {
                _credits.TurtleFinished = true;
                Enabled = false;
            }
            
            base.Update();
        }

        public void Show(Vector2 pos)
        {
            Left = pos.X;
            Top = pos.Y;
            Enabled = true;

            // Forcing the default state restarts the circle animation from the new position.
            SetState("default", true);
        }
    }
}
