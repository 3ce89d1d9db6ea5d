/*
 * Abstract hooks to unlock an achievement, or add progress to one, by name.
 */
namespace Jalreza.XNA
{
    public abstract class AchievementService
    {
        public abstract void UnlockAchievement(string achievementName);

        public abstract void IncrementAchievement(string achievementName, int amount);
    }
}
