namespace Jalreza.Objects
{
    /// <summary>
    /// The side an object belongs to.
    /// </summary>
    public enum Owner
    {
        Team1,
        Team2,
    }
}
