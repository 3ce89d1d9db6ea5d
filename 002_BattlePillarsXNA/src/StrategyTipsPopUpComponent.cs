/*
 * Drives a pop-up balloon opened from the pause menu that offers to open the game's fan page. Each
 * time it is shown or hidden it toggles the pause menu's _paused flag, so the pause menu ignores
 * its own input while the balloon is up. Confirm hides the balloon and opens the fan page; cancel
 * or the Back key hide it.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
  public class StrategyTipsPopUpComponent : ElementComponent
  {
    PauseMenuComponent _pauseMenu;
    FacebookService _facebookService;
    public StrategyTipsPopUpComponent(BattlepillarsGame game, PauseMenuComponent pauseMenu) : base(game)
    {
      _facebookService = _game.Services.GetService<FacebookService>();
      ElementFile = "strategytipsballoon";
      _pauseMenu = pauseMenu;
    }

    public override ElementComponent CreateChildElement(ChildElement childElement)
    {
      ElementComponent childComponent = null;
      Element cElement = _binaryLoader.LoadElement(childElement.File);
      childComponent = new ElementComponent(_game);
      childComponent.Element = cElement;
      childComponent.ChildElement = childElement;
      childComponent.ParentElement = this;
      switch (childElement.Type)
      {
        case "confirm":
          childComponent.OnClickAction = GoToFacebook;
          break;
        case "cancel":
          childComponent.OnClickAction = ShowHide;
          break;
      }

      _stateComponent.Children.Add(childComponent);
      childComponent.Setup();
      return childComponent;
    }

    public void ShowHide(ElementComponent sender = null)
    {
      // Any state other than "default" counts as shown, so a call from there plays "disappear".
      if (CurrentState.Name == "default")
        SetState("appear");
      else
        SetState("disappear");

      // Called on both show and hide, so each call flips the pause menu's flag once and the two
      // stay paired.
      _pauseMenu.Pause();
    }

    public override void Update()
    {
      // Back only closes the balloon while it is out of its "default" state.
      if (CurrentState != null && CurrentState.Name != "default")
      {
        if (_inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
        {
          ShowHide();
        }
      }
      base.Update();
    }

    public void GoToFacebook(ElementComponent sender = null)
    {
      // The balloon is hidden first, which also hands input back to the pause menu, before the fan
      // page opens.
      ShowHide(sender);
      _facebookService.OpenFanPage();
    }
    public override void Setup()
    {
      base.Setup();
    }
  }
}
