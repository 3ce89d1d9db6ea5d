/*
 * Credit ids for the developers, with None as 0 and each name numbered upward from 1.
 */
namespace BattlePillars.XNA
{
    public enum Developers
    {
        None = 0,
        Andrew,
        Annie,
        Brian,
        Chris,
        Clinton,
        Craig,
        Ed,
        Jeff,
        Jon,
        Joy,
        Matt,
        Mitch,
        Nick,
        Phil,
        Stuart,
        Tina
    }
}
