/*
 * Gives the Google Play store key and opens the game's store page through a market link built from
 * the Android package name.
 */
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace Jalreza.GooglePlay
{
    public class GooglePlayRatingService : RatingService
    {
        public override string StoreNameKey
        {
            get { return "googleplay"; }
        }

        public GooglePlayRatingService(JalrezaGame game) : base(game) { }

        public override void Rate()
        {
            _fileService.OpenUrl("market://details?id=" + Microsoft.Xna.Framework.Game.Activity.PackageName);
        }
    }
}
