/*
 * Runs one preview slot on the segment select menu. A slot without SegmentStats is empty: its icon
 * sprite is not created, and clicking it only reports an unavailable state if needed. Clicking a
 * filled slot toggles that segment in the game state, then asks the menu to refresh all previews.
 */
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;
using System;

namespace BattlePillars.XNA
{
	public class SegmentPreviewComponent : ElementComponent
    {
		public SegmentStats SegmentStats;
		private SegmentSelectGameState _segmentSelectState;
		private SegmentSelectMenuComponent _segmentMenu;

		public SegmentPreviewComponent(JalrezaGame game, SegmentSelectMenuComponent segmentMenu)
            : base(game)
        {
			_segmentMenu = segmentMenu;
			_segmentSelectState = segmentMenu.SegmentSelectGameState;
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            var spriteComponent = new SpriteComponent(_game, sprite, this);

            if (sprite.Type == "segmentIcon")
            {
                // An empty slot gets no icon sprite at all, although the unattached component is
                // still returned.
                if (SegmentStats != null)
                {
                    spriteComponent.TextureRenamer = ButtonImage;
                    spriteComponent.Setup();
                    _stateComponent.Children.Add(spriteComponent);
                }
            }
            else
            {
                spriteComponent.Setup();
                _stateComponent.Children.Add(spriteComponent);
            }

            return spriteComponent;
        }

        public string ButtonImage(string texture)
        {
            return "button_" + SegmentStats.Name;
        }

		public override void OnClick()
		{
			if (CurrentState.Name == "unavailable")
			{
				// This notification does not stop the click, so a filled unavailable slot still
				// goes on to toggle below.
				_segmentMenu.SegmentUnavailable(this);
			}

			if (SegmentStats != null)
			{
				// The toggle goes to the game state by segment type, before the base click and the
				// preview refresh.
				_segmentSelectState.ToggleSegment(SegmentStats.Type);
				base.OnClick();
				(ParentElement as SegmentSelectMenuComponent).RefreshPreviews();
			}
		}
	}
}
