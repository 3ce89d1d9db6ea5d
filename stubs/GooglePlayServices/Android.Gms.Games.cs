// Stand-in of Google Play services (Xamarin binding): Games, Plus and real-time multiplayer. A call on a client
// that is not connected fails as Play services does, with "not connected". Signed in, the player is the device's
// local player; achievements go nowhere; no invitation arrives, and a room that is created waits for an
// opponent that never comes (there is no game server here), so a message finds no recipient.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Games.Achievement;
using Android.Gms.Games.MultiPlayer;
using Android.Gms.Games.MultiPlayer.RealTime;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Games
{
    public sealed class GamesClass : Java.Lang.Object
    {
        static readonly LocalGames _games = new LocalGames();

        /// <summary>
        /// Play services' screens: the player picker, with no friends to invite, auto-picks as many opponents as it
        /// allows; the inbox holds no invitation, so the user backs out of it.
        /// </summary>
        static GamesClass()
        {
            Android.App.Activity.ResultScreens[SelectOpponents] = request =>
            {
                var data = new Intent();
                data.Extras.PutStringArrayList("players", new List<string>());
                data.Extras.PutInt("min_automatch_players", request.Extras.GetInt("max_automatch_players"));
                data.Extras.PutInt("max_automatch_players", request.Extras.GetInt("max_automatch_players"));
                return data;
            };
            Android.App.Activity.ResultScreens[ShowInvitations] = request => null;
        }

        const string SelectOpponents = "com.google.android.gms.games.SELECT_OPPONENTS";
        const string ShowInvitations = "com.google.android.gms.games.SHOW_INVITATIONS";

        public static Api Api { get; } = new Api();
        public static IAchievements Achievements { get { return _games; } }
        public static IInvitations Invitations { get { return _games; } }
        public static IPlayers Players { get { return _games; } }
        public static IRealTimeMultiplayer RealTimeMultiplayer { get { return _games; } }

        sealed class LocalGames : Java.Lang.Object, IAchievements, IInvitations, IPlayers, IRealTimeMultiplayer
        {
            static void Connected(IGoogleApiClient apiClient)
            {
                if (!apiClient.IsConnected)
                    throw new InvalidOperationException("GoogleApiClient is not connected yet.");
            }

            public void Increment(IGoogleApiClient apiClient, string id, int numSteps)
            {
                Connected(apiClient);
            }

            public void Unlock(IGoogleApiClient apiClient, string id)
            {
                Connected(apiClient);
            }

            public Intent GetInvitationInboxIntent(IGoogleApiClient apiClient)
            {
                Connected(apiClient);
                return new Intent(ShowInvitations);
            }

            public void RegisterInvitationListener(IGoogleApiClient apiClient, IOnInvitationReceivedListener listener)
            {
                Connected(apiClient);
            }

            public IPlayer GetCurrentPlayer(IGoogleApiClient apiClient)
            {
                Connected(apiClient);
                return new LocalPlayer();
            }

            public Intent GetSelectOpponentsIntent(IGoogleApiClient apiClient, int minPlayers, int maxPlayers)
            {
                Connected(apiClient);
                var intent = new Intent(SelectOpponents);
                intent.PutExtra("min_automatch_players", minPlayers);
                intent.PutExtra("max_automatch_players", maxPlayers);
                return intent;
            }

            /// <summary>No opponent is in any room here: the message is not sent (-1, as Play services answers a failed send).</summary>
            public int SendReliableMessage(IGoogleApiClient apiClient, IRealTimeMultiplayerReliableMessageSentCallback callback, byte[] messageData, string roomId, string recipientParticipantId)
            {
                Connected(apiClient);
                // The callback is never invoked, unlike Play services, which reports the send's
                // outcome through it.
                return -1;
            }

            public int SendUnreliableMessage(IGoogleApiClient apiClient, byte[] messageData, string roomId, string recipientParticipantId)
            {
                Connected(apiClient);
                return -1;
            }

            /// <summary>The room is created and waits for its opponent.</summary>
            public void Create(IGoogleApiClient apiClient, RoomConfig config)
            {
                Connected(apiClient);
                // Play services calls OnRoomCreated later, on the main thread; here it runs before
                // Create returns, as OnLeftRoom does inside Leave.
                config.UpdateListener.OnRoomCreated(GamesStatusCodes.StatusOk, new WaitingRoom());
            }

            /// <summary>There is no invitation to decline.</summary>
            public void DeclineInvitation(IGoogleApiClient apiClient, string invitationId)
            {
                Connected(apiClient);
            }

            /// <summary>No invitation exists here, so no room can be joined by one.</summary>
            public void Join(IGoogleApiClient apiClient, RoomConfig config)
            {
                Connected(apiClient);
                config.UpdateListener.OnJoinedRoom(GamesStatusCodes.StatusInvalidRealTimeRoomId, null);
            }

            public void Leave(IGoogleApiClient apiClient, IRoomUpdateListener listener, string roomId)
            {
                Connected(apiClient);
                listener.OnLeftRoom(GamesStatusCodes.StatusOk, roomId);
            }
        }

        sealed class LocalPlayer : Java.Lang.Object, IPlayer
        {
            public string DisplayName
            {
                get { return Environment.UserName; }
            }

            public string PlayerId
            {
                get { return Environment.MachineName + "/" + Environment.UserName; }
            }
        }

        sealed class WaitingRoom : Java.Lang.Object, IRoom
        {
            /// <summary>
            /// Play services lists the room's creator among its participants and gives the local
            /// player's participant id; here the list stays empty.
            /// </summary>
            public IList<IParticipant> Participants { get; } = new List<IParticipant>();
            public string RoomId { get; } = Guid.NewGuid().ToString("N");

            /// <summary>No player has joined the waiting room, so none has a participant id in it.</summary>
            public string GetParticipantId(string playerId)
            {
                return null;
            }
        }
    }

    public sealed class GamesStatusCodes : Java.Lang.Object
    {
        public const int StatusOk = 0;
        public const int StatusInvalidRealTimeRoomId = 7002;
    }

    public interface IInvitations : IJavaObject
    {
        Intent GetInvitationInboxIntent(IGoogleApiClient apiClient);
        void RegisterInvitationListener(IGoogleApiClient apiClient, IOnInvitationReceivedListener listener);
    }

    public interface IPlayer : IJavaObject
    {
        string DisplayName { get; }
        string PlayerId { get; }
    }

    public interface IPlayers : IJavaObject
    {
        IPlayer GetCurrentPlayer(IGoogleApiClient apiClient);
    }

    public interface IRealTimeMultiplayerReliableMessageSentCallback : IJavaObject
    {
    }

    public interface IRealTimeMultiplayer : IJavaObject
    {
        Intent GetSelectOpponentsIntent(IGoogleApiClient apiClient, int minPlayers, int maxPlayers);
        int SendReliableMessage(IGoogleApiClient apiClient, IRealTimeMultiplayerReliableMessageSentCallback callback, byte[] messageData, string roomId, string recipientParticipantId);
        int SendUnreliableMessage(IGoogleApiClient apiClient, byte[] messageData, string roomId, string recipientParticipantId);
        void Create(IGoogleApiClient apiClient, RoomConfig config);
        void DeclineInvitation(IGoogleApiClient apiClient, string invitationId);
        void Join(IGoogleApiClient apiClient, RoomConfig config);
        void Leave(IGoogleApiClient apiClient, IRoomUpdateListener listener, string roomId);
    }
}

