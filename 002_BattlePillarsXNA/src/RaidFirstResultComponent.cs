/*
 * Result popup that first plays "appear" and then switches to the state chosen by FirstRaid,
 * Victory or Defeat. The confirm button hides it through the "disappear" state, and when that
 * finishes the popup disables itself. Only the first-raid variant pauses the raid on showing and
 * unpauses it on hiding.
 */
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class RaidFirstResultComponent : ElementComponent
	{
		private string _onAppearState;
		private bool _unPauseOnHide;
		private RaidGameState _raidGameState;

		public RaidFirstResultComponent(JalrezaGame game, RaidGameState raidGameState)
			: base(game)
		{
			_raidGameState = raidGameState;
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent e = base.CreateChildElement(childElement);
			if (childElement.Type == "confirmbutton")
			{
				// Confirm buttons close the popup once their click finishes.
				e.OnClickFinishedAction = Hide;
			}
			return e;
		}

		public override void Update()
		{
			base.Update();
			if (_stateComponent != null && _stateComponent.Finished)
			{
				if (CurrentState.Name == "appear")
				{
					SetState(_onAppearState);
				}
				else if (CurrentState.Name == "disappear")
				{
					Enabled = false;
					// Only FirstRaid sets this, matching the pause it made when shown.
					if (_unPauseOnHide)
					{
						_raidGameState.Paused = false;
						_raidGameState.PauseMenu.Pause();
					}
				}
			}
		}

		public void FirstRaid()
		{
			Enabled = true;
			_onAppearState = "firstraid";
			_unPauseOnHide = true;
			_raidGameState.Pause();
			_raidGameState.PauseMenu.Pause();
			SetState("appear");
		}

		public void Victory()
		{
			Enabled = true;
			_onAppearState = "victory";
			_unPauseOnHide = false;
			SetState("appear");
		}

		public void Defeat()
		{
			Enabled = true;
			_onAppearState = "defeat";
			_unPauseOnHide = false;
			SetState("appear");
		}

		public void Hide(ElementComponent sender = null)
		{
			SetState("disappear");
		}
	}
}
