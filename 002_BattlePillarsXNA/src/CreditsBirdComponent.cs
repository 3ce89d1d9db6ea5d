/*
 * A bird shadow that, once spawned, plays a bird sound at 0.3 volume and moves right by a fixed
 * _movement each update. It disables itself once it passes 2.4 screen widths.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class CreditsBirdComponent : RecyclableElementComponent
	{
		float _movement;

		public CreditsBirdComponent(BattlepillarsGame game) : base(game)
		{
			ElementFile = "birdshadow";
			_movement = new ScreenUnit(13);
			Enabled = false;
			ScaleX = ScaleY = 0.8f;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = new SpriteComponent(_game, sprite, this)
			{ HardCull = false };
			spriteComponent.Setup();

			_stateComponent.Children.Add(spriteComponent);
			return spriteComponent;
		}

		public override void Update()
		{
			base.Update();
			if (Left > Screen.Width * 2.4f)
			{
				Enabled = false;
				return;
			}
			Left += _movement;
		}

		public override void Spawn(Vector2 position, string state = "default")
		{
			base.Spawn(position, state);
			_soundManager.PlaySound("birdderp", 0.3f);
		}
	}
}
