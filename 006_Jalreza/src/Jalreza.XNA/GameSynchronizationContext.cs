using System.Collections.Generic;
using System.Threading;

namespace Jalreza.XNA
{
    /// <summary>
    /// Runs work posted to the game thread (task continuations scheduled on it) at the start of
    /// the game's next update, as the UI thread's context does on Android.
    /// </summary>
    public class GameSynchronizationContext : SynchronizationContext
    {
        private readonly Queue<KeyValuePair<SendOrPostCallback, object>> _queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback callback, object state)
        {
            lock (_queue)
            {
                _queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(callback, state));
            }
        }

        /// <summary>
        /// Runs the work posted so far; work posted meanwhile waits for the next call.
        /// </summary>
        public void RunPosted()
        {
            KeyValuePair<SendOrPostCallback, object>[] posted;
            lock (_queue)
            {
                posted = _queue.ToArray();
                _queue.Clear();
            }
            foreach (var work in posted)
            {
                work.Key(work.Value);
            }
        }
    }
}