namespace Android.Gms.Games.Achievement
{
    public interface IAchievements : IJavaObject
    {
        void Increment(IGoogleApiClient apiClient, string id, int numSteps);
        void Unlock(IGoogleApiClient apiClient, string id);
    }
}

namespace Android.Gms.Plus
{
    public sealed class PlusClass : Java.Lang.Object
    {
        public static Api Api { get; } = new Api();
    }
}

namespace Android.Gms.Games.MultiPlayer
{
    public interface IParticipant : IJavaObject
    {
        string DisplayName { get; }
        string ParticipantId { get; }
    }

    public interface IInvitation : IParcelable
    {
        IParticipant Inviter { get; }
        string InvitationId { get; }
    }

    public interface IOnInvitationReceivedListener : IJavaObject
    {
        void OnInvitationReceived(IInvitation invitation);
        void OnInvitationRemoved(string invitationId);
    }
}

namespace Android.Gms.Games.MultiPlayer.RealTime
{
    public interface IRoom : IJavaObject
    {
        IList<IParticipant> Participants { get; }
        string RoomId { get; }
        string GetParticipantId(string playerId);
    }

    public interface IRealTimeMessageReceivedListener : IJavaObject
    {
        void OnRealTimeMessageReceived(RealTimeMessage message);
    }

