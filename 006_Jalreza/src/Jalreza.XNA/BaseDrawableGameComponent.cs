namespace Jalreza.XNA
{
    /// <summary>
    /// A component that draws itself; groups that sort draw lower DrawOrder first.
    /// </summary>
    public class BaseDrawableGameComponent : BaseGameComponent
    {
        protected BaseDrawableGameComponent(JalrezaGame game)
            : base(game)
        {
            Visible = true;
        }

        public int DrawOrder { get; set; }

        public bool Visible { get; set; }
    }
}
