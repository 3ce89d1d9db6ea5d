/*
 * Boss kinds, with None as 0 and the rest numbered upward from 1.
 */
namespace BattlePillars.XNA
{
    public enum BossType
    {
        None = 0,
        Garden,
        Jungle,
        Spooky,
        Junk,
        Robot1,
        Robot2Beam,
        Robot2Missle,
        Robot3
    }
}
