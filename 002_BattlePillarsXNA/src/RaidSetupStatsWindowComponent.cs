/*
 * Fills the raid stats window with figures for the current raid upgrade level next to the
 * following level: maximum battleflies, raid duration, hatch rate, rare drop chance and available
 * fruit. UpdateInfo takes the current conditions from the setup menu and builds the next level's
 * conditions itself. CreateSprite and CreateTextObject read these stored values as the element
 * layout creates each sprite and text. Calling UpdateInfo after setup re-applies the default
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class RaidSetupStatsWindowComponent : ElementComponent
    {
        RaidSetupMenuComponent _setupMenu;
        LanguageService _languageService;

        RaidConditions _currentStats;
        RaidConditions _nextStats;

        List<FruitType> _currentFruit;
        List<FruitType> _nextFruit;

        /// <summary>
        /// Holds the fruit type of the fruit sprite created most recently; FruitString reads it.
        /// </summary>
        FruitType _fruitType = FruitType.Default;

        public RaidSetupStatsWindowComponent(BattlepillarsGame game, RaidSetupMenuComponent setup)
            : base(game)
        {
            _setupMenu = setup;
            _languageService = _game.Services.GetService<LanguageService>();
            UpdateInfo();
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            var spriteComponent = new SpriteComponent(_game, sprite, this);
            spriteComponent.HardCull = HardCull;

            var fruit = -1;
            var isNext = false;

            // Sprite types "fruitN" and "nextfruitN" name the N-th fruit, counted from 1, of the
            // current or next level. The number is read after the 5- or 9-character prefix.
            // "nextfruit" does not start with "fruit", so the two tests cannot both match.
            if (sprite.Type.StartsWith("fruit"))
            {
                int.TryParse(sprite.Type.Remove(0, 5), out fruit);
            }
            else if (sprite.Type.StartsWith("nextfruit"))
            {
                isNext = true;
                int.TryParse(sprite.Type.Remove(0, 9), out fruit);
            }

            if (fruit != -1)
            {
                FruitType fruitType;
                if (!isNext)
                {
                    // A slot beyond the list gets no sprite. With two current fruits, "fruit3"
                    // returns null, while "fruit2" uses index 1.
                    if (fruit > _currentFruit.Count)
                    {
                        return null;
                    }
                    fruitType = _currentFruit[fruit - 1];
                }
                else
                {
                    if (fruit > _nextFruit.Count)
                    {
                        return null;
                    }
                    fruitType = _nextFruit[fruit - 1];
                }

                _fruitType = fruitType;
                // _fruitType is set just before Setup is called on this sprite, and the renamer
                // reads it from there.
                spriteComponent.TextureRenamer = FruitString;
            }

            spriteComponent.Setup();
            _stateComponent.Children.Add(spriteComponent);
            RefreshSprite(spriteComponent);

            return spriteComponent;
        }

        public string FruitString(string texture)
        {
            // Ignores the incoming texture name and returns the texture for the fruit type that
            // CreateSprite stored last.
            return Constants.GetRaidFruitTexture(_fruitType);
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var textComponent = _builder.CreateTextComponent(textObject, this);

            // The chance is a fraction turned into a whole percent: 0.237 becomes 23.7 and rounds
            // to 24. Both values are computed for every text object because the shrink check after
            // the switch uses them.
            var currentRareChancePercent = Math.Round(_currentStats.RareDropChance * 100);
            var nextRareChancePercent = Math.Round(_nextStats.RareDropChance * 100);
            //Set text
            switch (textObject.Type)
            {
                case "maxbattleflies":
                    textComponent.SetText(
                        _languageService.GetString("raidstatmaxbattleflies").Replace("<X>",
                                                                                     _currentStats.MaxBattleflies.
                                                                                         ToString()));

                    break;
                case "raidtime":
                    var time = (int)_currentStats.RaidDuration;
                    // Seconds are shown as mm:ss with hours dropped. For example, 3725 seconds
                    // gives 62 % 60 = 2 minutes and 5 seconds, which displays as "02:05".
                    var durationText = string.Format("{0:00}:{1:00}", time / 60 % 60, time % 60);
                    textComponent.SetText(_languageService.GetString("raidstatduration").Replace("<X>", durationText));

                    // For non-English languages written in Roman characters, this line moves 90
                    // screen units left when the text object has ScaleForeignLatin set.
                    if (textObject.ScaleForeignLatin.HasValue && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
                    {
                        textComponent.Left -= new ScreenUnit(90);
                    }
                    break;

                case "hatchrate":
                    textComponent.SetText(_languageService.GetString("raidstatmetamorphosis").Replace("<X>", _currentStats.BattlefliesPerHour.ToString()));
                    break;
                case "rarechance":
                    textComponent.SetText(_languageService.GetString("raidstatrarechance").Replace("<X>", currentRareChancePercent.ToString()));

                    if (textObject.ScaleForeignLatin.HasValue && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
                    {
                        textComponent.Left -= new ScreenUnit(90);
                    }
                    break;
                case "nextmaxbattleflies":
                    textComponent.SetText(
                        _languageService.GetString("raidstatmaxbattleflies").Replace("<X>",
                                                                                     _nextStats.MaxBattleflies.
                                                                                         ToString()));
                    break;
                case "nextraidtime":
                    var nextTime = (int)_nextStats.RaidDuration;
                    var nextDurationText = string.Format("{0:00}:{1:00}", nextTime / 60 % 60, nextTime % 60);
                    textComponent.SetText(_languageService.GetString("raidstatduration").Replace("<X>", nextDurationText));

                    if (textObject.ScaleForeignLatin.HasValue && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
                    {
                        textComponent.Left -= new ScreenUnit(90);
                    }
                    break;
                case "nexthatchrate":
                    textComponent.SetText(_languageService.GetString("raidstatmetamorphosis").Replace("<X>", _nextStats.BattlefliesPerHour.ToString()));
                    break;
                case "nextrarechance":
                    textComponent.SetText(_languageService.GetString("raidstatrarechance").Replace("<X>", nextRareChancePercent.ToString()));

                    if (textObject.ScaleForeignLatin.HasValue && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
                    {
                        textComponent.Left -= new ScreenUnit(90);
                    }
                    break;
            }

            // A percentage of 100 or more on either side shrinks every text in the window to 0.68
            // scale, not only the chance lines.
            if (currentRareChancePercent >= 100 || nextRareChancePercent >= 100)
            {
                textComponent.ScaleX = textComponent.ScaleY = 0.68f;
            }

            _stateComponent.Children.Add(textComponent);
            RefreshText(textComponent);

            return textComponent;
        }

        public void UpdateInfo()
        {
            _currentStats = _setupMenu.RaidConditions;

            // The next level's conditions are built from the upgrade level plus one, with zero
            // battleflies and the current UTC time.
            _nextStats = new RaidConditions(_currentStats.UpgradeLevel + 1, 0, DateTime.UtcNow);

            _currentFruit = _currentStats.AvailableFruit;
            _nextFruit = _nextStats.AvailableFruit;

            // The constructor calls this before any state component exists, so only later calls
            // re-apply the default state.
            if (_stateComponent != null)
            {
                SetState("default", true);
            }
        }
    }
}
