/*
 * Drives a button that offers extra apples or star fruit for watching a rewarded ad. SetReward
 * picks the currency, amount and matching look; a finished click hands Reward to the ad service as
 * its callback and shows the ad. The ad service then calls Reward with the outcome, which credits
 * the save and shows an earned state, or returns the button to its offer state.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Media;

namespace BattlePillars.XNA
{
  public class RewardAdsButton : ElementComponent
  {
    VictoryDefeatMenuComponent _victoryDefeatMenu;
    SaveGameManager _saveGameManager;
    AdService _adService;

    private CurrencyType _currencyType;
    int _amount;

    public RewardAdsButton(JalrezaGame game, VictoryDefeatMenuComponent victoryDefeatMenu) : base(game)
    {
      _victoryDefeatMenu = victoryDefeatMenu;
      _saveGameManager = _game.Services.GetService<SaveGameManager>();
      _adService = _game.Services.GetService<AdService>();
    }

    public override SpriteComponent CreateSprite(Sprite sprite)
    {
      SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
      spriteComponent.Setup();
      _stateComponent.Children.Add(spriteComponent);
      return spriteComponent;
    }

    public override TextObjectComponent CreateTextObject(TextObject textObject)
    {
      TextObjectComponent textComponent = base.CreateTextObject(textObject);
      // Shows _amount as it stands when the text object is created.
      if (textComponent.Type == "number")
      {
        textComponent.SetText(_amount.ToString());
      }
      return textComponent;
    }

    public void SetReward(CurrencyType type, int amount)
    {
      _currencyType = type;
      _amount = amount;

      switch (_currencyType)
      {
        case CurrencyType.Apples:
          // Currencies other than apples and star fruit keep the current state.
          SetState("defaultApple", true);
          break;
        case CurrencyType.StarFruit:
          SetState("defaultStarfruit", true);
          break;
      }
    }

    public override void OnClickFinished()
    {
      // The callback is set before the ad is shown so that the result of this ad reaches Reward.
      _adService.AdRewarded = Reward;
      _adService.ShowRewardAd();
      base.OnClickFinished();
    }

    public void Reward(bool success)
    {
      // On success the amount is added to the save, the button moves to its earned state,
      // _clickState is cleared, and the menu's totals are refreshed; on failure it goes back to
      // the offer state for the same currency.
      if (success)
      {
        switch (_currencyType)
        {
          case CurrencyType.Apples:
            _saveGameManager.AddApples(_amount);
            SetState("earnedApple");
            _clickState = null;
            _victoryDefeatMenu.RefreshCurrencyTotals();
            break;
          case CurrencyType.StarFruit:
            _saveGameManager.AddStarFruit(_amount);
            SetState("earnedStarfruit");
            _clickState = null;
            _victoryDefeatMenu.RefreshCurrencyTotals();
            break;
        }
      }
      else
      {
        switch (_currencyType)
        {
          case CurrencyType.Apples:
            SetState("defaultApple");
            break;
          case CurrencyType.StarFruit:
            SetState("defaultStarfruit");
            break;
        }
      }
    }
  }
}
