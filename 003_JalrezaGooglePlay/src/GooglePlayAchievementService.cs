/*
 * Forwards achievement unlocks and increments to the Google Play multiplayer service taken from
 * the game's service container, and drops each call when no player is signed in.
 */
using Jalreza.XNA;

namespace Jalreza.GooglePlay
{
    public class GooglePlayAchievementService : AchievementService
    {
        private readonly GooglePlayMultiplayerService _service;

        public GooglePlayAchievementService(JalrezaGame game)
        {
            // The as-cast gives null unless the registered MultiplayerService is a
            // GooglePlayMultiplayerService, so that registration must happen before this
            // constructor runs.
            _service = game.Services.GetService<MultiplayerService>() as GooglePlayMultiplayerService;
        }

        public override void UnlockAchievement(string achievementName)
        {
            // Calls made while signed out are discarded, not queued for later.
            if (_service.IsSignedIn)
            {
                _service.UnlockAchievement(achievementName);
            }
        }

        public override void IncrementAchievement(string achievementName, int amount)
        {
            if (_service.IsSignedIn)
            {
                _service.IncrementAchievement(achievementName, amount);
            }
        }
    }
}
