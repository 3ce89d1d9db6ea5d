/*
 * Builds a button's sprites through the builder, and drops the "nightmare" sprite unless the
 * menu's stage select is in nightmare mode.
 */
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class RaidButton : ElementComponent
	{
		StageMenuComponent _menu;
	
		public RaidButton(JalrezaGame game, StageMenuComponent menu)
			: base(game)
		{
			_menu = menu;
		}

		public override Jalreza.XNA.SpriteComponent CreateSprite (Jalreza.Core.Sprite sprite)
		{
			SpriteComponent component = _builder.CreateSpriteComponent (sprite, this, false);

			// The sprite component is built before this check, but a dropped one is never added to
			// the state children.
			if (!_menu.StageSelect.Nightmare && sprite.Type == "nightmare")
				return null;

			_stateComponent.Children.Add (component);
			RefreshSprite (component);
			return component;
		}
	}
}
