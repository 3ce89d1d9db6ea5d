/*
 * Runs the raid setup screen: it builds the setup menu and a disabled apple counter, plays menu
 * music, paints a brown background, and switches to RaidGameState when a raid starts. Opening the
 * screen records the RaidVisited tip in the save data. SetNextMaxHatchTime keeps a single local
 * notification, id 2, about the battleflies having hatched.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class RaidSetupGameState : GameState
    {
        Color _doodyBrown = new Color(142, 93, 34);

        public RaidSetupMenuComponent RaidSetupMenu;
        protected AppleCounterComponent _appleCounter;
        private readonly SaveGameManager _saveGameManager;
        private PushService _pushService;

        public RaidSetupGameState(JalrezaGame game)
            : base(game)
        {
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            // The guard keeps the tip list free of duplicates on repeat visits.
            if (!_saveGameManager.TipsShown.Contains(Tips.RaidVisited))
            {
                _saveGameManager.TipsShown.Add(Tips.RaidVisited);
            }

            _pushService = game.Services.GetService<PushService>();
        }

        public override void CreateComponents()
        {
            base.CreateComponents();
            RaidSetupMenu = new RaidSetupMenuComponent(_game, this)
                                {
                                    ElementFile = "raidlevelsetupmenu"
                                };

            _mainGroup.Add(RaidSetupMenu);

            _appleCounter = new AppleCounterComponent(_game)
            {
                ElementFile = "applecounter",
                Left = new ScreenUnit(10),
                Top = new ScreenUnit(10),
                WhiteText = true,
                Enabled = false
            };
            _mainGroup.Add(_appleCounter);

            _soundManager.SetMusic("menu", false);
        }

        public void StartRaid(ElementComponent sender)
        {
            var conditions = _saveGameManager.GetRaidConditions();

            // Raid conditions are read from the save manager at the moment the raid starts, not
            // from the menu's RaidConditions.
            _game.SwitchGameState(new RaidGameState(_game as BattlepillarsGame, conditions), true);
        }

        public override void Draw()
        {
            _game.GraphicsDevice.Clear(_doodyBrown);
            base.Draw();
        }

        public void SetNextMaxHatchTime()
        {
            // Cancelling first means at most one id-2 notification is pending, and none stays
            // pending once current battleflies equal the maximum.
            _pushService.CancellLocalNotification(2);

            if (RaidSetupMenu.RaidConditions.MaxBattleflies == RaidSetupMenu.RaidConditions.CurrentBattleflies) return;

            var nextMax = RaidSetupMenu.RaidConditions.AllBattleflies;
            // AllBattleflies from the menu's raid conditions is passed as the notification's third
            // argument.
            _pushService.CreateLocalNotification(2, "Your battleflies have hatched!", nextMax,
                                                  "Content/Sounds/chaingun3.mp3");
        }

    }
}
