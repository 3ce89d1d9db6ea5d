/*
 * Coordinates a two-player match over MultiplayerService. It registers a payload type for each
 * message id, dispatches incoming messages in OnReceived, and offers request methods whose tasks
 * complete when the matching response arrives. When a request arrives before the local data is
 * ready (setup conditions or selected segments), a flag records that the opponent is waiting, and
 * the data is sent as soon as it exists. Starting a match is a two-way handshake: each side sends
 * RequestMatchStart, and whichever side finds both flags set calls StartMatch.
 * DetermineUsableUpgrades merges local save data with OpponentInfo, so RequestOpponentInfo has to
 * complete first.
 */
namespace BattlePillars.XNA
{
    using Jalreza.XNA;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System;

    public class BattlepillarsMultiplayerService
    {
        private JalrezaGame _game;
        private readonly MultiplayerService _multiplayerService;
        private readonly SaveGameManager _saveGameManager;

        /// <summary>
        /// Pending requests: each request method creates a new source. A response that arrives
        /// while its source is null is ignored, and TrySetResult completes a task only once.
        /// </summary>
        private TaskCompletionSource<BattlefieldSetupConditions> _battlefieldSource;
        private TaskCompletionSource<OpponentInfo> _opponentInfoSource;
        private TaskCompletionSource<SegmentStatsAndSkin> _selectedSegmentsSource;

        private MultiplayerSetupGameState _multiplayerSetupGameState;

        //AllowedUpgrades
        public byte UnlockedSlots;
        /// <summary>
        /// Filled by DetermineUsableUpgrades and read through GetTeam1BaseUpgradeLevel and
        /// GetTeam2BaseUpgradeLevel, which fail on a null dictionary, so they must be called after
        /// it.
        /// </summary>
        public Dictionary<BaseUpgradeType, int> Team1BaseUpgradeLevels;
        public Dictionary<BaseUpgradeType, int> Team2BaseUpgradeLevels;

        /// <summary>
        /// Setup conditions waiting for the opponent to ask for them; they are nulled as soon as
        /// they are sent, so each value goes out once.
        /// </summary>
        private BattlefieldSetupConditions _setupConditions;
        /// <summary>
        /// Stays null until the local player has chosen segments; while it is null, an opponent's
        /// request for them is deferred.
        /// </summary>
        public SegmentStats[] SelectedSegmentStats;

        public MultiplayerGameState Battlefield;

        /// <summary>
        /// Set when the opponent asked for something this side didn't have yet, so the answer can
        /// be sent later.
        /// </summary>
        private bool _opponentWaitingForSelectedSegements;
        private bool _opponentNeedsSetupConditions;

        public Dictionary<SegmentType, int> AgreedSegments;

        public List<Skin> AgreedSkins;

        public int Wins;
        public int Losses;

        /// <summary>
        /// Only the side with this privilege opens MultiplayerSetupGameState in StartMatch.
        /// </summary>
        public bool HasSetupPrivilege;

        /// <summary>
        /// Match-start handshake flags; the second of the two to become true triggers StartMatch,
        /// and StartMatch resets both.
        /// </summary>
        private bool _recievedMatchStartRequest;
        private bool _sentMatchStartRequest;

        public OpponentInfo OpponentInfo;




        public bool OpponentWaitingForSelectedSegements
        {
            get { return _opponentWaitingForSelectedSegements; }
        }

