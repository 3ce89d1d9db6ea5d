/*
 * Drives a previous or next arrow on the level preview that greys itself out when it cannot move.
 * Update recomputes whether it is blocked every frame from the preview's level and the save
 * progress. OnClick passes the click on only while the button is not grey.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    class NavigationButtonComponent : ElementComponent
    {
        LevelPreviewComponent _levelPreview;
        SaveGameManager _saveGameManager;
        bool _next;       

        public NavigationButtonComponent (JalrezaGame game, LevelPreviewComponent levelPreview, bool next) : base(game)
        {
            _levelPreview = levelPreview;
            _next = next;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
        }

        public override void Update()
        {
            base.Update();
            // In normal mode, previous is blocked at level 1, and next is blocked at level 50 or
            // past one beyond the defeated count (7 defeated blocks next at level 8). In nightmare
            // mode the neighbouring level must be in ChallengeLevelsCompleted.
            if((!_levelPreview.StageMenu.StageSelect.Nightmare && 
                (
                    (!_next && _levelPreview.Level <= 1) ||
                    (_next && (_levelPreview.Level >= 50 || _levelPreview.Level >= _saveGameManager.TotalLevelsDefeated + 1 ))
                )) ||
               (_levelPreview.StageMenu.StageSelect.Nightmare &&
                (
                    (!_next && (_levelPreview.Level <= 1 || !_saveGameManager.ChallengeLevelsCompleted.Contains(_levelPreview.Level - 1))) ||
                    (_next && (_levelPreview.Level >= 50 || !_saveGameManager.ChallengeLevelsCompleted.Contains(_levelPreview.Level + 1)))
                )))
            {
                if (_color != Color.Gray)
                {
                    // Grey also becomes the default colour. RenderColorInvalid is set only when
                    // the colour actually changes, which avoids re-rendering every frame.
                    _color = _defaultColor = Color.Gray;
                    RenderColorInvalid = true;
                }
            }
            else
            {
                if (_color != Color.White)
                {
                    // White is restored without changing _defaultColor.
                    _color = Color.White;
                    RenderColorInvalid = true;
                }
            }
        }

        protected override void ApplyNewState()
        {
            base.ApplyNewState();
        }

        public override void OnClick()
        {
            // A greyed button swallows the click.
            if (_color != Color.Gray)
            {
            base.OnClick();
            }
        }
    }
}
