/*
 * Runs a two-player network battle on top of BattlefieldGameState, exchanging pillar spawns, kills
 * and base health through BattlepillarsMultiplayerService. Pillars from SpawnBattlepillar and from
 * QueueOpponentPillar go into per-team queues keyed by time since the battle began. Each Update
 * spawns the entries whose time has come through BaseSpawnBattlepillar. Local kills collect in
 * _deathList and are sent once per frame, while kills received through KillUnitID are flagged so
 * they are not sent back. BaseDestroyed records the result and shows the victory or defeat menu.
 */
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json;

namespace BattlePillars.XNA
{
    public class MultiplayerGameState : BattlefieldGameState
    {
        protected BattleMenuComponent _battleMenu;
        protected PauseMenuComponent _pauseMenu;
        protected MultiplayerVictoryDefeat _victoryDefeatMenu;

        private readonly BattlepillarsMultiplayerService _bpMultiplayer;
        
        /// <summary>
        /// Team1 base health is sent each time it falls by a further 1/16 of maximum health.
        /// </summary>
        private float _syncInterval = 16f;
        private DateTime _gameStart;
        private TimeSpan _sinceGameStart;

        /// <summary>
        /// Maps a spawn time, measured from _gameStart, to the segments to spawn at that time;
        /// Dictionary.Add throws if two pillars share the same time.
        /// </summary>
        private Dictionary<TimeSpan, List<SegmentStats>> _team1SpawnList;
        private Dictionary<TimeSpan, List<SegmentStats>> _team2SpawnList;

        /// <summary>
        /// Holds keys spawned during a pass, because entries cannot be removed from a dictionary
        /// while it is being enumerated.
        /// </summary>
        private List<TimeSpan> _team1SpawnedRemove;
        private List<TimeSpan> _team2SpawnedRemove;

        /// <summary>
        /// Counts how many health syncs have been sent; it fixes the next threshold in Update.
        /// </summary>
        private int _team1BaseHealthSyncs;
        private bool _team2BaseDeathSync;

        public LeafProductionComponent PlayerLeafProducer;
        public LeafProductionComponent AILeafProducer;

        private bool _gameOver;

        // Hack to batch kill messages
        private List<IntWithTeam> _deathList;

        private MultiplayerDisconnectPopup _disconnectPopup;

        public MultiplayerGameState(BattlepillarsGame game, BattlefieldSetupConditions setupConditions)
            : base(game, setupConditions)
        {
            _cameraControlUpperThreshold = (ScreenUnit)200;
            _bpMultiplayer = _game.Services.GetService(typeof(BattlepillarsMultiplayerService)) as BattlepillarsMultiplayerService;
            // Registers this state with the service so the service can reach it.
            _bpMultiplayer.Battlefield = this;

            _deathList = new List<IntWithTeam>();

            _team1SpawnList = new Dictionary<TimeSpan, List<SegmentStats>>();
            _team2SpawnList = new Dictionary<TimeSpan, List<SegmentStats>>();

            _team1SpawnedRemove = new List<TimeSpan>();
            _team2SpawnedRemove = new List<TimeSpan>();

            _gameStart = DateTime.UtcNow;

            // The game's Random is reseeded from the setup seed before it is fetched, so this
            // battle's random draws start from that seed.
            _game.ReseedRandom(SetupConditions.RandomSeed);
            _random = _game.Services.GetService(typeof(Random)) as Random;
        }

        Jalreza.XNA.ElementComponent _bothBasesFellScreen;

        public override void CreateComponents()
        {
            base.CreateComponents();

            PlayerLeafProducer = new LeafProductionComponent(this._battlepillarsGame, this, SetupConditions.Team1.Team);
            AILeafProducer = new LeafProductionComponent(this._battlepillarsGame, this, SetupConditions.Team2.Team);

            _battleMenu = new BattleMenuComponent(this._battlepillarsGame, this);
            _battleMenu.ElementFile = "battlemenu";

            _pauseMenu = new PauseMenuComponent(this._battlepillarsGame, this);
            _pauseMenu.ElementFile = "pausemenu";

            _alwaysUpdateAndDraw.Add(_pauseMenu);

            _victoryDefeatMenu = new MultiplayerVictoryDefeat(this._battlepillarsGame, this);
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);

