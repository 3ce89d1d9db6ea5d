using System.Threading;
using Microsoft.Xna.Framework;

namespace BattlePillars.Tests
{
    /// <summary>
    /// A game's first frame makes the game's context the thread's. After a test body, xunit waits for the work
    /// posted through the context the body started with, and a game's context runs work only in a frame: a body
    /// starts with the test runner's and takes the game's when it drives the game.
    /// </summary>
    internal static class GameThread
    {
        /// <summary>Runs a game's first frame outside a test body; the thread keeps its context.</summary>
        /// <returns>The game's context, for the body to take.</returns>
        public static SynchronizationContext FirstFrame(Game game)
        {
            var testThread = SynchronizationContext.Current;
            game.RunOneFrame();
            var gameThread = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(testThread);
            return gameThread;
        }
    }
}
