/*
 * Picks a texture for a debug menu button from its Type. CreateSprite passes ButtonImage to the
 * sprite builder as the texture-name selector, then attaches the resulting sprite to the state
 * component's children.
 */
namespace BattlePillars.XNA
{
	using Jalreza.Core;
	using Jalreza.XNA;

	public class DebugMenuButton : ElementComponent
	{
		public DebugMenuButton(JalrezaGame game) : base(game)
		{
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			SpriteComponent spriteComponent = _builder.CreateSpriteComponent(sprite, this, ButtonImage);
			_stateComponent.Children.Add(spriteComponent);
			return spriteComponent;
		}

		public string ButtonImage(string texture)
		{
			switch (Type)
			{
				case "unlockAll":
					return "menu_upgrades";
				case "advanceLevel":
					return "menu_levelselect";
				case "maxApples":
					return "menu_upgradeapple";
				case "maxExpendables":
					return "button_bird";
				case "reset":
					return "button_erase";
				case "debug":
					return "debugbutton";
				case "vip":
					return "debugbutton";
				case "hatch":
					return "raid_button";
			}

			// Types with no case, such as "testGame", get an empty texture name.
			return "";
		}
	}
}
