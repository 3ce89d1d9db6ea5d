/*
 * Builds the splash screen's child elements, stretching the burst background to the screen and
 * shrinking the logo to fit the screen width.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;

namespace BattlePillars.XNA
{
    public class SplashScreenComponent : ElementComponent
    {
        public SplashScreenComponent(JalrezaGame game) : base(game)
        {

        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent;
            switch(childElement.Type)
            {
                case "splashBurst":
                    childElementComponent = new ElementComponent(_game);
                    //Stretch to fill the screen
                    childElementComponent.ScaleX = Jalreza.Core.Screen.Width / (float)new Jalreza.Core.ScreenUnit(960);
                    childElementComponent.ScaleY = Jalreza.Core.Screen.Height / (float)new Jalreza.Core.ScreenUnit(640);
                    break;
                case "logo":
                    childElementComponent = new StartMenuLogoComponent(_game as BattlepillarsGame);
                    break;
                default:
                    childElementComponent = new ElementComponent(_game);
                    break;
            }

            childElementComponent.ElementFile = childElement.File;
            childElementComponent.ChildElement = childElement;
            childElementComponent.ParentElement = this;
            childElementComponent.Setup();
            _stateComponent.Children.Add(childElementComponent);
            _childElementComponents.Add(childElementComponent);
            RefreshChildElement(childElementComponent);

            if(childElement.Type == "logo")
            {
                // This check runs after RefreshChildElement, and a null Width skips it. A logo
                // 1200 wide on a screen 960 wide gets a scale of 0.8 on both axes, which keeps its
                // proportions; a logo that already fits keeps its scale.
                if (childElementComponent.Width != null && childElementComponent.Width > Jalreza.Core.Screen.Width)
                {
                    float scale = Jalreza.Core.Screen.Width / childElementComponent.Width.Value;
                    childElementComponent.ScaleX = scale;
                    childElementComponent.ScaleY = scale;
                }
            }

            return childElementComponent;
        }
    }
}
