/*
 * Builds one scrolling block of the credits screen from an element file and fills its category,
 * names and roles text objects with localized, upper-cased strings. The constructors prepare the
 * strings, Setup places the block at its start height centered horizontally, and CreateTextObject
 * injects the strings as each text object is created. Update then moves the block upward every
 * frame while Move is true. For non-English cultures, some title screen textures are swapped for
 * per-culture versions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class CreditComponent : ElementComponent
    {
        private LanguageService _languageService;

        private float _yPos;
        /// <summary>
        /// Set for any element other than creditsnametext; text objects then keep the text their
        /// element defines.
        /// </summary>
        private bool _constantText;

        private string _category = "";
        private string _names = "";
        private string _roles = "";

        /// <summary>
        /// Upward scroll speed per unit of _game.Elapsed: 120 screen units converted to a float.
        /// </summary>
        public float Speed = (float)new ScreenUnit(120);
        public bool Move = true;

        /// <summary>
        /// names must hold at least one entry, because the last one is read by index. For the
        /// default element, the category key is "credits" plus the category lowercased without
        /// spaces, so "Lead Art" gives "creditsleadart", and the names are joined one per line. Any
        /// other element ignores category and names.
        /// </summary>
        public CreditComponent(JalrezaGame game, string category, List<string> names, float yPos, string element="creditsnametext")
            : base(game)
        {
            _languageService = game.Services.GetService<LanguageService>();

            this.ElementFile = element;

            if (element == "creditsnametext")
            {

                _category = _languageService.GetString("credits" + category.ToLower().Replace(" ", ""), false).ToUpper();

                string s = "";
                
                for (int i = 0; i < names.Count - 1; i++)
                {
                    s += names[i].ToUpper() + "\n";
                }
                s += names[(names.Count - 1)].ToUpper();

                _names = s;

                _yPos = yPos;
            }
            else
            {
                _constantText = true;
                _yPos = yPos;
            }
        }

        /// <summary>
        /// List variant using creditslisttext: the heading comes from the "battlepillars" key and
        /// the names are joined one per line. Each role becomes a key with spaces and dots removed,
        /// so "Q.A. Lead" gives "creditsqalead". Both lists need at least one entry.
        /// </summary>
        public CreditComponent(JalrezaGame game, List<string> names, List<string> roles, float yPos)
            : base(game)
        {
            _languageService = game.Services.GetService<LanguageService>();

            this.ElementFile = "creditslisttext";

            _category = _languageService.GetString("battlepillars", false).ToUpper();


            string s = "";
            for (int i = 0; i < names.Count - 1; i++)
            {
                s += names[i].ToUpper() + "\n";
            }
            s += names[(names.Count - 1)].ToUpper();

            _names = s;

            s = "";
            for (int i = 0; i < roles.Count - 1; i++)
            {
                s += _languageService.GetString("credits" + roles[i].Replace(" ", "").Replace(".", "").ToLower(), false).ToUpper() + "\n";
            }
            s += _languageService.GetString("credits" + roles[roles.Count - 1].Replace(" ", "").Replace(".", "").ToLower(), false).ToUpper();

            _roles = s;


            _yPos = yPos;
        }

        /// <summary>
        /// base.Setup runs first so that Width is known; Left then centers the block, so a width of
        /// 400 on a 1280-wide screen gives 440.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            Top = _yPos;
            Left = Screen.Width / 2f - this.Width.Value / 2f;
        }

        /// <summary>
        /// Unless the game's ChinaVersion flag is set, a non-English culture gives the three title
        /// screen textures a renamer, so titlescreen_logo becomes titlescreen_logo_french.
        /// </summary>
        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);

            if (!(_game as BattlepillarsGame).ChinaVersion && _languageService.Culture != Culture.English)
            {
                if (sprite.Texture == "titlescreen_chunk" || sprite.Texture == "titlescreen_chunk2"
                    || sprite.Texture == "titlescreen_logo")
                {
                    spriteComponent.TextureRenamer = TextureRenamer;
                }
            }

            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);

            RefreshSprite(spriteComponent);
            return spriteComponent;
        }

        /// <summary>
        /// For names, the font and language flag are set before Setup and the text after it. Only
        /// category, names and roles objects are filled, and only when _constantText is false.
        /// </summary>
        public override TextObjectComponent CreateTextObject(Jalreza.Core.TextObject textObject)
        {
            TextObjectComponent component = new TextObjectComponent(_game)
            {
                TextObject = textObject,
                ParentElement = this
            };

            if (textObject.Type == "names" && !_constantText)
            {
                component.Font = "Helsinki";
                component.IgnoreSpecialLanguageFlags = true;
            }

            component.Setup();

            if (textObject.Type == "category" && !_constantText)
            {
                component.SetText(_category);
            }
            if (textObject.Type == "names" && !_constantText)
            {
                component.SetText(_names);
            }
            if (textObject.Type == "roles" && !_constantText)
            {
                component.SetText(_roles);
                // Roles text is scaled down for Russian, Portuguese, Greek and French, with
                // separate factors for a screen scale above, below and equal to 1; other cultures
                // keep the default scale.
                switch(_languageService.Culture)
                {
                    case (Culture.Russian):
                    if (Screen.Scale > 1)
                    {
                        component.ScaleX = component.ScaleY = 0.89f;
                    }
                    else if (Screen.Scale < 1)
                    {
                        component.ScaleX = component.ScaleY = 0.68f;
                    }
                    else
                    {
                        component.ScaleX = component.ScaleY = 0.69f;
                    }
                    break;

                    case (Culture.Portuguese):
                    if (Screen.Scale > 1)
                    {
                        component.ScaleX = component.ScaleY = 0.888f;
                    }
                    else if (Screen.Scale < 1)
                    {
                        component.ScaleX = component.ScaleY = 0.68f;
                    }
                    else
                    {
                        component.ScaleX = component.ScaleY = 0.685f;
                    }

                    break;

                    case (Culture.Greek):
                     if (Screen.Scale > 1)
                    {
                        component.ScaleX = component.ScaleY = 0.77f;
                    }
                    else if (Screen.Scale < 1)
                    {
                        component.ScaleX = component.ScaleY = 0.753f;
                    }
                    else
                    {
                        component.ScaleX = component.ScaleY = 0.766f;
                    }
                    break;

                    case (Culture.French):
                    if (Screen.Scale > 1)
                    {
                        component.ScaleX = component.ScaleY = 0.905f;
                    }
                    else if (Screen.Scale < 1)
                    {
                        component.ScaleX = component.ScaleY = 0.877f;
                    }
                    else
                    {
                        component.ScaleX = component.ScaleY = 0.895f;
                    }
                    break;
                }
            }

            _stateComponent.Children.Add(component);
            return component;
        }


        /// <summary>
        /// Moves up by Speed × Elapsed before base.Update, so 120 screen units per unit time over
        /// an elapsed 0.5 moves 60.
        /// </summary>
        public override void Update()
        {
            if (Move)
                Top -= _game.Elapsed * Speed;

            base.Update();
        }

        /// <summary>
        /// Appends an underscore and the lowercased culture name to the texture name.
        /// </summary>
        public string TextureRenamer(string texture)
        {
            texture += "_" + _languageService.Culture.ToString().ToLower();
            return texture;
        }
    }
}
