/*
 * A pooled splat effect that plays once on the battlefield. Spawn stores the skin and draw order,
 * starts the "default" state and adds the splat to the battlefield's Lanes. Update disables it and
 * removes it from Lanes when the state animation finishes, which leaves it free for the manager to
 * reuse.
 */
using JalrezaGame = Jalreza.XNA.JalrezaGame;
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using SpriteComponent = Jalreza.XNA.SpriteComponent;

namespace BattlePillars.XNA
{
	public class DeathSplatComponent : RecyclableElementComponent
	{
		BattlefieldGameState _battlefield;
		Skin _skin;

		public DeathSplatComponent (JalrezaGame game, BattlefieldGameState battleField) : base(game)
		{
			_battlefield = battleField;
		}
		public override void Update ()
		{
			// Disabled splats skip base.Update entirely.
			if (!Enabled)
				return;
			base.Update ();
			if (_stateComponent != null && _stateComponent.Finished) {
				Enabled = false;
				_battlefield.Lanes.Remove (this);
			}
		}
		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent spriteComponent = new SpriteComponent (_game, sprite, this);
			spriteComponent.HardCull = true;
			// Only "teamsprite" sprites are renamed, through Constants.DeathSplatTextureRenamer
			// and the _skin stored by Spawn.
			if (sprite.Type == "teamsprite")
				spriteComponent.TextureRenamer = TeamSpriteName;
			spriteComponent.Setup ();
			_stateComponent.Children.Add (spriteComponent);
			return spriteComponent;
		}

		public string TeamSpriteName (string texture)
		{
			return Constants.DeathSplatTextureRenamer (_skin, texture);
		}

		public void Spawn (Vector2 position, Skin skin, int drawOrder)
		{
			_skin = skin;
			DrawOrder = drawOrder;
			base.Spawn (position, "default");
			_battlefield.Lanes.Add (this);
		}
	}
}
