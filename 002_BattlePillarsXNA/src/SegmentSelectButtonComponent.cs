/*
 * One carousel button for a single segment. Clicking it toggles whether the segment is used in
 * battle. That keeps the carousel's SelectedSegments count and the game state's segment list in
 * step, turns the button green, starts the preview flight and plays a sound for the segment type.
 * New selections are limited to MaxSegments, but a selected button can always be deselected.
 * AddToAvailableSegments is the quiet form used when restoring saved choices, with no animation or
 * sound.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;

namespace BattlePillars.XNA
{
	public class SegmentSelectButtonComponent : ElementComponent
	{
		public bool UseInBattle;
        public SegmentStats SegmentStats;
		private SegmentSelectCarousel _carousel;
		private SegmentSelectMenuComponent _segmentMenu;

		public float CarouselPosition;

        public SegmentSelectButtonComponent(JalrezaGame game, SegmentStats segmentStats, SegmentSelectCarousel carousel) : base(game)
        {
            SegmentStats = segmentStats;
			_carousel = carousel;
			_segmentMenu = _carousel.SegmentSelectMenu;
        }

        public override void Setup()
        {
            if (!SegmentStats.Unlocked)
            {
				// The locked state and colour are set before base.Setup so it starts in that
				// state.
				InitialStateName = "locked";
				Color = DefaultColor = Constants.LockedColor;
            }

            base.Setup();
			GrayOnPressed = false;
        }

		public override void OnClick()
		{
			// Clicks are ignored until the carousel is ready and not scrolling.
			if (_carousel != null && _carousel.Ready && !_carousel.Scrolling)
			{
				// At the limit, only a button already in use may act, so it can be deselected. For
				// example, with MaxSegments 4 and 4 chosen, an unused button plays the error sound
				// and points at the previews.
				if (_carousel.SelectedSegments < _carousel.MaxSegments || UseInBattle)
				{
					// A locked button does nothing here but still scrolls into place below.
					if (SegmentStats.Unlocked)
					{
						ToggleUseInBattle();
						base.OnClick();
					}
				}
				else
				{
					_soundManager.PlaySound("clickerror");
					_segmentMenu.PreviewAttention();
				}

				// The carousel scrolls to this button whatever the click did.
				_carousel.ScrollToPosition(CarouselPosition);
			}  
		}

		public void AddToAvailableSegments()
		{
			_carousel.SelectedSegments++;
			_carousel.SegmentSelectState.AddSegment(SegmentStats);
			// DefaultColor is set alongside Color so the green stays as the resting colour.
			Color = DefaultColor = Constants.SelectedGreen;
			UseInBattle = true;
		}

		public void ToggleUseInBattle()
		{
			if (UseInBattle)
			{
				_carousel.SelectedSegments--;
				_carousel.SegmentSelectState.RemoveSegment(SegmentStats);
				Color = DefaultColor = Color.White;
				UseInBattle = false;
				_soundManager.PlaySound("click1");
			}
			else
			{
				// Show positions the flying copy at this button.
				_segmentMenu.PreviewAnim.Show(this);
				_segmentMenu.PreviewAnim.Enabled = true;
				_carousel.SelectedSegments++;
				_carousel.SegmentSelectState.AddSegment(SegmentStats);
				Color = DefaultColor = Constants.SelectedGreen;
				UseInBattle = true;

				switch (SegmentStats.Type)
				{
					case SegmentType.Cannon:
						_soundManager.PlaySound("cannon");
						break;
					case SegmentType.Grenade:
						_soundManager.PlaySound("explosion");
						break;
					case SegmentType.Grub:
						_soundManager.PlaySound("grubburst");
						break;
					case SegmentType.Honey:
						_soundManager.PlaySound("honeysplat");
						break;
					case SegmentType.Medic:
						_soundManager.PlaySound("healing");
						break;
					case SegmentType.Spikes:
						_soundManager.PlaySound("throw1");
						break;
					case SegmentType.FlameThrower:
						_soundManager.PlaySound("flamethrower");
						break;
					case SegmentType.Armor:
						_soundManager.PlaySound("equiparmor");
						break;
					case SegmentType.Gun:
						// Only a level 3 gun plays the laser sound; other gun levels play the
						// equip sound.
						if (SegmentStats.Level == 3)
						{
							_soundManager.PlaySound("laser");
						}
						else
						{
							_soundManager.PlaySound("equipgun");
						}
						break;

					default:
						_soundManager.PlaySound("click2");
						break;
				}
			}
		}

	    public override SpriteComponent CreateSprite(Sprite sprite)
        {
			// The check mark sprite is only created when the button is already in use when its
			// sprites are built.
			if (sprite.Type == "check" && !UseInBattle)
			{
				return null;
			}

            var spriteComponent = new SpriteComponent(_game, sprite, this);

            switch (sprite.Type)
            {
                case "segmentButton":
                    spriteComponent.TextureRenamer = ButtonImage;
                    break;

                case "level":
                    spriteComponent.TextureRenamer = LevelImage;
                    break;
            }

            spriteComponent.Setup();

            _stateComponent.Children.Add(spriteComponent);
            return spriteComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
			var textComponent = _builder.CreateTextComponent(textObject, this);

			switch(textObject.Type)
			{
				case "leafcount":
					textComponent.SetText(SegmentStats.Cost.ToString());
					break;
			}

            _stateComponent.Children.Add(textComponent);
            return textComponent;
        }

        public string ButtonImage(string texture)
        {
            return "button_" + SegmentStats.Name;
        }

        public string LevelImage(string texture)
        {
            // For example, a prestige segment at ModLevel 2 gives "prestige_level_2", and without
            // prestige it gives "level_2".
            return (SegmentStats.Prestige ? "prestige_" : "") + "level_" + SegmentStats.ModLevel;
        }
    }
}
