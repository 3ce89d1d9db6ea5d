/*
 * Shows the player's apple and star fruit totals from SaveGameManager as two text counters and
 * refreshes them when the saved totals change. Setup reads the starting totals. CreateTextObject
 * builds each text component and keeps the ones typed "applecount" or "starfruitcount". Update
 * compares the cached totals with the save data, so Setup must run before Update.
 */
namespace BattlePillars.XNA
{
    using Jalreza.Core;
    using Jalreza.XNA;
    using Microsoft.Xna.Framework;

    public class AppleCounterComponent : ElementComponent
    {
        private SaveGameManager _saveGameManager;

        /// <summary>
        /// Cached totals that Update compares with SaveGameManager to detect a change; they hold
        /// the values last written to the counter text.
        /// </summary>
        public int Apples;
        public int StarFruit;

        public bool WhiteText;

        private TextObjectComponent _appleCounter;
        private TextObjectComponent _starFruitCounter;

        public AppleCounterComponent(JalrezaGame game)
            : base(game)
        {

        }

        public override void Setup()
        {
            // SaveGameManager must already be registered in the game's services, or the reads
            // below fail.
            _saveGameManager = _game.Services.GetService<SaveGameManager>();

            Apples = _saveGameManager.PlayerApples;
            StarFruit = _saveGameManager.PlayerStarFruit;

            base.Setup();
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var textComponent = _builder.CreateTextComponent(textObject, this);

            switch (textComponent.Type)
            {
                case "applecount":
                    // The "#,0" format adds group separators and drops decimals, so 12345 shows as
                    // 12,345 under an English culture.
                    textComponent.SetText(Apples.ToString("#,0"), false);
                    _appleCounter = textComponent;
                    break;
                case "starfruitcount":
                    textComponent.SetText(StarFruit.ToString("#,0"), false);
                    _starFruitCounter = textComponent;
                    break;
            }

            textComponent.Color = _color;
            _stateComponent.Children.Add(textComponent);

            return textComponent;
        }

        /// <summary>
        /// Keeps the colour for text objects created later and recolours any counters that already
        /// exist.
        /// </summary>
        public void SetTextColor(Color color)
        {
            _color = color;

            if (_appleCounter != null)
                _appleCounter.Color = color;

            if (_starFruitCounter != null)
                _starFruitCounter.Color = color;
        }

        public override void Update()
        {
            if (Apples != _saveGameManager.PlayerApples)
            {
                // If the counter text doesn't exist yet, the cached total is left unchanged, so a
                // later Update still sees the difference and writes it once the text exists.
                if (_appleCounter != null)
                {
                    Apples = _saveGameManager.PlayerApples;
                    _appleCounter.SetText(Apples.ToString("#,0"), false);
                }

            }

            if (StarFruit != _saveGameManager.PlayerStarFruit)
            {
                if (_starFruitCounter != null)
                {
                    StarFruit = _saveGameManager.PlayerStarFruit;
                    _starFruitCounter.SetText(StarFruit.ToString("#,0"), false);
                }
            }

            base.Update();
        }
    }
}
