/*
 * Details pop-up inside an upgrade menu for either a battlepillar segment or a skin, with a live
 * preview battlepillar beside it. Each Show overload fills the cached strings, sets the Segment
 * flag and rebuilds the preview before switching to "appear". CreateTextObject and CreateSprite
 * read those fields when objects are created, so the fields are filled before the state change.
 * Update moves from "appear" to "available" once its animation finishes, and the preview only
 * updates and draws in "available". Close, also reached by the Back key, calls the upgrade menu's
 * PopUpPause and plays "disappear".
 */
#region Using Statements
using System;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
#endregion

namespace BattlePillars.XNA
{
    public class SegmentDetailsPopUpComponent : ElementComponent
    {

        private UpgradeMenuComponent _upgradeMenu;

        private SegmentType _segmentType;
        private Skin _skin;

        private LanguageService _languageService;

        /// <summary>
        /// True for segment details and false for skin details; when false the "leafcount" sprite
        /// is not created.
        /// </summary>
        private bool Segment = true;

        private DetailsPreviewBattlepillarComponent _pillarPreview;

        private SegmentStatManager _statManager;

        /// <summary>
        /// Only _cost gets the empty-string initializer; the other strings stay null until a Show
        /// call fills them.
        /// </summary>
        private string _name, _class, _stats, _info, _cost = "";


        public SegmentDetailsPopUpComponent(JalrezaGame game) : base(game)
        {
            _languageService = Game.Services.GetService<LanguageService>();
            _statManager = Game.Services.GetService<SegmentStatManager>();
        }


        public override void Setup()
        {
            _upgradeMenu = ParentElement as UpgradeMenuComponent;
            if(_upgradeMenu == null)
            {
                throw new Exception("SegmentDetailsPopUpComponent requires a ParentElement that is an UpgradeMenuComponent");
            }
            base.Setup();
            // Scales only when the pop-up is taller than the screen plus 50 units, and then fits
            // it exactly; a 1000-high pop-up on an 800-high screen gets 0.8.
            if (Height.Value > Jalreza.Core.Screen.Height + new ScreenUnit(50))
            {
                float scale = Jalreza.Core.Screen.Height / Height.Value;
                ScaleX *= scale;
                ScaleY *= scale;
            }
            // The preview sits 160 units right of centre and 50 above, multiplied by the pop-up
            // scale, so it is placed after scaling.
            _pillarPreview = new DetailsPreviewBattlepillarComponent(_game as BattlepillarsGame, new Vector2(Jalreza.Core.Screen.Width / 2f + new ScreenUnit(160) * ScaleX, Jalreza.Core.Screen.Height / 2f - new ScreenUnit(50) * ScaleY) );
            _pillarPreview.Setup();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {

            ElementComponent childElementComponent = base.CreateChildElement(childElement);
            switch (childElementComponent.Type)
            {
                case "confirm":
                    // Only the confirm child gets an action; all others keep what the base
                    // created.
                    childElementComponent.OnClickAction = Close;
                    break;
            }

            return childElementComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);
            switch (textObject.Type)
            {
                case "name":
                    textObjectComponent.SetText(_name);
                    break;

                case "class":
                    textObjectComponent.SetText(_class);
                    break;
                case "stats":
                    textObjectComponent.SetText(_stats);
                    break;
                case "info":
                    textObjectComponent.SetText(_info);
                    // Info text is drawn slightly smaller, at 0.9, for foreign Latin scripts.
                    textObjectComponent.ScaleForeignLatin = 0.9f;
                    break;
                case "leafcount":
                    textObjectComponent.SetText(_cost);
                    break;
            }
            _stateComponent.Children.Add(textObjectComponent);
            RefreshText(textObjectComponent);
            return textObjectComponent;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent spriteComponent = _builder.CreateSpriteComponent(sprite, this, false);
            
            
            // The sprite is built first and then dropped, so a skin pop-up never shows a leaf
            // cost.
            if(spriteComponent.Type == "leafcount" && !Segment)
            {
                return null;
            }

            _stateComponent.Children.Add(spriteComponent);
            RefreshSprite(spriteComponent);
            return spriteComponent;
        }
        

        public void Close(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear");
        }

        public void Show(UpgradeSegmentButtonComponent button)
        {
            Segment = true;
            _segmentType = button.SegmentStats.Type;

            _name = _languageService.GetString(_segmentType.ToString().ToLower()).ToUpper();
            _class = _languageService.GetString(button.SegmentStats.Role.ToString().ToLower()).ToUpper();
            // Segments at or above the Prestige rank get a localized " - prestige" suffix on their
            // class line.
            if(button.SegmentStats.Level >= (int)SegmentRank.Prestige)
            {
                _class += " - " + _languageService.GetString("prestige");
            }
            _stats = "";
            if (button.SegmentStats.DetailsTextPositive != null)
            {
                _stats += (button.SegmentStats.DetailsTextPositive + "\n").ToUpper();
            }

            // Medic segments never show their negative details line.
            if (button.SegmentStats.DetailsTextNegative != null && _segmentType != SegmentType.Medic)
            {
                _stats += button.SegmentStats.DetailsTextNegative.ToUpper();
            }

            _cost = button.SegmentStats.Cost + "";
            _info = _languageService.GetString("info" + _segmentType.ToString().ToLower());
            // Segment previews always use the green skin, whatever skin the player has.
            _pillarPreview.NewBattlepillar(Skin.Green);
            _pillarPreview.AddSegment(button.SegmentStats);
            SetState("appear");
        }

        public void Show(UpgradeSkinButtonComponent button)
        {
            Segment = false;
            _skin = button.Skin;

            // Unlike segment names, skin names are not uppercased.
            _name = _languageService.GetString(_skin.ToString().ToLower());
            _class = "";
            _stats = "";
            _cost = "";

            _stats = _upgradeMenu.GetSkinDescription(_skin);
            // An empty skin description is replaced by the localized "nostats" text.
            if(_stats == "")
            {
                _stats = _languageService.GetString("nostats");
            }
            _info = _languageService.GetString("info" + _skin.ToString().ToLower());
            _pillarPreview.NewBattlepillar(_skin);
            // Two basic head segments in the chosen skin make up the skin preview.
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, _skin));
            _pillarPreview.AddSegment(_statManager.MakeStats(SegmentType.BasicHead, Team.Player1, 1, true, _skin));
            SetState("appear");
        }

        public override void Update()
        {
            base.Update();
            // The Back key closes the pop-up in any state other than "default".
            if (CurrentState.Name != "default" && _inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
            {
                Close(null);
            }
            if (StateComponent != null)
            {
                // Once the appear animation ends the pop-up becomes "available", which turns on
                // the preview.
                if (CurrentState.Name == "appear" && StateComponent.Finished)
                {
                    SetState("available");
                }
            }
            if (CurrentState != null)
            {
                if (CurrentState.Name == "available")
                {
                    if (_pillarPreview != null)
                    {
                        _pillarPreview.Update();
                    }
                }
            }
        }

        public override void Draw()
        {
            base.Draw();
            if (CurrentState != null)
            {
                if (CurrentState.Name == "available")
                {
                    if (_pillarPreview != null)
                    {
                        _pillarPreview.Draw();
                    }
                    
                }
            }
        }


    }
}
