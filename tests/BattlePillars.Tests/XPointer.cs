using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.Tests
{
    /// <summary>The mouse as a player moves it: pointer and left button through the X server.</summary>
    internal static class XPointer
    {
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, ulong delay);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern IntPtr SDL_GetCurrentVideoDriver();

        private static readonly Lazy<IntPtr> _display = new Lazy<IntPtr>(() => XOpenDisplay(IntPtr.Zero));

        /// <summary>
        /// A game whose window is on the X server. When SDL can't open the display at once it falls back to its
        /// offscreen driver, where no pointer reaches the window: that game is disposed and made again.
        /// </summary>
        public static T NewGame<T>(Func<T> create) where T : Game
        {
            for (int i = 0; ; i++)
            {
                T game = create();
                if (i == 4 || Marshal.PtrToStringAnsi(SDL_GetCurrentVideoDriver()) == "x11")
                {
                    return game;
                }
                game.Dispose();
            }
        }

        /// <summary>Pointer on a window pixel, left button down or up, for a frame.</summary>
        public static void Touch(Game game, int x, int y, bool down)
        {
            Mouse.SetPosition(x, y);
            XTestFakeButtonEvent(_display.Value, 1, down, 0);
            XSync(_display.Value, false);
            game.RunOneFrame();
        }
    }
}
