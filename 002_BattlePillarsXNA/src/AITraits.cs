/*
 * AI behaviour traits as bit flags: each value is its own power of two, so profiles combine
 * several with |.
 */
using System;

namespace BattlePillars.XNA
{
    [Flags]
    public enum AITraits
    {
        Dumb = 1,
        Smart = 2,
        SaveForRush = 4,
        Pacifist = 8,
        HoldBack = 16,
        ComeOutSwinging = 32,
        Arrogant = 64,
        Comeback = 128,
        LastStand = 256,
        Defensive = 512
    }
}
