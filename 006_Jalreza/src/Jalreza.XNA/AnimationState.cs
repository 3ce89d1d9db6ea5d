namespace Jalreza.XNA
{
    /// <summary>
    /// Whether an animation runs. The game only names the type (in a using alias).
    /// </summary>
    public enum AnimationState
    {
        Playing,
        Stopped,
    }
}
