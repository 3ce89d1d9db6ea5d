/*
 * Button element whose sprites all draw the testbutton texture, because ButtonImage ignores the
 * texture name it is given.
 */
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class TestButton : ElementComponent
	{
		public TestButton (JalrezaGame game) : base (game)
		{
			
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent newSprite = _builder.CreateSpriteComponent (sprite, this, ButtonImage);

			_stateComponent.Children.Add (newSprite);

			return newSprite;
		}

		public string ButtonImage(string texture)
		{
			return "testbutton";
		}
	}
}
