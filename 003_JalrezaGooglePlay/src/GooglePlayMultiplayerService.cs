/*
 * Adapts Google Play Games real-time multiplayer to the game's MultiplayerService. It connects a
 * GoogleApiClient, lets the player pick one opponent or accept an invitation, joins a two-player
 * room, and sends and receives gzip-compressed JSON messages. SignIn, Match and InvitesInbox start
 * a connection or a Play Games activity, then await a TaskCompletionSource that the Android
 * callbacks later complete, fail or cancel. Room callbacks fill _room and _opponent, and a lost
 * peer or room ends the session through OnDisconnected, which calls Stop. _invite also tells
 * OnRoomConnected whether a connected room came from an invitation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Games;
using Android.Gms.Games.MultiPlayer;
using Android.Gms.Games.MultiPlayer.RealTime;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Android.Content;
using Android.Widget;
using Android.Runtime;

namespace Jalreza.GooglePlay
{
    public class GooglePlayMultiplayerService : MultiplayerService, IRoomUpdateListener, IRoomStatusUpdateListener, IRealTimeMessageReceivedListener, IOnInvitationReceivedListener, IGoogleApiClientConnectionCallbacks, IGoogleApiClientOnConnectionFailedListener, IGooglePlayServicesClientOnConnectionFailedListener
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult and to the error and resolution dialogs;
        /// OnActivityResult switches on them to route each returning result.
        /// </summary>
        private const int SELECT_PLAYERS = 10000;
        private const int INVITES_INBOX = 10001;
        private const int RESOLVE_PLAY_SERVICES = 10002;
        private const int RECOVER_PLAY_SERVICES = 10003;
        /// <summary>
        /// Room variant set both when creating a room and when joining one by invitation, so both
        /// paths use the same value.
        /// </summary>
        private const int VARIANT = 2;

        #region fields

        private readonly InternetService _internetService;
        private JalrezaGame _game;

        private IParticipant _opponent;
        private IRoom _room;
        private IGoogleApiClient _gameClient;
        private IInvitation _invite;
        private bool _isHost;

        /// <summary>
        /// Pending result of Match or InvitesInbox. Each of those calls replaces it with a new
        /// source. Activity results, room callbacks and Stop finish it, and they use the Try
        /// methods, so later calls after the first are ignored.
        /// </summary>
        private TaskCompletionSource<bool> _matchCompletionSource;
        /// <summary>
        /// Pending result of SignIn. It completes on OnConnected and fails on a connection failure,
        /// a suspension or a declined resolution.
        /// </summary>
        private TaskCompletionSource<bool> _signInSource;
        public GooglePlayMultiplayerService(JalrezaGame game)
        {
            _game = game;
            _internetService = game.Services.GetService<InternetService>();
            // Lifecycle hooks: OnStart reconnects silently, OnPause leaves an open room, and
            // OnActivityResult receives every request code above.
            AndroidEvents.OnActivityResult += OnActivityResult;
            AndroidEvents.OnPause += OnPause;
            AndroidEvents.OnStart += OnStart;
            // The lambda reads _gameClient when the destroy event fires, so assigning the field
            // after this subscription is fine.
            AndroidEvents.OnDestroy += 
                () => _gameClient.Disconnect();

            // This class is both connection-callback listener and failure listener. Connection
            // outcomes therefore arrive in OnConnected, OnConnectionSuspended and
            // OnConnectionFailed below.
            _gameClient = new GoogleApiClientBuilder(Game.Activity, this, this)
                .SetGravityForPopups((int)(GravityFlags.Top | GravityFlags.CenterHorizontal))
                .AddApi(GamesClass.Api)
                .AddApi(Android.Gms.Plus.PlusClass.Api)
                .AddScope(new Scope("https://www.googleapis.com/auth/games"))
                .AddScope(new Scope("https://www.googleapis.com/auth/plus.login"))
                .Build();

            // Static, so InviteDialog can apply it without a reference to this service.
            FontStyle = Typeface.CreateFromAsset(Game.Activity.Assets, "helsinki.ttf");
        }

        public override bool IsSignedIn
        {
            get { return _gameClient.IsConnected; }
        }

        public override bool IsHost
        {
            get { return _isHost; }
        }

        #endregion

        #region activity calls

        /// <summary>
        /// Silent reconnect on activity start. It creates no _signInSource, so it completes a
        /// sign-in only if a SignIn call is already waiting. If Play services are unavailable it
        /// returns without showing anything.
        /// </summary>
        public void OnStart()
        {
            if (!_gameClient.IsConnected)
            {
                var result = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(Game.Activity);
                if (result != ConnectionResult.Success)
                    return;

                // Cleared before connecting so that OnConnected can pick up a fresh invitation
                // from its bundle.
                _invite = null;
                try
                {
                    _gameClient.Connect();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Ends the session: drops the keep-screen-on flag set when a room is requested, leaves the
        /// room, forgets the opponent and cancels any Match or InvitesInbox still waiting. Send and
        /// OnDisconnected rely on _room and _opponent being null afterwards.
        /// </summary>
        public override void Stop()
        {
            try
            {
                Game.Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
            catch (Exception)
            {
            }

            if (_room != null)
            {
                GamesClass.RealTimeMultiplayer.Leave(_gameClient, this, _room.RoomId);
                _room = null;
            }
            _opponent = null;

            if (_matchCompletionSource != null)
            {
                _matchCompletionSource.TrySetCanceled();
            }
        }

        public void OnActivityResult(int requestCode, Result result, Intent intent)
        {
            switch (requestCode)
            {
                // Result of the opponent picker started by Match. It holds the chosen player ids
                // and, if auto-matching was asked for, the minimum and maximum counts.
                case SELECT_PLAYERS:
                    if (result == Result.Ok)
                    {
                        Bundle autoMatchCriteria = null;
                        var invitees = intent.Extras.
                            GetStringArrayList("players");
                        int minAutoMatchPlayers = intent.Extras.
                            GetInt("min_automatch_players");
                        int maxAutoMatchPlayers = intent.Extras.
                            GetInt("max_automatch_players");
                        // Auto-match criteria are attached only when at least one auto-matched
                        // player is wanted; a minimum of 0 means invited players only.
                        if (minAutoMatchPlayers > 0)
                            autoMatchCriteria = RoomConfig.CreateAutoMatchCriteria(
                                minAutoMatchPlayers, maxAutoMatchPlayers, 0);

                        var roomBuilder = RoomConfig.InvokeBuilder(this).
                            SetVariant(VARIANT).
                            SetMessageReceivedListener(this).
                            SetRoomStatusUpdateListener(this).
                            AddPlayersToInvite(invitees);
                        if (autoMatchCriteria != null)
                            roomBuilder.SetAutoMatchCriteria(autoMatchCriteria);

                        // The screen stays on while the room forms and play runs; Stop and the
                        // room-failure callbacks clear this flag.
                        Game.Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                        // Create only starts room setup. Success is reported later through
                        // OnRoomCreated and then OnRoomConnected, which completes the pending
                        // match.
                        if (_gameClient.IsConnected)
                            GamesClass.RealTimeMultiplayer.
                                Create(_gameClient, roomBuilder.Build());
                        else if (_matchCompletionSource != null)
                        {
                            _matchCompletionSource.TrySetException(new Exception("Error: GoogleApiClient must be connected."));
                        }
                    }
                    else
                    {
                        if (_matchCompletionSource != null)
                        {
                            _matchCompletionSource.TrySetException(new Exception("Error selecting players: " + result));
                        }
                    }
                    break;

                // Result of the invitation inbox started by InvitesInbox. A valid invitation is
                // stored and joined.
                case INVITES_INBOX:
                    if (result == Result.Ok)
                    {
                        var invite = intent.Extras.Get("invitation") as IInvitation;
                        if (invite != null && !string.IsNullOrEmpty(invite.InvitationId))
                        {
                            // Setting _invite makes OnRoomConnected raise OnInviteReceived instead
                            // of completing _matchCompletionSource.
                            _invite = invite;
                            StartMatchForInvite(_invite);
                        }
                        else 
                        {
                            if (_matchCompletionSource != null)
                            {
                                _matchCompletionSource.TrySetException(new Exception("Invite is blank!"));
                            }
                        }
                    }
                    else
                    {
                        if (_matchCompletionSource != null)
                        {
                            _matchCompletionSource.TrySetException(new Exception("Error with invites inbox: " + result));
                        }
                    }
                    break;

                // Comes back from the error dialog shown by IsServiceAvailable. The pending match
                // fails whatever the user chose.
                case RECOVER_PLAY_SERVICES:
                    if (_matchCompletionSource != null)
                    {
                        _matchCompletionSource.TrySetException(new Exception("Google Play service not installed!"));
                    }
                    break;

                // Comes back from the resolution started in OnConnectionFailed. On Ok the
                // connection is retried, so a waiting SignIn is later completed by OnConnected.
                case RESOLVE_PLAY_SERVICES:
                    if (result == Result.Ok)
                    {
                        _gameClient.Connect();
                    }
                    else
                    {
                        if (_signInSource != null)
                        {
                            _signInSource.TrySetException(new Exception("Sign-in error: " + result));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Pausing with an open room ends the multiplayer session instead of keeping it alive in
        /// the background.
        /// </summary>
        public void OnPause()
        {
            if (_room != null)
                OnDisconnected();
        }
        #endregion

        #region sign in & invites

        /// <summary>
        /// Asks the user whether to play the inviter. Resolves true on accept and false on decline,
        /// and is canceled if the dialog goes away without a choice. An empty name is shown when no
        /// inviter is known.
        /// </summary>
        private Task<bool> AcceptInvite()
        {
            var opponentName = string.Empty;
            if (_invite != null && _invite.Inviter != null)
            {
                opponentName = _invite.Inviter.DisplayName;
            }

            return new InviteDialog(Game.Activity, opponentName).ShowAsync();
        }

        /// <summary>
        /// Returns at once when already connected. Otherwise it throws when Play services are
        /// missing, or waits until one of the connection callbacks finishes _signInSource.
        /// </summary>
        public override async Task SignIn()
        {
            if (!_gameClient.IsConnected)
            {
                var result = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(Game.Activity);
                if (result != ConnectionResult.Success)
                    throw new Exception("No google play service found.");

                _invite = null;
                _signInSource = new TaskCompletionSource<bool>();
                _gameClient.Connect();
                await _signInSource.Task;
            }
        }

        #endregion

        #region matchmaking

        /// <summary>
        /// Hosting and joining by game are not offered here; the async body makes the exception
        /// surface through the returned task, not the call.
        /// </summary>
        public override async Task Host(MultiplayerGame game)
        {
            await Task.Yield();
            throw new NotSupportedException();
        }

        public override async Task Join(MultiplayerGame game)
        {
            await Task.Yield();
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the opponent picker for exactly one opponent, then waits for the room to connect
        /// or for a failure. Without Play services or an internet connection it throws, after
        /// IsServiceAvailable may have shown a recovery dialog.
        /// </summary>
        public override async Task Match()
        {
            if (IsServiceAvailable() && _internetService.IsOnline())
            {
                // Created before the activity starts, so the result callback always finds the
                // source it must complete.
                _matchCompletionSource = new TaskCompletionSource<bool>();
                var intent = GamesClass.RealTimeMultiplayer.
                    GetSelectOpponentsIntent(_gameClient, 1, 1);
                Game.Activity.StartActivityForResult(intent, SELECT_PLAYERS);

                await _matchCompletionSource.Task;
            }
            else
                throw new Exception("Service not available!");
        }

        /// <summary>
        /// Like Match, but waits on the inbox result. When the chosen invitation's room connects,
        /// OnInviteReceived is raised in place of completing this task.
        /// </summary>
        public override async Task InvitesInbox()
        {
            if (IsServiceAvailable() && _internetService.IsOnline())
            {
                var intent = GamesClass.Invitations.
                    GetInvitationInboxIntent(_gameClient);
                _matchCompletionSource = new TaskCompletionSource<bool>();
                Game.Activity.
                    StartActivityForResult(intent, INVITES_INBOX);

                await _matchCompletionSource.Task;
            }
            else
                throw new Exception("Service not available!");
        }

        public static Typeface FontStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only when Play services report success. For user-recoverable errors it also
        /// shows the platform error dialog, whose outcome comes back as RECOVER_PLAY_SERVICES.
        /// </summary>
        private bool IsServiceAvailable()
        {
            var result = GooglePlayServicesUtil.
                IsGooglePlayServicesAvailable(Game.Activity);
            if (result != ConnectionResult.Success)
            {
                if (GooglePlayServicesUtil.IsUserRecoverableError(result))
                {
                    GooglePlayServicesUtil.GetErrorDialog(result,
                        Game.Activity, RECOVER_PLAY_SERVICES).Show();
                }
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Base handling runs first, then Stop tears down the room. Any room loss, pause or failed
        /// send funnels through here.
        /// </summary>
        protected override void OnDisconnected()
        {
            base.OnDisconnected();
            Stop();
        }

        public override bool FindGamesSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Runs on a background task and swallows every error, so the returned task completes
        /// normally even when nothing was sent. Being offline or having no room or opponent ends
        /// the session instead.
        /// </summary>
        public override Task Send(int messageId, object message, bool reliable = false)
        {
            return Task.Factory.StartNew(() =>
                {
                    if (_internetService.IsOnline())
                    {
                        if (_room == null)
                        {
                            OnDisconnected();
                            return;
                        }

                        if (_opponent == null)
                        {
                            OnDisconnected();
                            return;
                        }

                        try
                        {
                            // Wire format: a 4-byte message id, then the JSON body as a
                            // length-prefixed string, both gzip-compressed.
                            // OnRealTimeMessageReceived reads them back in this order.
                            using (var memoryStream = new MemoryStream())
                            using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                            using (var writer = new BinaryWriter(gzipStream))
                            {
                                writer.Write(messageId);
                                writer.Write(JsonConvert.SerializeObject(message));
                                gzipStream.Flush();

                                // Messages whose compressed length goes over the limit for their
                                // mode are dropped without notice: 1400 bytes for reliable, 1168
                                // for unreliable.
                                if (reliable)
                                {
                                    if (memoryStream.Length > 1400)
                                        return;
                                    try
                                    {
                                        // The reliable-send callback is null, so delivery results
                                        // are not observed.
                                        GamesClass.RealTimeMultiplayer.
                                            SendReliableMessage(_gameClient, null, memoryStream.ToArray(),
                                                _room.RoomId, _opponent.ParticipantId);
                                    }
                                    catch (Exception)
                                    { }
                                }
                                else
                                {
                                    if (memoryStream.Length > 1168)
                                        return;
                                    try
                                    {
                                        GamesClass.RealTimeMultiplayer.
                                            SendUnreliableMessage(_gameClient,
                                                memoryStream.ToArray(), _room.RoomId, _opponent.ParticipantId);
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        OnDisconnected();
                    }
                });
        }

        public void UnlockAchievement(string achievementId)
        {
            GamesClass.Achievements.Unlock(_gameClient, achievementId);
        }

        public void IncrementAchievement(string achievmentId, int amount)
        {
            GamesClass.Achievements.Increment(_gameClient, achievmentId, amount);
        }

        #region multiplayer events
        
        /// <summary>
        /// Completes a waiting SignIn; it does nothing when no SignIn is pending.
        /// </summary>
        private void OnSignInSucceeded()
        {
            if (_signInSource != null)
            {
                _signInSource.TrySetResult(true);
            }
        }

        public void OnJoinedRoom(int p0, IRoom room)
        {
        }

        public void OnLeftRoom(int p0, string p1)
        {
        }

        /// <summary>
        /// Called when every room participant is connected. A bad status clears the screen flag and
        /// fails the pending match. A good status stores the room and finds the opponent before
        /// reporting success.
        /// </summary>
        public void OnRoomConnected(int status, IRoom room)
        {
            if (status != GamesStatusCodes.StatusOk)
            {
                Game.Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                if (_matchCompletionSource != null)
                {
                    _matchCompletionSource.TrySetException(new Exception("Error connecting room: " + status));
                }
                return;
            }
            _room = room;
                
            // The current player's id is mapped to a room participant id so that this device's own
            // entry can be told apart from the others.
            var me = GamesClass.Players.GetCurrentPlayer(_gameClient);
            IParticipant self = null;
            // Each participant whose id is not this device's becomes _opponent; with more than one
            // such entry, the last one seen stays.
            foreach (var p in room.Participants)
            {
                // Participants are split by participant id, looked up from the current player's id.
                if (p.ParticipantId != room.GetParticipantId(me.PlayerId))
                    _opponent = p;
                else
                    self = p;
            }

            // Both peers sort the same two participant ids and only one compares greater, so
            // exactly one side becomes host without any message exchange. This needs self and
            // _opponent both set; the id match above must find one of each.
            _isHost = string.Compare(self.ParticipantId, _opponent.ParticipantId) > 0;

            // A room that came from an invitation has _invite set. It is cleared and the base
            // invite event is raised; otherwise the waiting Match or InvitesInbox completes with
            // true.
            if (_invite == null)
            {
                if (_matchCompletionSource != null)
                {
                    _matchCompletionSource.TrySetResult(true);
                }
            }
            else
            {
                _invite = null;
                OnInviteReceived();
            }
        }

        /// <summary>
        /// Only failures are handled here. On success the room is still forming, and the match
        /// completes later in OnRoomConnected.
        /// </summary>
        public void OnRoomCreated(int status, IRoom room)
        {
            if (status != GamesStatusCodes.StatusOk)
            {
                Game.Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                var exception = new Exception("Error creating room: " + status);
                if (_matchCompletionSource != null)
                {
                    _matchCompletionSource.TrySetException(exception);
                }
            }
        }
        #endregion

        /// <summary>
        /// Joins the invited room with the same variant and listeners as a created room, so
        /// messages and status updates reach this object either way.
        /// </summary>
        private void StartMatchForInvite(IInvitation invite)
        {
            var roomBuilder = RoomConfig.InvokeBuilder(this).
                            SetVariant(VARIANT).
                            SetMessageReceivedListener(this).
                            SetRoomStatusUpdateListener(this).
                            SetInvitationIdToAccept(invite.InvitationId);

            GamesClass.RealTimeMultiplayer.Join(_gameClient, roomBuilder.Build());
        }

        /// <summary>
        /// Accept/decline popup for an incoming invitation. Its task resolves true on accept and
        /// false on decline, and is canceled if the dialog is detached first. The first outcome
        /// wins because each one uses a Try method.
        /// </summary>
        private class InviteDialog : Dialog
        {
            private string _opponentName;
            private TextView _title;
            private readonly TaskCompletionSource<bool> _taskSource = new TaskCompletionSource<bool>();

            public InviteDialog(Context context, string opponentName) : base(context, Resource.Style.NoBorderTitleBar)
            {
                this._opponentName = opponentName;
            }

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.InvitesDialog);

                Button acceptButton = FindViewById<Button>(Resource.Id.acceptButton);
                Button declineButton = FindViewById<Button>(Resource.Id.declineButton);
                _title = FindViewById<TextView>(Resource.Id.invitesTitle);

                acceptButton.SetTypeface(FontStyle, TypefaceStyle.Bold);
                declineButton.SetTypeface(FontStyle, TypefaceStyle.Bold);
                _title.SetTypeface(FontStyle, TypefaceStyle.Normal);

                acceptButton.Click += (sender, e) =>
                    {
                        _taskSource.TrySetResult(true);
                        Dismiss();
                    };
                declineButton.Click += (sender, e) =>
                {
                    _taskSource.TrySetResult(false);
                    Dismiss();
                };
            }

            public Task<bool> ShowAsync()
            {
                Show();
                return _taskSource.Task;
            }

            /// <summary>
            /// The title view is looked up in OnCreate, which runs before the dialog attaches to
            /// the window, so _title is set when this runs.
            /// </summary>
            public override void OnAttachedToWindow()
            {
                _title.Text = "Game with: " + _opponentName;
                base.OnAttachedToWindow();
            }

            public override void OnDetachedFromWindow()
            {
                // A no-op after a button press, since the result is already set; it only matters
                // when the dialog is closed another way.
                _taskSource.TrySetCanceled();
                base.OnDetachedFromWindow();
            }
        }

        #region multiplayer events

        public void OnConnectedToRoom(IRoom room)
        {
        }

        /// <summary>
        /// Losing the room, a peer declining, a peer leaving and peers disconnecting all end the
        /// session; the remaining peer events are ignored.
        /// </summary>
        public void OnDisconnectedFromRoom(IRoom room)
        {
            OnDisconnected();
        }

        public void OnPeerDeclined(IRoom room, IList<string> p1)
        {
           OnDisconnected();
        }

        public void OnPeerInvitedToRoom(IRoom room, IList<string> p1)
        {
        }

        public void OnPeerJoined(IRoom room, IList<string> p1)
        {
        }

        public void OnPeerLeft(IRoom room, IList<string> p1)
        {
            OnDisconnected();
        }

        public void OnPeersConnected(IRoom room, IList<string> p1)
        {
        }

        public void OnPeersDisconnected(IRoom room, IList<string> p1)
        {
            OnDisconnected();
        }

        public void OnRoomAutoMatching(IRoom room)
        {
        }

        public void OnRoomConnecting(IRoom room)
        {
        }

        public void OnP2PConnected(string p0)
        {
        }

        public void OnP2PDisconnected(string p0)
        {
        }

        /// <summary>
        /// Reverses Send's format: decompress, read the id, read the JSON string, and deserialize
        /// it to the type that MessageTypes registers for that id. Unknown ids, a null map and
        /// malformed data are dropped without a trace.
        /// </summary>
        public void OnRealTimeMessageReceived(RealTimeMessage message)
        {
            try
            {
                using (var memoryStream = new MemoryStream(message.GetMessageData()))
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                using (var reader = new BinaryReader(gzipStream))
                {
                    int messageId = reader.ReadInt32();
                    string body = reader.ReadString();
                    Type type;
                    if (MessageTypes != null && MessageTypes.TryGetValue(messageId, out type))
                    {
                        var res = JsonConvert.DeserializeObject(body, type);

                        // The message is handed to OnReceived on the UI thread, since this
                        // callback may arrive on another thread.
                        Game.Activity.RunOnUiThread(() => OnReceived(messageId, res));
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Fires for invitations that arrive while connected, after OnConnected registers the
        /// listener. This is async void, so all errors, including a canceled dialog, are swallowed
        /// here.
        /// </summary>
        public async void OnInvitationReceived(IInvitation invite)
        {
            try
            {
                if (invite != null && !string.IsNullOrEmpty(invite.InvitationId))
                {
                    _invite = invite;

                    // Accepting joins the room, and OnRoomConnected later sees _invite set.
                    // Declining uses the stored _invite's id.
                    if (await AcceptInvite())
                        StartMatchForInvite(invite);
                    else
                        GamesClass.RealTimeMultiplayer.
                            DeclineInvitation(_gameClient, _invite.InvitationId);
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnInvitationRemoved(string invitationId)
        {
            _invite = null;
        }

       
        #endregion

        #region GoogleApiClientconnection

        /// <summary>
        /// With a resolution (for example an account choice), the system UI is started and its
        /// result returns as RESOLVE_PLAY_SERVICES. If starting it throws, a plain reconnect is
        /// tried. Without a resolution, the waiting SignIn fails.
        /// </summary>
        public void OnConnectionFailed(ConnectionResult result)
        {
            if (result.HasResolution)
            {
                try
                {
                    result.StartResolutionForResult(Game.Activity, RESOLVE_PLAY_SERVICES);
                }
                catch
                {
                    _gameClient.Connect();
                }
            }
            else
            {
                if (_signInSource != null)
                {
                    _signInSource.TrySetException(new Exception("Sign-in error: " + result));
                }
            }
        }

        /// <summary>
        /// The connection bundle may carry an invitation the app was opened with; that invitation
        /// is joined at once. Sign-in then completes, and the listener is registered so later
        /// invitations reach OnInvitationReceived.
        /// </summary>
        void IGoogleApiClientConnectionCallbacks.OnConnected(Bundle bundle)
        {
            if (bundle != null)
            {
                    var invite = bundle.GetParcelable("invitation").JavaCast<IInvitation>();
                    if (invite != null && !string.IsNullOrEmpty(invite.InvitationId))
                    {
                        _invite = invite;
                        // start match
                        StartMatchForInvite(invite);
                    }
            }

            OnSignInSucceeded();
            GamesClass.Invitations.RegisterInvitationListener(_gameClient, this);
        }

        /// <summary>
        /// A suspension fails a pending SignIn with the status code. If sign-in already finished,
        /// the Try call leaves it as it was.
        /// </summary>
        void IGoogleApiClientConnectionCallbacks.OnConnectionSuspended(int status)
        {
            if (_signInSource != null)
            {
                _signInSource.TrySetException(new Exception("Sign-in error: " + status));
            }
        }
        #endregion
    }
}
