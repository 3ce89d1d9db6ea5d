namespace Jalreza.XNA
{
    /// <summary>
    /// Sends the player to the store page to rate the game. StoreNameKey is the string key of
    /// the store's name.
    /// </summary>
    public abstract class RatingService
    {
        protected readonly FileService _fileService;

        protected RatingService(JalrezaGame game)
        {
            _fileService = game.Services.GetService<FileService>();
        }

        public abstract string StoreNameKey { get; }

        public abstract void Rate();
    }
}