        /// <summary>
        /// Throws if OpponentInfo is null. Personal, and any unlisted value, uses each player's own
        /// data: the local save for team 1 and the opponent's upgrades for team 2. Minimum and
        /// Maximum combine both players' data through Constants helpers and give both teams the
        /// same base upgrade levels.
        /// </summary>
        public void DetermineUsableUpgrades(AllowedUpgrades allowedUpgrades)
        {
            if (OpponentInfo == null)
                throw new Exception("opponentInfo cannot be null!");

            
            Dictionary<SegmentType, int> unlockedSegmentLevels = _saveGameManager.GetUnlockedSegmentLevels();
            switch (allowedUpgrades)
            {
                case AllowedUpgrades.Personal:
                default:
                    UnlockedSlots = _saveGameManager.SegmentSlots;
                    AgreedSegments = unlockedSegmentLevels;
                    AgreedSkins = _saveGameManager.SkinsOwned;
                    Team1BaseUpgradeLevels = _saveGameManager.PlayerBaseUpgradeLevels;
                    Team2BaseUpgradeLevels = OpponentInfo.BaseUpgrades;
                    break;

                case AllowedUpgrades.Minimum:
                    // Takes the smaller slot count, e.g. 3 local and 5 for the opponent gives 3;
                    // Maximum below gives 5 instead.
                    UnlockedSlots = _saveGameManager.SegmentSlots < OpponentInfo.UnlockedSlots ? _saveGameManager.SegmentSlots : OpponentInfo.UnlockedSlots;
                    AgreedSkins = Constants.GetMinimumSkins(_saveGameManager.SkinsOwned, OpponentInfo.SkinsOwned);
                    AgreedSegments = Constants.GetMinimumSegments(unlockedSegmentLevels, OpponentInfo.SegmentLevels);
                    Team1BaseUpgradeLevels = Constants.GetMinimumBaseUpgrades(_saveGameManager.PlayerBaseUpgradeLevels, OpponentInfo.BaseUpgrades);
                    // Both teams now refer to the same dictionary instance, so a change through
                    // one is seen through the other.
                    Team2BaseUpgradeLevels = Team1BaseUpgradeLevels;

                    // Falls back to the green skin when the player's chosen skin isn't in the
                    // agreed set.
                    if (!AgreedSkins.Contains(_saveGameManager.Team1Skin))
                        _saveGameManager.Team1Skin = Skin.Green;
                    
                    break;
                case AllowedUpgrades.Maximum:
                    UnlockedSlots = _saveGameManager.SegmentSlots > OpponentInfo.UnlockedSlots ? _saveGameManager.SegmentSlots : OpponentInfo.UnlockedSlots;
                    AgreedSkins = Constants.GetMaximumSkins(_saveGameManager.SkinsOwned, OpponentInfo.SkinsOwned);
                    AgreedSegments = Constants.GetMaximumSegments(unlockedSegmentLevels, OpponentInfo.SegmentLevels);
                    Team1BaseUpgradeLevels = Constants.GetMaximumBaseUpgrades(_saveGameManager.PlayerBaseUpgradeLevels, OpponentInfo.BaseUpgrades);
                    Team2BaseUpgradeLevels = Team1BaseUpgradeLevels;

                    if (!AgreedSkins.Contains(_saveGameManager.Team1Skin))
                        _saveGameManager.Team1Skin = Skin.Green;
                    
                    break;
            }
        }

        /// <summary>
        /// A missing upgrade type gives 0. A stored level above 3 throws, so stored 2 returns 2 and
        /// stored 4 throws.
        /// </summary>
        public int GetTeam1BaseUpgradeLevel(BaseUpgradeType type)
        {
            var level = 0;
            if(Team1BaseUpgradeLevels.TryGetValue(type, out level))
            {
                if (level > 3)
                    throw new Exception("Level " + level + " of upgrade \"" + type + "\" does not exist!");

                return level;
            }

            return 0;
        }

        /// <summary>
        /// Same rules as the team 1 lookup, applied to the opponent's levels.
        /// </summary>
        public int GetTeam2BaseUpgradeLevel(BaseUpgradeType type)
        {
            var level = 0;
            if (Team2BaseUpgradeLevels.TryGetValue(type, out level))
            {
                if (level > 3)
                    throw new Exception("Level " + level + " of upgrade \"" + type + "\" does not exist!");

                return level;
            }

            return 0;
        }

