// Stand-in of Google Play services (Xamarin binding): Games, Plus and real-time multiplayer. Nobody is signed in,
// so every call that needs a connected client fails as Play services does, with "not connected".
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
        static readonly SignedOutGames _games = new SignedOutGames();

        public static Api Api { get; } = new Api();
        public static IAchievements Achievements { get { return _games; } }
        public static IInvitations Invitations { get { return _games; } }
        public static IPlayers Players { get { return _games; } }
        public static IRealTimeMultiplayer RealTimeMultiplayer { get { return _games; } }

        sealed class SignedOutGames : Java.Lang.Object, IAchievements, IInvitations, IPlayers, IRealTimeMultiplayer
        {
            static InvalidOperationException NotConnected()
            {
                return new InvalidOperationException("GoogleApiClient is not connected yet.");
            }

            public void Increment(IGoogleApiClient apiClient, string id, int numSteps) { throw NotConnected(); }
            public void Unlock(IGoogleApiClient apiClient, string id) { throw NotConnected(); }
            public Intent GetInvitationInboxIntent(IGoogleApiClient apiClient) { throw NotConnected(); }
            public void RegisterInvitationListener(IGoogleApiClient apiClient, IOnInvitationReceivedListener listener) { throw NotConnected(); }
            public IPlayer GetCurrentPlayer(IGoogleApiClient apiClient) { throw NotConnected(); }
            public Intent GetSelectOpponentsIntent(IGoogleApiClient apiClient, int minPlayers, int maxPlayers) { throw NotConnected(); }
            public int SendReliableMessage(IGoogleApiClient apiClient, IRealTimeMultiplayerReliableMessageSentCallback callback, byte[] messageData, string roomId, string recipientParticipantId) { throw NotConnected(); }
            public int SendUnreliableMessage(IGoogleApiClient apiClient, byte[] messageData, string roomId, string recipientParticipantId) { throw NotConnected(); }
            public void Create(IGoogleApiClient apiClient, RoomConfig config) { throw NotConnected(); }
            public void DeclineInvitation(IGoogleApiClient apiClient, string invitationId) { throw NotConnected(); }
            public void Join(IGoogleApiClient apiClient, RoomConfig config) { throw NotConnected(); }
            public void Leave(IGoogleApiClient apiClient, IRoomUpdateListener listener, string roomId) { throw NotConnected(); }
        }
    }

    public sealed class GamesStatusCodes : Java.Lang.Object
    {
        public const int StatusOk = 0;
    }

    public interface IInvitations : IJavaObject
    {
        Intent GetInvitationInboxIntent(IGoogleApiClient apiClient);
        void RegisterInvitationListener(IGoogleApiClient apiClient, IOnInvitationReceivedListener listener);
    }

    public interface IPlayer : IJavaObject
    {
        string DisplayName { get; }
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
            return new byte[0];
        }
    }

    public abstract class RoomConfig : Java.Lang.Object
    {
        public static Builder InvokeBuilder(IRoomUpdateListener listener)
        {
            return new Builder();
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
            internal Builder()
            {
            }

            public RoomConfig Build() { return new Config(); }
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
