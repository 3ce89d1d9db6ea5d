/*
 * Animates a copy of a segment button flying from the button to the menu's first open preview slot
 * over 0.35 s. After that it refreshes the menu's previews and disables itself. Show sets it up;
 * Update does nothing while SegmentStats is null.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using System;

namespace BattlePillars.XNA
{
	public class SegmentPreviewAnim : ElementComponent
	{
		public SegmentStats SegmentStats;

		private SegmentSelectMenuComponent _segmentMenu;
		private Vector2 _delta;

		private float _moveCounter;
		private float _moveTime = 0.35f;

		public SegmentPreviewAnim(JalrezaGame game, SegmentSelectMenuComponent menu)
			: base(game)
		{
			ElementFile = "segmentpreviewanim";
			_segmentMenu = menu;
		}

		public void Show(SegmentSelectButtonComponent button)
		{
			SegmentStats = button.SegmentStats;

			SegmentPreviewComponent preview = _segmentMenu.GetFirstOpenPreview();

			if (preview == null)
			{
				// With no open preview slot the animation is switched off and no movement is set.
				Enabled = false;
				return;
			}

			// The flight starts at the clicked button's position.
			_left = button.Left;
			_top = button.Top;

			ElementState state = GetState("default");
			SetState(state,true);

			CalculateRenderGeometry();

			_moveCounter = _moveTime;

			// The frames are spread over the flight time. For example, 7 frames over 0.35 s last
			// 0.05 s each.
			_frameDuration = _moveTime / state.MaxFrame;

			if (state != null)
			{
				// _delta is a velocity per second, and Update multiplies it by elapsed time, so
				// the copy reaches the preview centre as _moveCounter runs out.
				_delta = (preview.Center - _center) / _moveTime;
			}
		}

		public override void Setup()
		{
			base.Setup();
		}

		public override void Update()
		{
			if (SegmentStats != null)
			{
				base.Update();

				if (_moveCounter > 0)
				{
					_moveCounter -= _game.Elapsed;
					_left += _delta.X * _game.Elapsed;
					_top += _delta.Y * _game.Elapsed;
					// The position changes every frame, so the render geometry has to be
					// recomputed.
					RenderGeometryInvalid = true;
				}
				else
				{
					_segmentMenu.RefreshPreviews();
					Enabled = false;
				}
			}
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = new SpriteComponent(_game, sprite, this);

			// The button texture is only swapped for the segment's own image once stats are known.
			if (sprite.Type == "segmentButton" && SegmentStats != null)
			{
				spriteComponent.TextureRenamer = ButtonImage;
			}

			spriteComponent.Setup();

			_stateComponent.Children.Add(spriteComponent);
			return spriteComponent;
		}

		public string ButtonImage(string texture)
		{
			return "button_" + SegmentStats.Name;
		}
	}
}
