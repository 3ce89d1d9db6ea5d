// The XNA Framework
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;


namespace BattlePillars.XNA
{
	public class RainComponent : RecyclableElementComponent
	{

		
		public RainComponent( JalrezaGame game )
			:base( game )
		{
		}

		public override void Update()
		{     
			// A disabled drop does nothing, so idle pool entries cost only this check.
			if( !Enabled )
			{
				return;
			}

			base.Update();

			if( _stateComponent != null )
			{
				// Each drop plays its default animation once and then returns itself to the idle
				// pool.
				if( CurrentState.Name == "default" && _stateComponent.Finished )
				{
					Recycle();
				}
			}
		}

		public override void Draw()
		{
			base.Draw();
		}

		public override void CalculateRenderGeometry()
		{
			base.CalculateRenderGeometry();

			// Sorting by the bottom edge draws lower drops in front of higher ones.
			DrawOrder = _worldRectangle.Bottom;
		}

		public void Recycle()
		{
			Enabled = false;
		}

		public override void Spawn( Vector2 position, string state = "default" )
		{
			base.Spawn( position, state );
		}
	}
}
