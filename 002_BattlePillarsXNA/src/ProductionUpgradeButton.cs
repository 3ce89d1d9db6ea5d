/*
 * Drives the button that upgrades a team's leaf production: it shows the next upgrade's cost,
 * greys itself out when team 1 cannot pay, and swaps to a "MAX" label once the producer reaches
 * level 6. A click asks the producer to upgrade, then on success refreshes the cost and counts the
 * upgrade in the battle stats, which in turn picks the button's texture.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Media;

namespace BattlePillars.XNA
{
  public class ProductionUpgradeButton : ElementComponent
  {
    protected BattleMenuComponent _battleMenu;
    protected BattlefieldGameState _battlefield;

    protected int _upgradeCost;

    protected TextObjectComponent _costComponent;
    protected LeafProductionComponent _leafProducer;

    /// <summary>
    /// Set once the producer is at level 6 or higher when the cost text is made; from then on the
    /// button stays white and no upgrade is counted.
    /// </summary>
    bool _max;
    String _maxText = "MAX";

    public ProductionUpgradeButton(JalrezaGame game, BattleMenuComponent battleMenu, BattlefieldGameState battlefield, LeafProductionComponent leafProducer) : base(game)
    {
      _battleMenu = battleMenu;
      _battlefield = battlefield;

      _leafProducer = leafProducer;
      _upgradeCost = _leafProducer.UpgradeCost;

      // Localized "max" text, in upper case, which replaces the default shown above.
      _maxText = game.Services.GetService<LanguageService>().GetString("max").ToUpper();
    }

    public override void Update()
    {
      // White when maxed or when team 1's leaves cover the cost, grey otherwise; Color is assigned
      // only on a change.
      if (_max || _battlefield.Leaves[_battlefield.Team1] >= _upgradeCost)
      {
        if (_color != Color.White)
          Color = Color.White;
      }
      else
      {
        if (_color != Color.Gray)
          Color = Color.Gray;
      }
      base.Update();
    }

    public override void Draw()
    {
      base.Draw();
    }

    public override void OnClick()
    {
      // Upgrade runs before _max is checked, so it is called even on a maxed button; any failure,
      // or a maxed button, plays the error sound.
      if (_leafProducer.Upgrade() && !_max)
      {
        base.OnClick();

        // The cost is read again from the producer after upgrading, so the label shows the next
        // price.
        _upgradeCost = _leafProducer.UpgradeCost;
        if (_costComponent != null)
          _costComponent.SetText(_upgradeCost.ToString());

        _soundManager.PlaySound("spendleaves");
        _battlefield.BattleStats.TimesProductionUpgraded++;
      }
      else
        _soundManager.PlaySound("clickerror");
    }

    public override SpriteComponent CreateSprite(Sprite sprite)
    {
      SpriteComponent spriteComponent = new SpriteComponent(_game, sprite, this);
      if (sprite.Type == "leafbutton")
        spriteComponent.TextureRenamer = this.ButtonTextureName;
      spriteComponent.Setup();
      _stateComponent.Children.Add(spriteComponent);
      return spriteComponent;
    }

    /// <summary>
    /// Ignores the texture name passed in and builds one from the upgrade count: after 2 upgrades
    /// it returns "menu_moreleaves_3".
    /// </summary>
    public string ButtonTextureName(string texture)
    {
      texture = "menu_moreleaves_";
      texture += (_battlefield.BattleStats.TimesProductionUpgraded + 1).ToString();
      return texture;
    }

    public override TextObjectComponent CreateTextObject(TextObject textObject)
    {
      TextObjectComponent textComponent = new TextObjectComponent(_game);
      textComponent.TextObject = textObject;
      textComponent.ParentElement = this;
      if (textObject.Type == "cost")
      {
        _costComponent = textComponent;

        // Font and language flags are set before Setup so that the text is set up with them: level
        // 6 and above uses the default font for the localized "MAX", lower levels use the fixed
        // digit font.
        if (_leafProducer.Level >= 6)
        {
          _costComponent.IgnoreSpecialLanguageFlags = false;
          _costComponent.Font = String.Empty;
        }
        else
        {
          _costComponent.IgnoreSpecialLanguageFlags = true;
          _costComponent.Font = "Helsinki";
        }
      }
      textComponent.Setup();

      if (textObject.Type == "cost")
      {
        _costComponent = textComponent;
        if (_leafProducer.Level >= 6)
        {
          Color = Color.Gray;
          _max = true;
          _costComponent.SetText(_maxText);
        }
        else
        {
          _costComponent.SetText(_upgradeCost.ToString());
        }
      }

      _stateComponent.Children.Add(textComponent);

      RefreshText(textComponent);

      return textComponent;
    }
  }
}
