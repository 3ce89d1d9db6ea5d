namespace Jalreza.XNA
{
    /// <summary>
    /// The rating service used when the platform registers none: there is no store page to open.
    /// </summary>
    public class TestRatingService : RatingService
    {
        public TestRatingService(JalrezaGame game) : base(game)
        {
        }

        public override string StoreNameKey
        {
            get { return "store"; }
        }

        public override void Rate()
        {
        }
    }
}
