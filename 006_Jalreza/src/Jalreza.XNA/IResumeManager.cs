namespace Jalreza.XNA
{
    /// <summary>
    /// Draws a holding screen while the game's graphics are reloaded after the app resumes.
    /// </summary>
    public interface IResumeManager
    {
        void LoadContent();
        void Draw();
        void Unload();
    }
}
