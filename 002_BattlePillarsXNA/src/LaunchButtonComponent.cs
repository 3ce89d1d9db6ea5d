/*
 * Runs the launch button, which follows PillarBuilder.ReadyForLaunch: when ready it shows the
 * "ready" state in white, and when not ready it shows the "default" state with the button and its
 * text grayed. Update checks this every frame, and ApplyNewState repeats the gray after any state
 * change. A click launches only when ready and plays an error sound otherwise.
 */
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
	public class LaunchButtonComponent : ElementComponent
	{
		#region Fields

		protected BattleMenuComponent _battleMenu;
		TextObjectComponent _go;

		#endregion

		public LaunchButtonComponent (JalrezaGame game, BattleMenuComponent parentBattleMenu) : base (game)
		{
			_battleMenu = parentBattleMenu;
		}

		public override void Setup ()
		{
			base.Setup ();
		}

		public override void Update()
		{
			base.Update();

			if (_battleMenu.PillarBuilder.ReadyForLaunch) 
			{
				_defaultColor = Microsoft.Xna.Framework.Color.White;
				// The "clicked" state is never replaced here.
				if (CurrentState.Name != "ready" && CurrentState.Name != "clicked") 
				{
					SetState("ready");
					Color = Microsoft.Xna.Framework.Color.White;
				}
			} else 
			{
				if (CurrentState.Name != "default" && CurrentState.Name != "clicked") 
				{
					SetState("default");
				}
				// Gray is applied once; _go must have been set by CreateTextObject before the
				// first not-ready Update.
				if (_color != Microsoft.Xna.Framework.Color.Gray) 
				{
					_defaultColor = Microsoft.Xna.Framework.Color.Gray;
					Color = Microsoft.Xna.Framework.Color.Gray;
					_go.Color = Microsoft.Xna.Framework.Color.Gray;
				}
			}
		}

		protected override void ApplyNewState()
		{
			base.ApplyNewState();

			// Reapplies gray after the base state change, then recalculates the render color.
			if (!_battleMenu.PillarBuilder.ReadyForLaunch && _color != Microsoft.Xna.Framework.Color.Gray) 
			{
				_defaultColor = Microsoft.Xna.Framework.Color.Gray;
				Color = Microsoft.Xna.Framework.Color.Gray;
				_go.Color = Microsoft.Xna.Framework.Color.Gray;
				CalculateRenderColor();
			}
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			var text =_builder.CreateTextComponent(textObject, this);

			_stateComponent.Children.Add(text);
			_go = text;
			return text;
		}

		public override void OnClick ()
		{
			if (_battleMenu.PillarBuilder.ReadyForLaunch) 
			{
				_soundManager.PlaySound("click1");
				base.OnClick ();
			}
			else 
			{
				_soundManager.PlaySound ("clickerror");
			}
		}
		
	}
}
