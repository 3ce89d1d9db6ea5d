/*
 * Game state behind the multiplayer setup screen. It hosts the SetupGameMenuComponent, turns the
 * menu's choices into BattlefieldSetupConditions and passes them to the multiplayer service. The
 * menu's start button calls SetupBattlefield and then GoToSegmentSelect, which moves on with the
 * same conditions object. Back stops the service and returns to the lobby. The constructor fixes
 * the mode to Multiplayer and the level to 1, with Team 1 as Player 1 and Team 2 as Player 2.
 */
using System;
using System.Collections.Generic;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
   public class MultiplayerSetupGameState:GameState
    {
        private readonly BattlepillarsMultiplayerService _bpMultiplayer;

        public List<SegmentStats> AvailablePlayerSegments; 

        private SetupGameMenuComponent _setupGameMenuComponent;
        private SetupGameMenuOptions _options;

        private BattlefieldSetupConditions _battlefieldSetup;

        /// <summary>
        /// Null until SetupBattlefield maps the Segments choice; the menu reads it right after that
        /// call.
        /// </summary>
        public AllowedUpgrades? DeterminedUpgrades;

        /// <summary>
        /// Copied into the menu in CreateComponents, so it must be set before that runs; the menu
        /// then presses start by itself on its next update.
        /// </summary>
        public bool InviteForHost = false;

        public MultiplayerSetupGameState(BattlepillarsGame game):base(game)
        {
            _battlefieldSetup = new BattlefieldSetupConditions();

            _battlefieldSetup.GameMode = GameMode.Multiplayer;
            _battlefieldSetup.Level = 1;

            _battlefieldSetup.Team1 = new TeamProfile();
            _battlefieldSetup.Team1.Team = Team.Player1;

            _battlefieldSetup.Team2 = new TeamProfile();
            _battlefieldSetup.Team2.Team = Team.Player2;

            // The seed comes from the current time's tick count, cast to int.
            _battlefieldSetup.RandomSeed = (int)DateTime.UtcNow.Ticks;

            _camera.ResetZoom();

            _bpMultiplayer = _game.Services.GetService<BattlepillarsMultiplayerService>();
        }



        public override void CreateComponents()
        {
            _setupGameMenuComponent = new SetupGameMenuComponent((BattlepillarsGame)_game, this)
                                      {
                                          ElementFile = "setupgamemenu",
                                          InviteForHost = InviteForHost
                                      };

            _mainGroup.Add(_setupGameMenuComponent);

            base.CreateComponents();

            _soundManager.SetMusic("menu");
            _soundManager.SetMusicVolumeToDefault();
        }

        public override void SetupComponents()
        {
            base.SetupComponents();
        }

        public void Back(ElementComponent element)
        {
            _bpMultiplayer.Stop();
            _game.SwitchGameState(new GameLobbyGameState((BattlepillarsGame)_game), true);
        }

        public override void Draw()
        {
            _game.GraphicsDevice.Clear(new Color(142, 93, 34));

            base.Draw();
        }

        public void SetupBattlefield()
        {
            _options = _setupGameMenuComponent.Options;

            // Bar values 0, 1 and 2 give widths 2000, 3000 and 4000; any other value leaves the
            // width unchanged.
            switch (_options.Battlefield.Value)
            {
                case 0: //Short
                    _battlefieldSetup.Width = 2000;
                    break;
                case 1: //Medium
                    _battlefieldSetup.Width = 3000;
                    break;
                case 2: //Long
                    _battlefieldSetup.Width = 4000;
                    break;
            }

            switch (_options.Segments.Value)
            {
                case 0: //Minimum
                    DeterminedUpgrades = AllowedUpgrades.Minimum;
                    break;
                case 1: //Personal
                    DeterminedUpgrades = AllowedUpgrades.Personal;
                    break;
                case 2: //Maximum
                    DeterminedUpgrades = AllowedUpgrades.Maximum;
                    break;
            }

            // DeterminedUpgrades stays null only when the Segments value is outside 0 to 2 on the
            // first call, and setup then throws.
            if (DeterminedUpgrades != null)
            {
                _battlefieldSetup.AllowedUpgrades = DeterminedUpgrades.Value;
            }
            else
            {
                throw new Exception("Something went horribly wrong with upgrade choices!");
            }

            switch (_options.Environment.Value)
            {
                case 0: //Stones
                case 1: //Grass
                case 2: //Sand
                case 3: //Tiles
                case 4: //None
                    _battlefieldSetup.Environment = (EnvironmentType)_options.Environment.Value;
                    break;

                // Random picks one of the five fixed environments, 0 to 4, because the upper bound
                // of Next is exclusive.
                case 5: //Random
                    var random = new Random();
                    _battlefieldSetup.Environment = (EnvironmentType)random.Next(0, 5);
                    break;
            }

            _battlefieldSetup.AllowMinimap = _options.Minimap.Value;
            _battlefieldSetup.AllowAllies = _options.Allies.Value;

            // Weather flags are combined with OR, and nothing here clears them.
            if (_options.Rain.Value)
            {
                _battlefieldSetup.Weather |= Weather.Rain;
            }

            if (_options.Lightning.Value)
            {
                _battlefieldSetup.Weather |= Weather.Lightning;
            }

            // The service receives the same object that is later handed to SegmentSelectGameState.
            _bpMultiplayer.SetSetupConditions(_battlefieldSetup);
        }

        public void GoToSegmentSelect()
        {
            // Moves on only once the service holds agreed segments; otherwise it throws.
            if (_bpMultiplayer.AgreedSegments != null)
            {
                _game.SwitchGameState(new SegmentSelectGameState((BattlepillarsGame)_game, _battlefieldSetup), true);
                return;
            }

            throw new Exception("_bpMultiplayer.AgreedSegmentLevels cannot be null!");
        }
    }
}
