/*
 * Fills a carousel with one button per skin the multiplayer service lists as agreed, ordered by
 * cost, starting at the saved Team1Skin. Selection changes are passed on to the skin select menu.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace BattlePillars.XNA
{
    public class SkinSelectCarousel : CarouselComponent
    {
        private BattlepillarsMultiplayerService _bpMultiplayer;
        protected SaveGameManager _saveGameManager;
        SkinSelectMenuComponent _skinMenu;

        public SkinSelectCarousel(JalrezaGame game, SkinSelectMenuComponent skinMenu) : base(game) 
        {
            _skinMenu = skinMenu;
        }

        public override void Setup()
        {
            // SetupChildren reads both of these fields.
            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            base.Setup();
        }

        public override void SetupChildren()
        {
            Element componentElement = _binaryLoader.LoadElement("upgradeskinbutton");

            List<Skin> skins = _bpMultiplayer.AgreedSkins;
            // Sorts into a new list, leaving AgreedSkins as it was. OrderBy is stable, so skins of
            // equal cost keep their agreed order; for example, costs 50, 0 and 20 get positions 2,
            // 0 and 1.
            skins = skins.OrderBy(s => Constants.GetSkinCost(s, true)).ToList();

            int index = 0;
            foreach (Skin skin in skins)
            {
                SkinSelectButtonComponent component = new SkinSelectButtonComponent(_game, skin, this);
                component.Element = componentElement;
                component.CarouselPosition = index;
                // If the saved skin is not among the agreed skins, _startingPosition keeps
                // whatever value it already had.
                if (skin == _saveGameManager.Team1Skin)
                    _startingPosition = index;
                component.Setup();

                index += 1;

                Children.Add(component);
            }
        }

        public void UnchooseAll()
        {
            // The loop casts every child, so Children must hold only SkinSelectButtonComponent
            // instances.
            foreach (SkinSelectButtonComponent child in Children)
            {
                child.Unchoose();
            }
        }

        public override void OnSelectedElementChanged()
        {
            base.OnSelectedElementChanged();
            _skinMenu.SetSelectedItem(SelectedElement);
        }

    }
}