        /// <summary>
        /// Creates the multiplayer service and hooks into MultiplayerService events
        /// </summary>
        /// <param name="game"></param>
        public BattlepillarsMultiplayerService(JalrezaGame game)
        {
            _game = game;

            _saveGameManager = game.Services.GetService<SaveGameManager>();

            _multiplayerService = game.Services.GetService<MultiplayerService>();

            // Maps each message id to its payload class. OnReceived casts e.Message to these same
            // types, so an entry here and its case there must agree.
            _multiplayerService.MessageTypes[MessageTypes.JoinGame] = typeof(Message<OpponentInfo>);
            _multiplayerService.MessageTypes[MessageTypes.RequestBattlefieldSetupConditions] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.RespondBattlefieldSetupConditions] = typeof(Message<BattlefieldSetupConditions>);
            _multiplayerService.MessageTypes[MessageTypes.RequestSelectedSegmentStats] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.RespondSelectedSegmentStats] = typeof(Message<SegmentStatsAndSkin>);
            _multiplayerService.MessageTypes[MessageTypes.QueuePillar] = typeof(Message<QueuedPillar>);
            _multiplayerService.MessageTypes[MessageTypes.KillUnits] = typeof(Message<List<IntWithTeam>>);
            _multiplayerService.MessageTypes[MessageTypes.SyncBaseHealth] = typeof(Message<FloatWithTeam>);
            _multiplayerService.MessageTypes[MessageTypes.ExpendableUsed] = typeof(Message<ExpendableType>);
            _multiplayerService.MessageTypes[MessageTypes.RequestMatchStart] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.RespondMatchStart] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.ReadyForRematchSetup] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.RequestOpponentInfo] = typeof(Message);
            _multiplayerService.MessageTypes[MessageTypes.RespondOpponentInfo] = typeof(Message<OpponentInfo>);
            _multiplayerService.MessageTypes[MessageTypes.TestMessage] = typeof(Message<int>);

            // The constructor needs SaveGameManager and MultiplayerService already registered as
            // services, because it reads and subscribes to them here.
            _multiplayerService.Received += OnReceived;
            _multiplayerService.Disconnected += OnDisconnected;
            _multiplayerService.InviteReceived += OnInvite;
        }

        /// <summary>
        /// If the lobby and its menu are already showing, the invite is accepted there. Otherwise a
        /// new lobby is opened with Invite set.
        /// </summary>
        private void OnInvite(object sender, EventArgs e)
        {
            GameLobbyGameState gameLobbyGameState = _game.GameState as GameLobbyGameState;
            if (gameLobbyGameState != null && gameLobbyGameState.Menu != null)
                gameLobbyGameState.Menu.AcceptInvite();
            else
            {
                _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame) { Invite = true }, true);
            }
        }

        private void OnDisconnected(object sender, EventArgs e)
        {
            // Session state is reset before switching to the lobby, so the new state starts with
            // no leftover battlefield, selections or flags.
            Clear();
            _game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame) { Disconnected = true }, true);
        }

        private void OnReceived(object sender, MessageEventArgs e)
        {
            switch (e.Type)
            {
                case MessageTypes.TestMessage:
                    break;
                case MessageTypes.RequestOpponentInfo:
                {
                    // Answers the opponent's info request with this player's slots, segment
                    // levels, skins and base upgrades from the save data.
                    var message = new OpponentInfo
                    {
                        UnlockedSlots = _saveGameManager.SegmentSlots,
                        SegmentLevels = _saveGameManager.GetUnlockedSegmentLevels(),
                        SkinsOwned = _saveGameManager.SkinsOwned,
                        BaseUpgrades = _saveGameManager.PlayerBaseUpgradeLevels
                    };

                    Send(MessageTypes.RespondOpponentInfo, new Message<OpponentInfo> { Value = message }, true);
                }
                    break;
                case MessageTypes.RespondOpponentInfo:
                {
                    // A response with no outstanding request is dropped without storing it.
                    if (_opponentInfoSource == null)
                        break;

                    var result = (e.Message as Message<OpponentInfo>).Value;

                    // OpponentInfo is stored before the task completes, so code continuing from
                    // RequestOpponentInfo can already read it.
                    OpponentInfo = result;

                    _opponentInfoSource.TrySetResult(result);
                }
                    break;
                case MessageTypes.RespondSelectedSegmentStats:
                    // If the opponent earlier asked for this side's selection before it existed,
                    // it is sent now, provided a selection has been made since.
                    if (_opponentWaitingForSelectedSegements)
                    {
                        _opponentWaitingForSelectedSegements = false;

                        if (SelectedSegmentStats != null)
                        {
                            Send(MessageTypes.RespondSelectedSegmentStats, new Message<SegmentStatsAndSkin>
                            {
                                Value = new SegmentStatsAndSkin
                                {
                                    SelectedSegments = SelectedSegmentStats,
                                    Skin = _saveGameManager.Team1Skin
                                }
                            }, true);
                        }
                    }

                    // Then completes this side's own pending request with the opponent's segments
                    // and skin; this source is not nulled, so a repeat response does nothing.
                    if (_selectedSegmentsSource == null)
                        break;

                    var selectionMessage = e.Message as Message<SegmentStatsAndSkin>;
                    _selectedSegmentsSource.TrySetResult(selectionMessage.Value);
                    break;
                // Replies at once if segments are already selected. Otherwise the flag defers the
                // reply, and OpponentWaitingForSelectedSegements exposes it to callers.
                case MessageTypes.RequestSelectedSegmentStats:
                    if (SelectedSegmentStats != null)
                    {
                        Send(MessageTypes.RespondSelectedSegmentStats, new Message<SegmentStatsAndSkin>
                        {
                            Value = new SegmentStatsAndSkin
                            {
                                SelectedSegments = SelectedSegmentStats,
                                Skin = _saveGameManager.Team1Skin
                            }
                        }, true);
                    }
                    else
                    {
                        _opponentWaitingForSelectedSegements = true;
                    }
                    
                    break;
                case MessageTypes.RespondBattlefieldSetupConditions:
                    if (_battlefieldSource == null)
                        break;

                    var setupMessage = e.Message as Message<BattlefieldSetupConditions>;
                    _battlefieldSource.TrySetResult(setupMessage.Value);
                    // Nulled after completion so that any later response is ignored.
                    _battlefieldSource = null;
                    break;
                case MessageTypes.RequestBattlefieldSetupConditions:
                    // Sends the stored conditions and clears them. If none are set yet, the flag
                    // makes SetSetupConditions send them when they arrive.
                    if (_setupConditions != null)
                    {
                        Send(MessageTypes.RespondBattlefieldSetupConditions, new Message<BattlefieldSetupConditions> { Value = _setupConditions }, true);
                        _setupConditions = null;
                    }
                    else
                    {
                        _opponentNeedsSetupConditions = true;
                    }
                    break;
                case MessageTypes.RequestMatchStart:
                    // The opponent's half of the handshake; the match starts here only if this
                    // side had already sent its own request.
                    _recievedMatchStartRequest = true;
                    if (_sentMatchStartRequest)
                        StartMatch();
                    break;
                case MessageTypes.QueuePillar:
                    // Battle messages that arrive while no battlefield is set are dropped.
                    if (Battlefield != null)
                    {
                        var qp = (e.Message as Message<QueuedPillar>).Value;
                        Battlefield.QueueOpponentPillar(qp.Segments, qp.SpawnTime);
                    }
                    break;
                case MessageTypes.ExpendableUsed:
                    if (Battlefield != null)
                    {
                        var expendableType = (e.Message as Message<ExpendableType>).Value;
                        // An expendable announced by the opponent is always applied to this side's
                        // Team2.
                        Battlefield.UseExpendable(expendableType, Battlefield.Team2);
                    }
                    break;
                case MessageTypes.KillUnits:
                    if (Battlefield != null)
                    {
                        var deathList = (e.Message as Message<List<IntWithTeam>>).Value;
                        foreach (var intWithTeam in deathList)
                        {
                            // Each entry carries a unit id and its team, and each one is passed to
                            // the battlefield one by one.
                            Battlefield.KillUnitID(intWithTeam.Value, intWithTeam.Team);
                        }

                    }
                    break;
                case MessageTypes.SyncBaseHealth:
                    if (Battlefield != null)
                    {
                        var floatWithTeam = (e.Message as Message<FloatWithTeam>).Value;
                        Battlefield.SyncBaseHealth(floatWithTeam.Value, floatWithTeam.Team);
                    }
                    break;

            }
        }

        /// <summary>
        /// Send a request for battlefield setup conditions to the host
        /// </summary>
        /// <returns>A BattlefieldSetupConditions object received from the host</returns>
        public Task<BattlefieldSetupConditions> RequestBattlefieldSetupConditions()
        {
            // Replaces any earlier source, so OnReceived completes only the task returned by the
            // latest call.
            _battlefieldSource = new TaskCompletionSource<BattlefieldSetupConditions>();
            this.Send(MessageTypes.RequestBattlefieldSetupConditions, new Message(), true);
            return _battlefieldSource.Task;
        }

        /// <summary>
        /// Request information about the opponent's unlocked slots, segments, skins and upgrades
        /// </summary>
        /// <returns></returns>
        public Task<OpponentInfo> RequestOpponentInfo()
        {
            _opponentInfoSource = new TaskCompletionSource<OpponentInfo>();
            Send(MessageTypes.RequestOpponentInfo, new Message(), true);
            return _opponentInfoSource.Task;
        }

        /// <summary>
        /// Send a request for the segments and skin selected by the player to be battled with
        /// </summary>
        /// <returns>A SegmentStatsAndSkin object received from the opponent</returns>
        public Task<SegmentStatsAndSkin> RequestSelectedSegmentStats()
        {
            _selectedSegmentsSource = new TaskCompletionSource<SegmentStatsAndSkin>();
            this.Send(MessageTypes.RequestSelectedSegmentStats, new Message(), true);
            return _selectedSegmentsSource.Task;
        }

        /// <summary>
        /// Stamps the type onto the message before passing it on; delivery is unreliable unless
        /// asked. QueueBattlepillar, KillUnits, SyncBaseHealth and AllyUsed call
        /// _multiplayerService.Send directly and skip this stamping.
        /// </summary>
        private void Send(int type, Message message, bool reliable = false)
        {
            message.Type = type;
            _multiplayerService.Send(type, message, reliable);
        }

        public void SendTestMessage(int number)
        {
            Send(MessageTypes.TestMessage, new Message<int>
            {
                Value = number
            },false);
        }

        public void Stop()
        {
            _multiplayerService.Stop();
        }

        /// <summary>
        /// Passes no reliability flag, unlike SyncBaseHealth, which asks for reliable delivery.
        /// </summary>
        public void QueueBattlepillar(List<SegmentType> segments, TimeSpan spawnTime)
        {
            _multiplayerService.Send(MessageTypes.QueuePillar, new Message<QueuedPillar>
            {
                Value = new QueuedPillar
                {
                    Segments = segments,
                    SpawnTime = spawnTime
                }
            });
        }

        public void KillUnits(List<IntWithTeam> deathList)
        {
            // Copies the list, so later changes the caller makes to deathList don't alter the
            // payload.
            _multiplayerService.Send(MessageTypes.KillUnits, new Message<List<IntWithTeam>>
            {
                Value = new List<IntWithTeam>(deathList)
            });
        }

        public void SyncBaseHealth(float health, Team team)
        {
            _multiplayerService.Send(MessageTypes.SyncBaseHealth, new Message<FloatWithTeam>
            {
                Value = new FloatWithTeam { Value = health, Team = team }
            }, true);
        }

        public void AllyUsed(ExpendableType exependableType)
        {
            _multiplayerService.Send(MessageTypes.ExpendableUsed, new Message<ExpendableType> { Value = exependableType });
        }

        /// <summary>
        /// Called by the host once the battlefield setup conditions have been chosen
        /// </summary>
        /// <param name="setupConditions"></param>
        public void SetSetupConditions(BattlefieldSetupConditions setupConditions)
        {
            // If the opponent already asked, the conditions are sent now and cleared. Otherwise
            // they are kept until the request arrives in OnReceived.
            _setupConditions = setupConditions;

            if (_opponentNeedsSetupConditions)
            {
                _opponentNeedsSetupConditions = false;

                Send(MessageTypes.RespondBattlefieldSetupConditions, new Message<BattlefieldSetupConditions> { Value = _setupConditions }, true);

                _setupConditions = null;
            }
        }

        /// <summary>
        /// Clears the previous round's selections, shows the rematch wait screen, sends this side's
        /// start request and marks it sent. If the opponent's request came first, the match starts
        /// right away.
        /// </summary>
        public void RequestMatchStart()
        {
            _multiplayerSetupGameState = null;
            SelectedSegmentStats = null;
            
            AgreedSegments = null;

            _game.SwitchGameState(new RematchWaitGameState(_game as BattlepillarsGame), true);

            _multiplayerService.Send(MessageTypes.RequestMatchStart, new Message(), true);
            _sentMatchStartRequest = true;


            if (_recievedMatchStartRequest)
                StartMatch();
        }

        /// <summary>
        /// Resets both handshake flags so a later rematch needs a fresh exchange. Only the
        /// privileged side changes game state here; the other side stays where it is.
        /// </summary>
        public void StartMatch()
        {
            Battlefield = null;

            _sentMatchStartRequest = false;
            _recievedMatchStartRequest = false;

            if (HasSetupPrivilege)
            {
                _multiplayerSetupGameState = new MultiplayerSetupGameState(_game as BattlepillarsGame);
                _game.SwitchGameState(_multiplayerSetupGameState, true);
            }
        }

        /// <summary>
        /// Resets the state of the current multiplayer session
        /// </summary>
        public void Clear()
        {
            _selectedSegmentsSource = null;
            _multiplayerSetupGameState = null;
            _setupConditions = null;
            SelectedSegmentStats = null;
            AgreedSegments = null;
            Battlefield = null;
            _opponentWaitingForSelectedSegements = false;
            _opponentNeedsSetupConditions = false;
            Wins = 0;
            Losses = 0;
            HasSetupPrivilege = false;
            _sentMatchStartRequest = false;
            _recievedMatchStartRequest = false;
        }
    }

}