            _disconnectPopup = new MultiplayerDisconnectPopup(this._battlepillarsGame, this);
            _popups.Add(_disconnectPopup);

            // End screen for the case where both bases have fallen; clicking it stops the service
            // and returns to the lobby in its "disconnected" state.
            _bothBasesFellScreen = new ElementComponent(_game);
            _bothBasesFellScreen.ElementFile = "batttlepilarz";
            _bothBasesFellScreen.OnClickAction = (s) =>
            {
                _bpMultiplayer.Stop();
                _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame) { Disconnected = true }, true);
            };
        }

        public override Dictionary<BaseUpgradeType, int> GetTeam1BaseStats()
        {
            Dictionary<BaseUpgradeType, int> stats = new Dictionary<BaseUpgradeType, int>();
            // Builds one entry for every BaseUpgradeType value, with the level reported by the
            // service for Team1.
            foreach (BaseUpgradeType type in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                stats.Add(type, _bpMultiplayer.GetTeam1BaseUpgradeLevel(type));
            }
            return stats;
        }

        public override Dictionary<BaseUpgradeType, int> GetTeam2BaseStats()
        {
            Dictionary<BaseUpgradeType, int> stats = new Dictionary<BaseUpgradeType, int>();
            foreach (BaseUpgradeType type in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                stats.Add(type, _bpMultiplayer.GetTeam2BaseUpgradeLevel(type));
            }
            return stats;
        }

        public override void SetupComponents()
        {
            base.SetupComponents();
            _battleMenu.Setup();

            _bothBasesFellScreen.Setup();
            // Disabled after setup so it appears only when Update finds both bases dead.
            this._bothBasesFellScreen.Enabled = false;
        }

        public override void Update()
        {
            // Once the end screen is shown, it is the only thing updated and the battle itself
            // stops advancing.
            if (_bothBasesFellScreen.Enabled)
            {
                _bothBasesFellScreen.Update();
                return;
            }

            //If both nexus are dead, show end screen
            if (Team1Base.Health <= 0 && Team2Base.Health <= 0 &&this._bothBasesFellScreen.Enabled == false)
            {
                _bothBasesFellScreen.Enabled = true;
            }

            _sinceGameStart = DateTime.UtcNow - _gameStart;

            // Which queue spawns first depends on whether Team1 is Player1. Because
            // BaseSpawnBattlepillar hands out _nextUnitID in call order, this order decides which
            // pillar gets which ID.
            if (Team1 == Team.Player1)
            {
                SpawnTeam1Queue();
                SpawnTeam2Queue();
            }
            else
            {
                SpawnTeam2Queue();
                SpawnTeam1Queue();
            }

            //Sync team1 base health
            float checkVal = Team1Base.MaxHealth * (1 - ((_team1BaseHealthSyncs + 1) / _syncInterval));
            if (Team1Base.Health <= checkVal)
            {
                _bpMultiplayer.SyncBaseHealth(Team1Base.Health, Team1);
                _team1BaseHealthSyncs++;
            }

            //Sync team2 base death
            if (!_team2BaseDeathSync && Team2Base.Health <= 0)
            {
                _bpMultiplayer.SyncBaseHealth(Team2Base.Health, Team2);
                _team2BaseDeathSync = true;
            }

            base.Update();
            // Hack to bulk up kill messages
            if (_deathList.Count > 0)
            {
                _bpMultiplayer.KillUnits(_deathList);
                _deathList.Clear();
            }
        }

        public void SpawnTeam1Queue()
        {
            // An entry spawns once its time is at or before the elapsed time, so several entries
            // can spawn in one frame.
            foreach (KeyValuePair<TimeSpan, List<SegmentStats>> kvp in _team1SpawnList)
            {
                if (kvp.Key <= _sinceGameStart)
                {
                    BaseSpawnBattlepillar(kvp.Value, Team1);
                    _team1SpawnedRemove.Add(kvp.Key);
                }
            }

            foreach (TimeSpan span in _team1SpawnedRemove)
            {
                _team1SpawnList.Remove(span);
            }

            _team1SpawnedRemove.Clear();
        }

        public void SpawnTeam2Queue()
        {
            foreach (KeyValuePair<TimeSpan, List<SegmentStats>> kvp in _team2SpawnList)
            {
                if (kvp.Key <= _sinceGameStart)
                {
                    BaseSpawnBattlepillar(kvp.Value, Team2);
                    _team2SpawnedRemove.Add(kvp.Key);
                }
            }

            foreach (TimeSpan span in _team2SpawnedRemove)
            {
                _team2SpawnList.Remove(span);
            }

            _team2SpawnedRemove.Clear();
        }

        public override void UpdatePopUps()
        {
            // While the battle menu is disabled, its fruit and leaf animations are still advanced
            // here.
            if (!_battleMenu.Enabled)
            {
                if (_battleMenu.AppleAnim.Enabled)
                {
                    _battleMenu.AppleAnim.Update();
                }

                if (_battleMenu.StarfruitAnim.Enabled)
                {
                    _battleMenu.StarfruitAnim.Update();
                }

                if (_battleMenu.LeafAnim.Enabled)
                {
                    _battleMenu.LeafAnim.Update();
                }
            }
            base.UpdatePopUps();
        }

        public override void UpdatePausable()
        {
            // After the game is over, nothing pausable advances, including leaf production and the
            // battle menu.
            if (!_gameOver)
            {
                base.UpdatePausable();
                PlayerLeafProducer.Update();
                AILeafProducer.Update();
                _battleMenu.Update();

                if (_inputManager.IsKeyDown(Keys.Home))
                {
                    _pauseMenu.ShowHide(_pauseMenu);
                }

                // Free camera movement switches the mode to Free, resets the camera button and
                // halts any horizontal camera motion.
                if (CameraControl.MoveFreely && CameraControlMode != CameraMode.Free)
                {
                    CameraControlMode = CameraMode.Free;
                    _battleMenu.ResetCameraButton();
                    CameraControl.StopMoveX();
                }

                switch (CameraControlMode)
                {
                    case CameraMode.FollowPlayer:

                        if (ClosestTeam1Unit != null)
                        {
                            // The camera follows the front of the nearest Team1 unit plus a
                            // buffer. FollowAI uses the nearest Team2 unit minus the buffer.
                            CameraControl.MoveX(ClosestTeam1Unit.FaceX + Constants.FrontLineBuffer, 0.6f);
                        }

                        break;

                    case CameraMode.FollowAI:

                        if (ClosestTeam2Unit != null)
                        {
                            CameraControl.MoveX(ClosestTeam2Unit.FaceX - Constants.FrontLineBuffer, 0.6f);
                        }

                        break;
                }
            }
        }

        public override void Draw()
        {
            if (_bothBasesFellScreen.Enabled)
            {
                // The sprite batch is restarted with the identity matrix so the end screen is
                // drawn without the battlefield camera transform.
                _game.SpriteBatchRestart(Matrix.Identity);
                _bothBasesFellScreen.Draw();

                return;

            }

            base.Draw();
        }

        public override void DrawMenu()
        {
            base.DrawMenu();
            _battleMenu.Draw();
        }

        public override void DrawPopUps()
        {
            if (!_battleMenu.Enabled)
            {
                if (_battleMenu.AppleAnim.Enabled)
                {
                    _battleMenu.AppleAnim.Draw();
                }

                if (_battleMenu.StarfruitAnim.Enabled)
                {
                    _battleMenu.StarfruitAnim.Draw();
                }

                if (_battleMenu.LeafAnim.Enabled)
                {
                    _battleMenu.LeafAnim.Draw();
                }
            }
            base.DrawPopUps();
        }

        public override void UseExpendable(ExpendableType allyType, Team team)
        {
            base.UseExpendable(allyType, team);
            // Only Team1's use of an expendable is reported through the service.
            if (team == this.Team1)
            {
                _bpMultiplayer.AllyUsed(allyType);
            }
        }

        public override int GetMaxLeaves(Team team)
        {
            if (team == SetupConditions.Team1.Team)
            {
                return PlayerLeafProducer.MaxLeaves;
            }

            // Any team other than Team1's gets the second producer's limit.
            return AILeafProducer.MaxLeaves;
        }

        public override void Restart()
        {
            PlayerLeafProducer.SetInitialProductionValues();
            AILeafProducer.SetInitialProductionValues();
            _battleMenu = new BattleMenuComponent(this._battlepillarsGame, this);
            _battleMenu.ElementFile = "battlemenu";
            _battleMenu.Setup();

            // The old menu instances are removed from _alwaysUpdateAndDraw before being replaced,
            // so the list holds only the new ones. The battle menu is not in that list;
            // UpdatePausable and DrawMenu call it directly.
            _alwaysUpdateAndDraw.Remove(_pauseMenu);
            _pauseMenu = new PauseMenuComponent(this._battlepillarsGame, this);
            _pauseMenu.ElementFile = "pausemenu";
            _pauseMenu.Setup();
            _alwaysUpdateAndDraw.Add(_pauseMenu);

            _alwaysUpdateAndDraw.Remove(_victoryDefeatMenu);
            _victoryDefeatMenu = new MultiplayerVictoryDefeat(this._battlepillarsGame, this);
            _victoryDefeatMenu.Setup();
            _alwaysUpdateAndDraw.Add(_victoryDefeatMenu);

            base.Restart();
        }

        public override bool AddSegmentCheck(SegmentStats segment, Team team)
        {
            if (team == Team1)
            {
                // The check is against the pillar being built plus the new segment. It fails only
                // when that total exceeds both the production cap and the current leaves. For
                // example, cost 50 with cap 40 and 45 leaves fails, while 60 leaves passes. Teams
                // other than Team1 always pass.
                int totalCost = _battleMenu.PillarBuilder.PillarCost + segment.Cost;

                if (totalCost > PlayerLeafProducer.MaxLeaves && totalCost > Leaves[team])
                {
                    _battleMenu.ProductionAlert();
                    return false;
                }
            }

            return true;
        }

        public override bool BattlepillarCostCheck(int cost, Team team)
        {
            // A cost exactly equal to the current leaves is accepted.
            if (cost <= Leaves[team])
            {
                return true;
            }

            return false;
        }

        public override int SpawnBattlepillar(List<SegmentStats> segments, Team team, byte? lane)
        {
            // The returned value is _nextUnitID at call time; the actual ID is assigned later,
            // when the queue entry spawns.
            int unitId = _nextUnitID;
            // The spawn is scheduled 500 ms after the current elapsed time, and this time is what
            // QueueBattlepillar sends.
            TimeSpan thisPillarTime = _sinceGameStart + TimeSpan.FromMilliseconds(500);
            _team1SpawnList.Add(thisPillarTime, segments);

            if (team == SetupConditions.Team1.Team)
            {
                List<SegmentType> types = new List<SegmentType>();
                foreach (SegmentStats stats in segments)
                {
                    types.Add(stats.Type);
                }
                _bpMultiplayer.QueueBattlepillar(types, thisPillarTime);
            }

            // Leaves are charged when the pillar is queued, not when it spawns; only the segment
            // costs are summed here.
            if (!SetupConditions.FreePillars)
            {
                int cost = 0;
                foreach (SegmentStats s in segments)
                {
                    cost += s.Cost;
                }
                Leaves[team] -= cost;
                if (team == SetupConditions.Team1.Team)
                {
                    BattleStats.Team1LeavesSpent += cost;
                }
            }
            return unitId;

        }

        public void QueueOpponentPillar(List<SegmentType> segments, TimeSpan spawnTime)
        {
            List<SegmentStats> opponentPillarSegments = new List<SegmentStats>();

            foreach (SegmentType segType in segments)
            {
                SegmentStats stats;

                // A head segment's level depends on the pillar's total segment count. Fewer than
                // Level2HeadSegmentCount gives level 1, fewer than Level3HeadSegmentCount gives
                // level 2, and otherwise level 3. A missing head throws.
                if (segType == SegmentType.BasicHead)
                {
                    if (segments.Count < Constants.Level2HeadSegmentCount)
                    {
                        stats = SetupConditions.Team2.AvailableSegments.Find(s => s.Type == segType && s.Level == 1);
                    }
                    else if (segments.Count < Constants.Level3HeadSegmentCount)
                    {
                        stats = SetupConditions.Team2.AvailableSegments.Find(s => s.Type == segType && s.Level == 2);
                    }
                    else
                    {
                        stats = SetupConditions.Team2.AvailableSegments.Find(s => s.Type == segType && s.Level == 3);
                    }
                    if (stats == null)
                    {
                        throw (new Exception("null stats of type " + segType.ToString()));
                    }
                }
                else
                {
                    // Other segment types take the first available Team2 stats of that type.
                    stats = SetupConditions.Team2.AvailableSegments.Find(s => s.Type == segType);
                }
                opponentPillarSegments.Add(stats);
            }
            if (!SetupConditions.FreePillars)
            {
                int cost = 0;
                foreach (SegmentStats s in opponentPillarSegments)
                {
                    cost += s.Cost;
                }

                // The opponent's leaves are charged when the pillar is queued, and it spawns later
                // at spawnTime.
                Leaves[Team2] -= cost;
            }
            _team2SpawnList.Add(spawnTime, opponentPillarSegments);
        }

        public void KillUnitID(int id, Team team)
        {
            InfantryUnitComponent unit = null;
            if (team == Team1)
            {
                unit = Team1Units.Find(u => u.ID == id);
            }
            else
            {
                unit = Team2Units.Find(u => u.ID == id);
            }

            if (unit != null)
            {
                // Units already waiting for removal are skipped, so a unit is not killed twice.
                if (!UnitsToRemove.Contains(unit))
                {
                    // Set before Kill; OnUnitKilled reads this flag and leaves such units out of
                    // _deathList.
                    unit.KilledByMessage = true;
                    unit.Kill();
                }
            }
        }

        public override void OnUnitKilled(UnitComponent unit)
        {
            base.OnUnitKilled(unit);

            if (!unit.KilledByMessage)
            {
                _deathList.Add(new IntWithTeam() { Value = unit.ID, Team = unit.Team });
            }
        }

        public override void ShowExpendablePopUp(ExpendableType expendableType)
        {
            _appleCounter.Enabled = true;
            _appleCounter.SetState("default");
            _expendablePopUp.Show(expendableType);
        }

        public override void HideExpendablePopUp()
        {
            _expendablePopUp.SetState("disappear");
            _appleCounter.Enabled = false;
        }

        public void SyncBaseHealth(float health, Team team)
        {
            if (team == Team2)
            {
                // The received health is applied as a difference: a negative difference is dealt
                // as Mandatory damage, a positive one is healed, and zero changes nothing.
                float diff = health - Team2Base.Health;

                if (diff != 0)
                {
                    if (diff < 0)
                    {
                        Team2Base.Hurt(-1 * diff, DamageType.Mandatory);
                    }
                    else
                    {
                        Team2Base.Heal(diff);
                    }
                }
            }

            else if (team == Team1)
            {
                float diff = health - Team1Base.Health;

                if (diff != 0)
                {
                    if (diff < 0)
                    {
                        Team1Base.Hurt(-1 * diff, DamageType.Mandatory);
                    }
                    else
                    {
                        Team1Base.Heal(diff);
                    }
                }
            }
        }

        public void BaseSpawnBattlepillar(List<SegmentStats> segments, Team team)
        {
            // The layout is chosen by segment count minus one; for example, 4 segments load
            // "full_caterpillar_3_segments".
            string layoutName = "full_caterpillar_" + (segments.Count - 1) + "_segments";
            Element layoutElement = _binaryLoader.LoadElement(layoutName);
            BattlepillarComponent b = Lanes.AddBattlepillar(layoutElement, segments, team);
            if (b != null)
            {
                b.ID = _nextUnitID;
            }
            // _nextUnitID advances even when no pillar was added, so IDs stay in step with the
            // number of spawn calls.
            _nextUnitID++;

            if (b != null)
            {
                if (team == SetupConditions.Team1.Team)
                {
                    // The first Team1 pillar in Campaign or Multiplayer mode is marked as the
                    // first unit, and the battle stats record it as alive.
                    if (!_sentFirstUnit && (SetupConditions.GameMode == GameMode.Campaign || SetupConditions.GameMode == GameMode.Multiplayer))
                    {
                        this.BattleStats.Team1FirstAlive = true;
                        b.FirstUnit = true;
                        _sentFirstUnit = true;
                    }
                    Team1Units.Add(b);
                    Team1Profile.AddSegments(segments);
                }
                else
                {
                    Team2Units.Add(b);
                    Team2Profile.AddSegments(segments);
                }
            }
        }

        public override void BaseDestroyed(Team team)
        {
            base.BaseDestroyed(team);
            this._pauseMenu.Enabled = false;
            _gameOver = true;

            // Need to determine if this is player's or AI's base which was destroyed
            if (team != Team1)
            {
                // this case is for AI base destroyed
                this.BattleStats.Winner = Team1;
                this.BattleStats.Loser = Team2;
                _bpMultiplayer.Wins += 1;
                _bpMultiplayer.HasSetupPrivilege = false;
                _saveGameManager.AwardMultiplayerApples(BattleStats, SetupConditions);
                BattleStats.EndingApples = _saveGameManager.PlayerApples;
                BattleStats.EndingStarfruit = _saveGameManager.PlayerStarFruit;
                _soundManager.PlaySound("victory");
                _victoryDefeatMenu.Victory();

                return;
            }
            // here base was player's
            this.BattleStats.Winner = Team2;
            this.BattleStats.Loser = Team1;
            _bpMultiplayer.Losses += 1;
            // On a loss the service is given setup privilege; no apples are awarded.
            _bpMultiplayer.HasSetupPrivilege = true;

            _soundManager.PlaySound("defeat");
            _victoryDefeatMenu.Defeat();
        }

        public override void ShowLeafGain(int amount)
        {
            _battleMenu.ShowLeafGain(amount);
        }

        public override void EnableControl()
        {
            base.EnableControl();
            _pauseMenu.Enabled = true;
            _battleMenu.Enabled = true;
        }

        public override void DisableControl()
        {
            base.DisableControl();
            _pauseMenu.Enabled = false;
            _battleMenu.Enabled = false;
        }

        public override void ShowLeafAnim(CollectibleLeafComponent leaf)
        {
            _battleMenu.ShowLeafAnim(leaf);
        }

        public override void ShowAppleAnim(CollectibleAppleComponent apple)
        {
            _battleMenu.ShowAppleAnim(apple);
            this.ShowAppleCounter(false);
        }

        public override void OnBattleFinished()
        {
            _bpMultiplayer.Stop();
            // A normal finish returns to the lobby without the Disconnected flag.
            _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame), true);
        }

        public void ShowDisconnectPopup()
        {
            _disconnectPopup.Show();
        }
    }
}
