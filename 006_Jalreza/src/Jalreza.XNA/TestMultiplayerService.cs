/*
 * Stands in for a real multiplayer service. Every capability reports false, and every request
 * returns one task that is already cancelled, so awaiting any of them throws
 * TaskCanceledException. This class raises none of the events, and Stop has nothing to stop.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Jalreza.XNA
{
    /// <summary>
    /// The multiplayer service used when the platform registers none: unsupported, never signed
    /// in, and every request is cancelled.
    /// </summary>
    public class TestMultiplayerService : MultiplayerService
    {
        /// <summary>
        /// One static task shared by every call; a completed task can be handed out any number of
        /// times.
        /// </summary>
        private static readonly Task Cancelled = Task.FromCanceled(new CancellationToken(true));

        public override bool Supported
        {
            get { return false; }
        }

        public override bool InviteInboxSupported
        {
            get { return false; }
        }

        public override bool IsSignedIn
        {
            get { return false; }
        }

        public override bool IsHost
        {
            get { return false; }
        }

        public override bool FindGamesSupported
        {
            get { return false; }
        }

        public override Task SignIn()
        {
            return Cancelled;
        }

        public override Task Host(MultiplayerGame game)
        {
            return Cancelled;
        }

        public override Task Join(MultiplayerGame game)
        {
            return Cancelled;
        }

        public override Task Match()
        {
            return Cancelled;
        }

        public override Task InvitesInbox()
        {
            return Cancelled;
        }

        public override Task Send(int messageId, object message, bool reliable = false)
        {
            return Cancelled;
        }

        /// <summary>
        /// Nothing was started, so there is nothing to end.
        /// </summary>
        public override void Stop()
        {
        }
    }
}
