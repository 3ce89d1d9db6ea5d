/*
 * Runs the upgrade menu screen. The constructor fetches the save, push-notification and currency
 * services. CreateComponents then builds one UpgradeMenuComponent with this state as its owner,
 * starts the menu music and updates the store-visit and sale-timer fields in the save data. The
 * menu component leaves through GoToLevelSelect or Back, and Back picks its target screen from the
 * setup conditions and the StageSelect flag passed to the constructor. GoToStore is copied into
 * the menu component only when CreateComponents runs, so it must be set before then.
 */
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class UpgradeMenuGameState : GameState
    {
        private SaveGameManager _saveGameManager;
        private PushService _pushService;
        private BeldarexService _beldarex;
        private UpgradeMenuComponent _upgradeMenuComponent;
        private BattlefieldSetupConditions _battlefieldSetup;
        public bool StageSelect = false;
        public bool GoToStore = false;

        public BattlefieldSetupConditions BattlefieldSetup
        {
            get { return _battlefieldSetup; }
        }

        public UpgradeMenuGameState(BattlepillarsGame game, BattlefieldSetupConditions battlefieldSetup, bool stageSelect = false)
            : base(game)
        {
            _battlefieldSetup = battlefieldSetup;
            _saveGameManager = game.Services.GetService<SaveGameManager>();
            _pushService = game.Services.GetService<PushService>();
            _beldarex = game.Services.GetService<BeldarexService>();
            _camera.ResetZoom(Vector2.Zero);
            StageSelect = stageSelect;
        }

        public override void CreateComponents()
        {
            _beldarex.CheckForCurrency();
            _upgradeMenuComponent = new UpgradeMenuComponent(_game as BattlepillarsGame, this)
            {
                ElementFile = "upgrademenu",
                GoToStore = GoToStore
            };
            _mainGroup.Add(_upgradeMenuComponent);

            base.CreateComponents();
            _soundManager.SetMusic("menu", false);
            _soundManager.SetMusicVolumeToDefault();

            // The first visit only records that the store was visited. The sale timer starts on a
            // later visit, and only while SaleEnds still holds the DateTimeMin sentinel, so it is
            // set once.
            if (!_saveGameManager.VisitedStore)
            {
                _saveGameManager.VisitedStore = true;
                _saveGameManager.NeedsToSave = true;
            }
            else if (_saveGameManager.SaleEnds == Constants.DateTimeMin)
            {
                // Example: entering at time T gives SaleEnds = T + 48h, and the notification is
                // scheduled for T + 46h, two hours before the end.
                _saveGameManager.SaleEnds = DateTime.UtcNow + new TimeSpan(2, 0, 0, 0);
                _saveGameManager.NeedsToSave = true;
                DateTime notificationTime = _saveGameManager.SaleEnds - new TimeSpan(2, 0, 0);
                _pushService.CreateLocalNotification(4, "40% Bonus Sale ends in 2hrs", notificationTime, "Content/Sounds/spendleaves2.mp3");
            }
        }

        public void GoToLevelSelect(ElementComponent element)
        {
            _game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
        }

        public void Back(ElementComponent element)
        {
            // The order matters: a non-null setup wins even when StageSelect is true, then
            // StageSelect is checked, and mode select is the fallback.
            if (_battlefieldSetup != null)
            {
                _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, _battlefieldSetup), true);
            }
            else if (StageSelect)
            {
                _game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
            }
            else
            {
                _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame), true);
            }
        }

        public override void Draw()
        {
            _game.GraphicsDevice.Clear(new Color(80, 50, 12));
            base.Draw();
        }
    }
}
