namespace Jalreza.XNA
{
    /// <summary>
    /// Where a banner sits on the screen.
    /// </summary>
    public enum AdPlacement
    {
        Top,
        BottomCenter
    }
}
