namespace Jalreza.Core
{
    /// <summary>
    /// Which way an object faces.
    /// </summary>
    public enum FacingType
    {
        Left,
        Right,
    }
}