    public interface IRoomStatusUpdateListener : IJavaObject
    {
        void OnConnectedToRoom(IRoom room);
        void OnDisconnectedFromRoom(IRoom room);
        void OnP2PConnected(string participantId);
        void OnP2PDisconnected(string participantId);
        void OnPeerDeclined(IRoom room, IList<string> participantIds);
        void OnPeerInvitedToRoom(IRoom room, IList<string> participantIds);
        void OnPeerJoined(IRoom room, IList<string> participantIds);
        void OnPeerLeft(IRoom room, IList<string> participantIds);
        void OnPeersConnected(IRoom room, IList<string> participantIds);
        void OnPeersDisconnected(IRoom room, IList<string> participantIds);
        void OnRoomAutoMatching(IRoom room);
        void OnRoomConnecting(IRoom room);
    }

    public interface IRoomUpdateListener : IJavaObject
    {
        void OnJoinedRoom(int statusCode, IRoom room);
        void OnLeftRoom(int statusCode, string roomId);
        void OnRoomConnected(int statusCode, IRoom room);
        void OnRoomCreated(int statusCode, IRoom room);
    }

    /// <summary>
    /// A message from a peer. No room ever connects here, so none arrives.
    /// </summary>
    public sealed class RealTimeMessage : Java.Lang.Object, IParcelable
    {
        public byte[] GetMessageData()
        {
            // Always empty here; Play services gives the bytes the peer sent.
            return new byte[0];
        }
    }

    public abstract class RoomConfig : Java.Lang.Object
    {
        internal IRoomUpdateListener UpdateListener { get; private set; }

        public static Builder InvokeBuilder(IRoomUpdateListener listener)
        {
            return new Builder(listener);
        }

        /// <summary>
        /// The criteria bundle as Play services builds it.
        /// </summary>
        public static Bundle CreateAutoMatchCriteria(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitMask)
        {
            var criteria = new Bundle();
            criteria.PutInt("min_automatch_players", minAutoMatchPlayers);
            criteria.PutInt("max_automatch_players", maxAutoMatchPlayers);
            criteria.PutLong("exclusive_bit_mask", exclusiveBitMask);
            return criteria;
        }

        public sealed class Builder : Java.Lang.Object
        {
            readonly IRoomUpdateListener _listener;

            internal Builder(IRoomUpdateListener listener)
            {
                _listener = listener;
            }

            /// <summary>
            /// Only the update listener is kept; the message and status listeners, auto-match
            /// criteria, invitees, invitation id and variant passed to the setters below are all
            /// discarded.
            /// </summary>
            public RoomConfig Build() { return new Config { UpdateListener = _listener }; }
            public Builder AddPlayersToInvite(IList<string> playerIds) { return this; }
            public Builder SetAutoMatchCriteria(Bundle autoMatchCriteria) { return this; }
            public Builder SetInvitationIdToAccept(string invitationId) { return this; }
            public Builder SetMessageReceivedListener(IRealTimeMessageReceivedListener listener) { return this; }
            public Builder SetRoomStatusUpdateListener(IRoomStatusUpdateListener listener) { return this; }
            public Builder SetVariant(int variant) { return this; }
        }

        sealed class Config : RoomConfig
        {
        }
    }
}
