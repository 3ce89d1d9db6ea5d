/*
 * Shows a details popup for a skin picked in the skin select menu. Show fills cached name, class,
 * stats and info strings from the language service, builds a preview battlepillar and plays
 * "appear". Update moves the popup to "available" once the appear animation finishes, and only in
 * that state is the preview updated and drawn. The Back key or the "confirm" child closes the
 * popup, which notifies the menu through PopUpPause. Setup requires the parent to be the
 * SkinSelectMenuComponent.
 */
using System;
using System.Text;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class SkinSelectDetailsPopUpComponent : ElementComponent
    {
        SkinSelectMenuComponent _skinMenu;
        Skin _skin;
        SaveGameManager _saveGameManager = null;
        LanguageService _languageService = null;
        DetailsPreviewBattlepillarComponent _pillarPreview;

        SegmentStatManager _statManager;

        /// <summary>
        /// These strings stay null until Show runs, and CreateTextObject reads them for the "name",
        /// "class", "stats" and "info" text objects.
        /// </summary>
        string _name;
        string _class;
        string _stats;
        string _info;

        public SkinSelectDetailsPopUpComponent(JalrezaGame game) : base(game)
        {
            _statManager = game.Services.GetService<SegmentStatManager>();
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            _languageService = game.Services.GetService<LanguageService>();
        }

        public override void Setup()
        {
            // ParentElement must be assigned before Setup, and any other parent type throws.
            _skinMenu = ParentElement as SkinSelectMenuComponent;
            if (_skinMenu == null)
                throw new System.Exception("SegmentDetailsPopUpComponent requires a ParentElement that is an SkinMenuComponent");

            base.Setup();

            // Places the preview 160 screen units right of and 50 units above the screen centre.
            // It is created once and reused by every Show.
            _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Screen.Width / 2f + (float)new ScreenUnit(160f), Screen.Height / 2f - (float)new ScreenUnit(50f)));
            _pillarPreview.Setup();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent returnable = base.CreateChildElement(childElement);
            switch (returnable.Type)
            {
                case "confirm":
                    returnable.OnClickAction = Close;
                    break;
                default:
                    break;
            }
            return returnable;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent returnable = _builder.CreateTextComponent(textObject, this);
            // Text objects of other types keep whatever text the builder gave them.
            switch (textObject.Type)
            {
                case "name":
                    returnable.SetText(_name, false);
                    break;
                case "class":
                    returnable.SetText(_class, false);
                    break;
                case "stats":
                    returnable.SetText(_stats, false);
                    break;
                case "info":
                    returnable.SetText(_info, false);
                    break;
            }

            _stateComponent.Children.Add(returnable);
            RefreshText(returnable);

            return returnable;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent returnable = _builder.CreateSpriteComponent(sprite, this);

            // The "leafcount" sprite is built but never added or refreshed, so it does not appear.
            if (returnable.Type == "leafcount")
                return null;

            _stateComponent.Children.Add(returnable);
            RefreshSprite(returnable);

            return returnable;
        }

        public void Close(ElementComponent element)
        {
            _skinMenu.PopUpPause();
            SetState("disappear");
        }

        public void Show(SkinSelectButtonComponent button)
        {
            _skin = button.Skin;

            // Name and info come from language keys derived from the lowercased skin name; for
            // example, a skin named Alien uses "alien" and "infoalien".
            _name = _languageService.GetString(_skin.ToString().ToLower());
            _class = "";
            _stats = "";
            // An empty description, produced when every modifier is neutral, is replaced by the
            // "nostats" string.
            _stats = GetSkinDescription(_skin);

            if (_stats == "")
                _stats = _languageService.GetString("nostats");

            _info = _languageService.GetString("info" + _skin.ToString().ToLower());

            // The preview's two BasicHead segments are built with the saved Player1 skin from the
            // save manager, while the battlepillar itself uses the skin being shown.
            Skin otherSkin = _saveGameManager.GetTeamSkin(Team.Player1, true);

            _pillarPreview.NewBattlepillar(_skin);
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, otherSkin));
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, otherSkin));

            SetState("appear");
        }

        public string GetSkinDescription(Skin skin)
        {
            string returnable = string.Empty;
            SkinStats stats = Constants.GetSkinStats(skin);

            // Each multiplier becomes a rounded percent change from 1, and zero changes add no
            // line. For example, DamageMod 1.25 gives +25% and 0.9 gives -10%, with the minus sign
            // coming from the number itself.
            int damageChange = (int)Math.Round((stats.DamageMod - 1f) * 100);
            if (damageChange != 0)
            {
                if (damageChange > 0)
                    returnable += "+";
                returnable += damageChange + "% " + _languageService.GetString("damage");
            }

            int fireChange = (int)Math.Round((stats.FireDamageMod - 1f) * 100);
            if (fireChange != 0)
            {
                // Later entries start on a new line, so DamageMod 1.25 with HealthMod 0.9 yields
                // two lines: +25% with the damage label and -10% with the health label.
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                if (fireChange > 0)
                    returnable += "+";
                returnable += fireChange + "% " + _languageService.GetString("firedamage");
            }

            int healthMod = (int)Math.Round((stats.HealthMod - 1f) * 100);
            if (healthMod != 0)
            {
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                if (healthMod > 0)
                    returnable += "+";
                returnable += healthMod + "% " + _languageService.GetString("health");
            }

            // Speed and armor bonuses are shown as raw numbers with no percent sign.
            if (stats.SpeedBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                if (stats.SpeedBonus > 0)
                    returnable += "+";
                returnable += stats.SpeedBonus + " " + _languageService.GetString("speedbonus");
            }

            int biteMod = (int)Math.Round((stats.BiteMod - 1f) * 100);
            if (biteMod != 0)
            {
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                if (biteMod > 0)
                    returnable += "+";
                returnable += biteMod + "% " + _languageService.GetString("bitedamage");
            }

            if (stats.ArmorBonus != 0)
            {
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                if (stats.ArmorBonus > 0)
                    returnable += "+";
                returnable += stats.ArmorBonus + " " + _languageService.GetString("armorbonus");
            }

            // Poison resistance counts down from 1; for example, PoisonResist 0.75 gives 25, shown
            // with a leading "+" and no percent sign.
            int poisonResist = (int)Math.Round((1f - stats.PoisonResist) * 100);
            if (poisonResist != 0)
            {
                if (!string.IsNullOrEmpty(returnable))
                    returnable += '\n';
                returnable += "+" + poisonResist + " " + _languageService.GetString("poisonbonus");
            }

            // Uppercases the whole text, localized labels included.
            returnable = returnable.ToUpper();

            return returnable;
        }

        public override void Update()
        {
            base.Update();

            // Back closes the popup from any state except "default".
            if (CurrentState.Name != "default" && _inputManager.IsKeyJustPressed(Keys.Back))
                Close(null);

            // Moves from "appear" to "available" only once the state animation reports Finished,
            // so the preview stays hidden while the popup animates in.
            if (StateComponent != null && CurrentState.Name == "appear" && StateComponent.Finished)
                SetState("available");

            if (CurrentState != null && CurrentState.Name == "available" && _pillarPreview != null)
                _pillarPreview.Update();
        }

        public override void Draw()
        {
            base.Draw();

            // The preview is drawn after the popup, over it.
            if (CurrentState != null && CurrentState.Name == "available" && _pillarPreview != null)
                _pillarPreview.Draw();
        }
    }
}
