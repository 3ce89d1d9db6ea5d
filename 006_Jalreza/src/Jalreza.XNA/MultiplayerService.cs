using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jalreza.XNA
{
    /// <summary>
    /// Real-time play against one other player. It is a Java object so that a platform service
    /// can be the platform's listener too. Messages are objects sent with a type id; MessageTypes
    /// tells the receiving side which type to read for each id.
    /// </summary>
    public abstract class MultiplayerService : Java.Lang.Object
    {
        public event EventHandler<MessageEventArgs> Received;
        public event EventHandler Disconnected;
        public event EventHandler InviteReceived;

        public Dictionary<int, Type> MessageTypes { get; } = new Dictionary<int, Type>();

        public virtual bool Supported
        {
            get { return true; }
        }

        public virtual bool InviteInboxSupported
        {
            get { return true; }
        }

        public abstract bool IsSignedIn { get; }
        public abstract bool IsHost { get; }
        public abstract bool FindGamesSupported { get; }

        public abstract Task SignIn();
        public abstract Task Host(MultiplayerGame game);
        public abstract Task Join(MultiplayerGame game);

        /// <summary>
        /// Finds an opponent; the task ends when the match starts.
        /// </summary>
        public abstract Task Match();

        public abstract Task InvitesInbox();
        public abstract Task Send(int messageId, object message, bool reliable = false);
        public abstract void Stop();

        protected virtual void OnReceived(int messageId, object message)
        {
            Received?.Invoke(this, new MessageEventArgs(messageId, message));
        }

        protected virtual void OnDisconnected()
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnInviteReceived()
        {
            InviteReceived?.Invoke(this, EventArgs.Empty);
        }
    }
}
