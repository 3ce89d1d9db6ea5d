/*
 * Builds and runs the in-battle pause menu for every kind of combat state: it sets up buttons and
 * text from element data, opens and closes the menu while pausing the battle, and leaves the
 * battle for a menu that fits the game mode. The constructor casts the one combat state to its
 * raid, battlefield and player-vs-AI forms, and most methods branch on whichever of those casts is
 * non-null. The bonus, stats and strategy pop-ups are held in fields and updated and drawn by hand
 * after the menu itself. While a pop-up has flipped the _paused flag through Pause, the menu's own
 * input is skipped and a dark overlay sits under the pop-ups.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
  public class PauseMenuComponent : ElementComponent
  {
    /// <summary>
    /// The combat state as given; the three fields below are the same object cast down, and each
    /// stays null when the cast does not fit.
    /// </summary>
    private CombatGameState _combatGameState;
    private RaidGameState _raidGameState;
    private BattlefieldGameState _battlefield;
    private PlayerVsAIGameState _playerVsAI;
    private SaveGameManager _saveGameManager;
    private LanguageService _languageService;
    /// <summary>
    /// Flipped by Pause, which the pop-ups call when they open or close; while true, Update skips
    /// the menu's own input and Draw lays the overlay.
    /// </summary>
    private bool _paused;
    private BonusChallengePopUpComponent _bonusPopUp;
    private BattleStatsPopUpComponent _battleStatsPopUp;
    private StrategyTipsPopUpComponent _strategyPopUp;
    /// <summary>
    /// Texture used only to fill the full-screen overlay in Draw.
    /// </summary>
    private Texture2D _debug;

    /// <summary>
    /// Time of the battle as text, refreshed each time ShowHide runs on a battlefield.
    /// </summary>
    public string BattleTime = string.Empty;

    private BattlepillarsGame _bpGame;

    public PauseMenuComponent(BattlepillarsGame game, CombatGameState combat) : base(game)
    {
      _bpGame = game;

      _combatGameState = combat;
      _raidGameState = combat as RaidGameState;
      _battlefield = combat as BattlefieldGameState;
      _playerVsAI = combat as PlayerVsAIGameState;

      _saveGameManager = game.Services.GetService<SaveGameManager>();
      _languageService = _game.Services.GetService<LanguageService>();

      _debug = _contentLoader.GetDebugTexture();

      // Keeps a subscription to the game's Backgrounded event so that backgrounding the app can
      // open this menu.
      _game.Backgrounded += OnBackgrounded;
    }

    /// <summary>
    /// Sending the app to the background pauses the battle, except in a player-vs-AI battle that
    /// is showing its letterbox. The menu of a battle that has been left lets go of the event.
    /// </summary>
    private void OnBackgrounded(object sender, EventArgs args)
    {
      if (_game.GameState != _combatGameState)
        _game.Backgrounded -= OnBackgrounded;
      else if (_playerVsAI == null || !_playerVsAI.Letterbox)
        Show(null);
    }

    public override ElementComponent CreateChildElement(ChildElement childElement)
    {
      // Each child gets a plain ElementComponent with a click action chosen by its type; a child
      // whose type matches no case is still loaded and added, only without an action.
      ElementComponent childComponent = null;

      Element cElement = _binaryLoader.LoadElement(childElement.File);
      childComponent = new ElementComponent(_game);
      switch(childElement.Type)
      {
        case "pauseButton":
          childComponent.OnClickAction = ShowHide;
          break;
        case "levelSelectButton":
          childComponent.OnClickAction = GoToLevelSelect;
          break;
        case "segmentMenuButton":
          childComponent.OnClickAction = Quit;
          break;
        case "surrenderButton":
          childComponent.OnClickAction = Quit;
          break;
        // In nightmare mode no bonus button is made: returning null skips the setup below.
        case "bonusbutton":
          if (_battlefield.SetupConditions.NightmareMode)
            return null;
          childComponent.OnClickFinishedAction = ShowBonus;
          break;
        case "strategybutton":
          childComponent.OnClickFinishedAction = ShowStrategyTips;
          // With the bonus button gone in nightmare mode, the strategy button moves 110 screen
          // units left and the stats button below moves 110 right.
          if (_battlefield.SetupConditions.NightmareMode)
            childComponent.TranslateX = new ScreenUnit(-110f);
          break;
        case "statsbutton":
          childComponent.OnClickFinishedAction = ShowStats;
          if(_battlefield.SetupConditions.NightmareMode)
            childComponent.TranslateX = new ScreenUnit(110f);
          break;
        case "volumeButton":
          childComponent.OnClickAction = MuteSound;
          // The button starts in the state that matches the current mute setting, so the toggle in
          // MuteSound stays in step with the sound manager.
          if (_soundManager.SFXMuted)
            childComponent.InitialStateName = "off";
          else
            childComponent.InitialStateName = "default";
          break;
        case "musicButton":
          childComponent.OnClickAction = MuteMusic;
          if (_soundManager.MusicMuted)
            childComponent.InitialStateName = "off";
          else
            childComponent.InitialStateName = "default";
          break;
        // The three pop-up cases keep their pop-up in a field for Update and Draw to drive by
        // hand; the plain child component is still added to the menu as well.
        case "bonusBalloon":
          if (_battlefield != null)
          {
            _bonusPopUp = new BonusChallengePopUpComponent(_game as BattlepillarsGame, _battlefield, this, Constants.GetLevelChallenge(_battlefield.SetupConditions.Level));
            _bonusPopUp.Setup();
          }
          break;
        case "battleStatsPopUp":
          if (_battlefield != null)
          {
            // Unlike the other pop-ups, the stats pop-up is handed this child's loaded element and
            // child data before it is set up.
            _battleStatsPopUp = new BattleStatsPopUpComponent(_game, this, _battlefield.BattleStats);
            _battleStatsPopUp.Element = cElement;
            _battleStatsPopUp.ChildElement = childElement;
            _battleStatsPopUp.ParentElement = this;
            _battleStatsPopUp.Setup();
          }
          break;
        case "strategyTipsBalloon":
          _strategyPopUp = new StrategyTipsPopUpComponent(_game as BattlepillarsGame, this);
          _strategyPopUp.Setup();
          break;
      }

      if (childComponent != null)
      {
        childComponent.Element = cElement;
        childComponent.ChildElement = childElement;
        childComponent.ParentElement = this;
        _stateComponent.Children.Add(childComponent);
        childComponent.Setup();
      }

      return childComponent;
    }

    public override TextObjectComponent CreateTextObject(TextObject textObject)
    {
      TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);
      // Only a "level" text on a battlefield is rewritten; any other text keeps what the builder
      // set.
      if (textObject.Type == "level" && _battlefield != null)
      {
        int levelNumber = _battlefield.SetupConditions.Level;
        string full = String.Empty;

        switch (_battlefield.SetupConditions.GameMode)
        {
          case GameMode.Campaign:
            // Campaign levels show their place within a group of ten: level 23 reads 3, and level
            // 20 gives 0, which is turned into 10.
            levelNumber = levelNumber % 10;
            if (levelNumber == 0)
              levelNumber = 10;
            // Chinese text puts the number into the localized "level" string at its <X>
            // placeholder; other cultures append a space and the number.
            if (_languageService.Culture == Culture.Chinese)
            {
              full = _languageService.GetString(_battlefield.SetupConditions.Environment.ToString().ToLowerInvariant() + "Level");
              full += " - " + _languageService.GetString("level").Replace("<X>", levelNumber.ToString());
              textComponent.SetText(full);
            }
            else
              textComponent.SetText(_languageService.GetString(_battlefield.SetupConditions.Environment.ToString().ToLowerInvariant() + "Level") + " - " + _languageService.GetString("level") + " " + levelNumber);
            break;
          case GameMode.Endless:
            textComponent.SetText(_languageService.GetString("modeendless"));
            break;
          case GameMode.TestZone:
            textComponent.SetText(_languageService.GetString("modetestzone"));
            break;
          case GameMode.Multiplayer:
            textComponent.SetText(_languageService.GetString("multiplayer"));
            break;
        }
      }
      _stateComponent.Children.Add(textComponent);
      return textComponent;
    }

    public override void Setup()
    {
      // The element file has to be chosen before base.Setup, which loads the menu from it.
      if (_bpGame.ChinaVersion)
      {
        ElementFile = "pausemenuchina";
      }

      base.Setup();
      ApplyExtraSmallRatio();
    }

    /// <summary>
    /// Only opens the menu, and only from "default" or "defaulttest"; in any other state it does
    /// nothing. The state it moves to depends on the mode: endless, multiplayer or other battles,
    /// or a raid.
    /// </summary>
    public void Show(ElementComponent sender)
    {
      if (this.IsState("default"))
      {
        _soundManager.PlaySound("click1");
        if (_battlefield != null)
        {
          if(_battlefield.SetupConditions.GameMode == GameMode.Endless)
            SetState("pausedendless");
          else if (_battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
            SetState("pausedmultiplayer");
          else
            SetState("paused");
        }
        else if(_raidGameState != null)
          SetState("pausedraid");

        // Pause is called here even when neither the battlefield nor the raid cast fits and the
        // state is left unchanged.
        _combatGameState.Pause();
      }
      else if (this.IsState("defaulttest"))
      {
        // The test-zone path pauses through the battlefield cast rather than the combat state.
        SetState("pausedtest");
        _soundManager.PlaySound("click1");
        _battlefield.Pause();
      }
    }

    /// <summary>
    /// Toggles the menu: opens from a default state and closes from any paused state, and in every
    /// case toggles the battle's pause at the end. A raid has just one paused state; a battlefield
    /// has the endless, multiplayer, normal and test pairs.
    /// </summary>
    public void ShowHide(ElementComponent sender = null)
    {
      if (_raidGameState != null)
      {
        if (this.IsState("default"))
        {
          SetState("pausedraid");
          _soundManager.PlaySound("click1");
        }
        else
        {
          SetState("default");
          _soundManager.PlaySound("click2");
        }
      }
      else if (_battlefield != null)
      {
        // The format escapes the colon for a TimeSpan, so 2 minutes 5 seconds reads "2:05".
        BattleTime = _battlefield.BattleStats.CurrentBattleTime().ToString("m\\:ss");
        if (this.IsState("default"))
        {
          if(_battlefield.SetupConditions.GameMode == GameMode.Endless)
            SetState("pausedendless");
          else if (_battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
            SetState("pausedmultiplayer");
          else 
            SetState("paused");
          _soundManager.PlaySound("click1");
        }
        else if (this.IsState("defaulttest"))
        {
          SetState("pausedtest");
          _soundManager.PlaySound("click1");
        }
        else if (IsState("pausedtest"))
        {
          SetState("defaulttest");
          _soundManager.PlaySound("click2");
        }
        else
        {
          SetState("default");
          _soundManager.PlaySound("click2");
        }
      }

      // Runs even when no state was changed, so menu state and battle pause stay in step only
      // while one of the two casts fits.
      _combatGameState.TogglePause();
    }

    public void GoToLevelSelect(ElementComponent sender)
    {
      _game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
    }

    /// <summary>
    /// Leaves the battle by mode: a raid retreats; the test zone and endless mode go back to their
    /// own selection screens; multiplayer ends the match instead of switching state; other battles
    /// go to segment select once a level has been beaten and the battle is not the tutorial, and to
    /// stage select otherwise.
    /// </summary>
    public void Quit(ElementComponent sender)
    {
      if (_raidGameState != null)
      {
        _raidGameState.Retreat();
      }
      else if (_battlefield != null)
      {
        if (_battlefield.SetupConditions.GameMode == GameMode.TestZone)
        {
          _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame), true);
        }
        else if (_battlefield.SetupConditions.GameMode == GameMode.Endless)
        {
          _game.SwitchGameState(new EndlessSelectGameState(_game as BattlepillarsGame), true);
        }
        else if (_battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
        {
          // Hurting team 1's base by its full health ends a multiplayer match as a loss for that
          // team; the menu is then closed and unpaused, and the camera moves to the middle of the
          // screen.
          _battlefield.Team1Base.Hurt(_battlefield.Team1Base.MaxHealth, DamageType.Normal);
          ShowHide();
          _battlefield.CameraControl.MoveX(Screen.Width / 2f, .1f, true);
        }
        else if (_saveGameManager.TotalLevelsDefeated > 0 && !_battlefield.SetupConditions.Tutorial)
        {
          _game.SwitchGameState(new SegmentSelectGameState(_game as BattlepillarsGame, _battlefield.SetupConditions), true);
        }
        else
        {
          _game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
        }
      }
    }

    public void MuteSound(ElementComponent sender)
    {
      // NeedsToSave marks the changed mute setting to be written out, and the button flips between
      // "default" and "off" to match.
      _soundManager.ToggleMuteSFX();
      _saveGameManager.NeedsToSave = true;
      if (sender.IsState("default"))
        sender.SetState("off");
      else
        sender.SetState("default");
    }

    public void MuteMusic(ElementComponent sender)
    {
      _soundManager.ToggleMuteMusic();
      _saveGameManager.NeedsToSave = true;
      if (sender.IsState("default"))
        sender.SetState("off");
      else
        sender.SetState("default");
    }

    public override void Update()
    {
      // While a pop-up has the menu paused, the Back key and the menu's own update are skipped, so
      // only the pop-ups react to input.
      if (!_paused)
      {
        if (_inputManager.IsKeyJustPressed(Keys.Back))
        {
          ShowHide();
        }
        base.Update();
      }
      
      if (_bonusPopUp != null)
      {
        _bonusPopUp.Update();
      }
      if (_strategyPopUp != null)
      {   
        _strategyPopUp.Update();
      }
      if (_battleStatsPopUp != null)
      {
        _battleStatsPopUp.Update();
      }
    }

    /// <summary>
    /// The overlay is drawn after the menu and before the pop-ups, so it darkens the menu but not
    /// the pop-up on top.
    /// </summary>
    public override void Draw()
    {
      base.Draw();
      if (_paused)
      {
        _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
      }

      if (_bonusPopUp != null)
      {
        _bonusPopUp.Draw();
      }
      if (_strategyPopUp != null)
      {
        _strategyPopUp.Draw();
      }
      if (_battleStatsPopUp != null)
      {
        _battleStatsPopUp.Draw();
      }
    }

    public void Pause()
    {
      _paused = !_paused;
    }

    public void ShowBonus(ElementComponent sender)
    {
      if (_bonusPopUp != null)
      {
        _bonusPopUp.ShowHide();
      }
    }

    public void ShowStats(ElementComponent sender)
    {
      if (_battleStatsPopUp != null)
      {
        _battleStatsPopUp.ShowHide();
      }
    }

    public void ShowStrategyTips(ElementComponent sender)
    {
      if (_strategyPopUp != null)
        _strategyPopUp.ShowHide();
    }
  }
}
