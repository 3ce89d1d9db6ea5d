/*
 * Builds and runs the player's in-battle menu: segment buttons, launch and production buttons,
 * leaf counter, minimap, camera toggles, collectible pickup animations, an optional boss health
 * bar and a scripted tutorial. The constructor reads the battlefield's mode to pick up a boss, a
 * leaf producer and the tutorial flag. Setup indexes the non-head segments and creates the pillar
 * builder, while CreateChildElement turns each loaded child element into the matching component
 * and wires its click action. Update refreshes the pillar cost text, the summed boss health and
 * the tutorial, whose step counter advances both on timed cues in UpdateTutorial and in the
 * Tutorial click handlers. The tutorial ends either at its last step, once another pillar has
 * launched after the tutorial launch, or through SkipTutorial, and both paths record it in the
 * save manager.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Acts as the parent of every child it creates, giving each ParentElement = this and adding it
    /// to _stateComponent.Children. The two segment tips are the exception: this class updates and
    /// draws them itself.
    /// </summary>
    public class BattleMenuComponent : ElementComponent
    {
		/// <summary>
		/// Tutorial step numbers used as switch cases in UpdateTutorial. Steps 0 to 4 come before
		/// them, and steps 8 and 9 are written as _tutorialSwipePinchStep + 1 and + 2, so
		/// renumbering one of these shifts the later steps too.
		/// </summary>
		protected const int _tutorialLaunchStep = 5;
		protected const int _tutorialProductionStep = 6;
		protected const int _tutorialSwipePinchStep = 7;

        //Services
		protected SaveGameManager _saveGameManager;
		protected LanguageService _languageService;

        //Screen parameters
        public BattlefieldGameState Battlefield;
		public bool DrawBossHealth = true;
		protected SegmentStatManager _statsManager;

		//Components
		public LeafCounterComponent LeafCounter;

		/// <summary>
		/// Holds the same list object as Battlefield.SetupConditions.Team1.AvailableSegments, so a
		/// change made through either reference is seen by both.
		/// </summary>
		public List<SegmentStats> AvailableSegments;
        /// <summary>
        /// Six slots, filled from index 0 upward with one button per non-head segment. Unused slots
        /// stay null, which is why every loop over this list checks for null.
        /// </summary>
        public List<SegmentButtonComponent> SegmentButtons;
        protected ExpendableDropDownComponent _expendableDropDown;
        public PillarBuilderComponent PillarBuilder;
		/// <summary>
		/// Positions in AvailableSegments of every segment that is not a BasicHead, in list order.
		/// Its count drives the segment button counters below.
		/// </summary>
		protected List<int> _segmentButtonIndexes = new List<int>();
		/// <summary>
		/// Counters consumed by the segmentButton case of CreateChildElement and reset by
		/// ApplyNewState: the next index into _segmentButtonIndexes (counting down), how many
		/// leading placeholder slots remain, and how many real buttons have been made.
		/// </summary>
		protected short _segmentButtonsToAdd;
		protected short _segmentsToSkip;
		protected short _segmentsAdded;

		//Controls
		protected KeyboardState _kb;
		/// <summary>
		/// Keyboard state from the previous Update. It is overwritten only after KeyboardShortcuts
		/// runs, so an override can compare it with _kb to spot a key that was just pressed.
		/// </summary>
		protected KeyboardState _oldkb;
		/// <summary>
		/// Last pillar cost seen, so the cost text is rewritten and bounced only when
		/// PillarBuilder.PillarCost changes.
		/// </summary>
		protected int _pillarCost;
		protected TextObjectComponent _pillarCostText;
		protected LaunchButtonComponent _launchButton;
		protected MinimapComponent _minimap;
		/// <summary>
		/// Camera mode toggles placed either side of the minimap by ApplyNewState. ChangeCameraMode
		/// tells them apart by reference.
		/// </summary>
		protected ElementComponent _greenCameraControl;
		protected ElementComponent _redCameraControl;

		/// <summary>
		/// Pickup animations that start disabled. UpdateCollectibleAnims and DrawCollectibleAnims
		/// skip each one while it is disabled.
		/// </summary>
		public CollectibleLeafAnim LeafAnim;
		public CollectibleAppleAnim AppleAnim;
		public CollectibleStarfruitAnim StarfruitAnim;

        protected ProductionUpgradeButton _productionUpgradeButton;

		//Boss
		public ProgressBar BossHealthBar;
		protected TextObjectComponent _bossText;

		//Tutorial stuff
		protected bool _tutorial;
		/// <summary>
		/// Current tutorial step. It advances in UpdateTutorial and in the Tutorial click handlers,
		/// and only ever increases.
		/// </summary>
		protected int _tutorialStep;
		/// <summary>
		/// Accumulated elapsed time. UpdateTutorial acts on the current step only once this passes
		/// _tutorialCue, and the code sets that cue a fixed amount ahead to delay the next step.
		/// </summary>
		protected float _tutorialCounter;
		protected float _tutorialCue;

		/// <summary>
		/// Set by a successful launch made outside the tutorial launch step. The final tutorial
		/// step waits for it, and it stops the send-more countdown.
		/// </summary>
		protected bool _twoPillarsLaunched;

		/// <summary>
		/// Time counted toward showing the send-more tip; counting stops once it reaches 5.
		/// </summary>
		protected float _checkForSendMoreCounter;
		protected bool _tipSendMoreUp;
		/// <summary>
		/// Tip balloons and their shown flags. Each tip stays null outside the tutorial, and tips
		/// are set to null once finished so later checks skip them.
		/// </summary>
		protected TipBalloonComponent _tipSegmentButtons;
		protected TipBalloonComponent _tipKeepAdding;
		protected bool _tipProducitonUp;
		protected TipBalloonComponent _tipProductionButton;
		protected bool _tipLaunchUp;
		protected TipBalloonComponent _tipLaunchButton;
		protected bool _tipLeavesUp;
		protected float _tipLeavesTime;
		protected TipBalloonComponent _tipLeaves;
		protected TipBalloonComponent _tipMoreLeaves;
		protected TipBalloonComponent _tipSendMore;
		protected ElementComponent _tipSwipePinch;

		//Battle with boss
		protected BossType _boss;
		/// <summary>
		/// Bosses whose health the bar sums. This is null until SetBoss is called, so no bar is
		/// updated or drawn before then.
		/// </summary>
		protected List<BossComponent> _bosses;
		/// <summary>
		/// Player's leaf producer, taken from whichever battlefield type provides one. Without it
		/// no production upgrade button is created.
		/// </summary>
		protected LeafProductionComponent _playerLeafProducer;

        //Debugging
        protected Texture2D _debug;

        /// <summary>
        /// Each battlefield type is checked on its own. A PlayerVsAIGameState may supply a boss, a
        /// leaf producer and the tutorial flag, while Endless and Multiplayer states may supply
        /// only a leaf producer.
        /// </summary>
        public BattleMenuComponent(BattlepillarsGame game, BattlefieldGameState battlefield)
            : base(game)
        {
			_languageService = game.Services.GetService<LanguageService>();
			_saveGameManager = _game.Services.GetService<SaveGameManager>();

			Battlefield = battlefield;

			AvailableSegments = Battlefield.SetupConditions.Team1.AvailableSegments;

			if (Battlefield is PlayerVsAIGameState)
			{
				PlayerVsAIGameState pai = Battlefield as PlayerVsAIGameState;

				if (pai.Boss != BossType.None)
				{
					_boss = pai.Boss;

					if (Battlefield.SetupConditions.NightmareMode)
					{
						// The bar is 600 units wide and centred by starting at half the screen
						// width minus 300. Nightmare mode makes it taller (36 rather than 26) and
						// places it lower (84 rather than 80).
						BossHealthBar = new ProgressBar(game, new Vector2(new ScreenUnit(600f), new ScreenUnit(36f)));
						BossHealthBar.UpdatePosition(new Vector2(Screen.Width / 2f - new ScreenUnit(300f), new ScreenUnit(84f)));
					}
					else
					{
						BossHealthBar = new ProgressBar(game, new Vector2(new ScreenUnit(600f), new ScreenUnit(26f)));
						BossHealthBar.UpdatePosition(new Vector2(Screen.Width / 2f - new ScreenUnit(300f), new ScreenUnit(80f)));
					}

					BossHealthBar.OverrideColor = Color.MediumPurple;
					BossHealthBar.UpdateColor();
				}

				if (pai.Team1LeafProducer != null)
				{
					_playerLeafProducer = pai.Team1LeafProducer;
				}

				if (pai.Tutorial)
				{
					_tutorial = true;
				}
			}

			if (Battlefield is EndlessGameState)
			{
				EndlessGameState endless = Battlefield as EndlessGameState;

				if (endless.PlayerLeafProducer != null)
				{
					_playerLeafProducer = endless.PlayerLeafProducer;
				}
			}

			if (Battlefield is MultiplayerGameState)
			{
				MultiplayerGameState mult = Battlefield as MultiplayerGameState;

				if (mult.PlayerLeafProducer != null)
				{
					_playerLeafProducer = mult.PlayerLeafProducer;
				}
			}

            _debug = _contentLoader.GetDebugTexture();
        }

        /// <summary>
        /// The segmentButton case of CreateChildElement reads _segmentButtonIndexes and writes into
        /// SegmentButtons, so both must be filled before any of those children are created.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

			ApplyExtraSmallRatio();

			_statsManager = _game.Services.GetService<SegmentStatManager>();

			// Heads get no button: the pillar builder adds them. The indexes kept here are into
			// AvailableSegments, not into SegmentButtons.
			for (int i = 0; i < AvailableSegments.Count; i++)
			{
				if (AvailableSegments[i].Type != SegmentType.BasicHead)
				{
					_segmentButtonIndexes.Add(i);
				}
			}

			// Six null slots are added up front because CreateChildElement stores buttons by index
			// rather than appending them.
			SegmentButtons = new List<SegmentButtonComponent>(6);

			for (int i = 0; i < 6; i++)
			{
				SegmentButtons.Add(null);
			}

			// Starting both states equal means the first comparison made in KeyboardShortcuts sees
			// no change.
			_kb = Keyboard.GetState();
			_oldkb = _kb;

            Vector2 pillarPosition = new Vector2();
            pillarPosition.X = new ScreenUnit(196f);
			pillarPosition.Y = new ScreenUnit(196f);

			// The builder works on Team1, the same team whose segments fill the buttons.
			PillarBuilder = new PillarBuilderComponent(_game as BattlepillarsGame, pillarPosition, Battlefield.Team1, Battlefield);
			PillarBuilder.Setup();

			// The title is created only when the constructor made a boss bar. Otherwise _bossText
			// stays null, so SetBossHealthText must not be called.
			if (BossHealthBar != null)
			{
				TextObject bossTextObject = new TextObject();
				bossTextObject.Left = 0f;
				bossTextObject.Width = 400f;
				bossTextObject.Height = 30f;
				bossTextObject.OriginX = .5f;
				bossTextObject.OriginY = .5f;
				bossTextObject.TextAlignment = TextAlignment.Center;
				bossTextObject.HorizontalAlignment = HorizontalAlignment.Center;
				bossTextObject.Red = 255;
				bossTextObject.Green = 255;
				bossTextObject.Blue = 255;

				// In nightmare mode the title is a literal name chosen by boss type and drawn in
				// its own font, with no language flags applied. A boss type without a case leaves
				// TextKey unset.
				if (Battlefield.SetupConditions.NightmareMode)
				{
					bossTextObject.Top = 92f;
					bossTextObject.ScaleX = 1.2f;
					bossTextObject.ScaleY = 1.2f;
					bossTextObject.Font = "Stickrunes";
					bossTextObject.IgnoreSpecialLanguageFlags = true;
					bossTextObject.IsLiteral = true;

					switch (_boss)
					{
						case BossType.Garden:
							bossTextObject.TextKey = "BIG BAR BLASTER MAN";
							break;
						case BossType.Jungle:
							bossTextObject.TextKey = "RIKI TIKI BIKI BOK";
							break;
						case BossType.Spooky:
							bossTextObject.TextKey = "SPIDERS FOR DAYS";
							break;
						case BossType.Junk:
							bossTextObject.TextKey = "GREAT NUMBER ONE";
							break;
						case BossType.Robot1:
							bossTextObject.TextKey = "BIGGER BAR BLASTER MAN";
							break;
						case BossType.Robot2Beam:
							bossTextObject.TextKey = "BEAM BOT";
							break;
						case BossType.Robot2Missle:
							bossTextObject.TextKey = "BOOM BOT";
							break;
						case BossType.Robot3:
							bossTextObject.TextKey = "TURD IN A BUTT";
							break;
					}
				}
				else
				{
					// Otherwise the key is built from the environment name; an environment value
					// named Garden would give "gardenboss".
					bossTextObject.Top = 79f;
					bossTextObject.TextKey = Battlefield.SetupConditions.Environment.ToString().ToLower() + "boss";
				}

				bossTextObject.TextWrap = true;

				_bossText = new TextObjectComponent(_game);
				_bossText.TextObject = bossTextObject;
				_bossText.ParentElement = this;
				_bossText.Setup();
			}
        }

        /// <summary>
        /// Order each frame: cost text, keyboard shortcuts, base update, pillar builder, boss bar,
        /// then the tutorial.
        /// </summary>
        public override void Update()
        {
			if (_pillarCost != PillarBuilder.PillarCost)
			{
				_pillarCost = PillarBuilder.PillarCost;

				if (_pillarCostText != null)
				{
					_pillarCostText.SetText(_pillarCost.ToString());
					_pillarCostText.Bounce(0.5f, 0.25f, 0.9f, 1.1f);
				}
			}

			_kb = Keyboard.GetState();

			KeyboardShortcuts();

			_oldkb = _kb;

            base.Update();

            PillarBuilder.Update();

			// The bar shows the remaining health of enabled bosses against the maximum health of
			// all bosses, so a disabled boss counts as having no health left. Example: bosses with
			// max 100 and 200, the first disabled and the second at 50, give 50 / 300 ≈ 0.17.
			if (_bosses != null && BossHealthBar != null)
			{
				float health = 0;
				float maxHealth = 0;

				foreach (var boss in _bosses)
				{
					if (boss.Enabled)
					{
						health += boss.Health;
					}

					maxHealth += boss.MaxHealth;
				}

				BossHealthBar.UpdatePercent(health / maxHealth);
			}

			if (_tutorial)
			{
				UpdateTutorial();
			}
        }

		public void SetBossHealthText(string text)
		{
			_bossText.SetText(text);
		}

		/// <summary>
		/// Steps 0 to 2, 5 and 6 wait on player actions handled by the click handlers, while steps
		/// 3, 4, 7 and 8 advance here. The cue check gates every step, so a delay set by a handler
		/// holds up the next step's logic.
		/// </summary>
		public void UpdateTutorial()
		{
			_tutorialCounter += _game.Elapsed;

			if (_tutorialCounter > _tutorialCue)
			{
				switch (_tutorialStep)
				{
					case 0:
					case 1:
					case 2:
						// These two tips are not in the children list, so they are updated here by
						// hand.
						if (_tipSegmentButtons != null)
						{
							_tipSegmentButtons.Update();
						}

						if (_tipKeepAdding != null)
						{
							_tipKeepAdding.Update();
						}
						break;
					case 3:
						// Shows the more-leaves tip and holds step 4 back by 3 elapsed-time units.
						_tipMoreLeaves.SetState("appear");
						_tutorialCue = _tutorialCounter + 3.0f;
						_tutorialStep++;
						break;
					case 4:
						_tipMoreLeaves.SetState("default");
						// Reveals the leaf counter and enables the launch button, which begins
						// step 5.
						TutorialShowLeafCounter();
						_tutorialStep++;
						break;
					case _tutorialLaunchStep:
						// Runs every frame until a launch succeeds, and the launch tip follows
						// PillarBuilder.ReadyForLaunch. The leaves tip appears when the pillar has
						// more than one child and the team holds under 90% of its cost (cost 100
						// and 85 leaves, for example). Once hidden on readiness it is nulled, so
						// it shows at most once.
						if (_tipLaunchButton != null)
						{
							if (PillarBuilder.ReadyForLaunch)
							{
								if (!_tipLaunchUp)
								{
									_tipLaunchButton.SetState("appear");
									_tipLaunchUp = true;
								}

								if (_tipLeavesUp)
								{
									_tipLeaves.SetState("default");
									_tipLeavesUp = false;
									_tipLeaves = null;
								}
							}
							else 
							{
								if (_tipLeaves != null)
								{
									if (!_tipLeavesUp)
									{
										if (PillarBuilder.Children.Count > 1 && Battlefield.Leaves[Battlefield.Team1] < PillarBuilder.PillarCost * 0.9f)
										{
											_tipLeaves.SetState("appear");
											_tipLeavesUp = true;
										}
									}
								}

								if (_tipLaunchUp)
								{
									_tipLaunchButton.SetState("default");
									_tipLaunchUp = false;
								}
							}
						}
						break;
					case _tutorialProductionStep:
						// The tip is raised once. The step advances only when the production
						// button is clicked.
						if (!_tipProducitonUp && _tipProductionButton != null)
						{
							ProductionAlert();
							_tipProducitonUp = true;
							_tipProductionButton.SetState("appear");
						}
						break;
					case _tutorialSwipePinchStep:
						if (_tipSwipePinch != null)
						{
							// The state name is built from the gestures not yet made: "swipe",
							// "pinch" or "swipepinch". If both were already made the tip is hidden
							// instead. The step advances either way, and step 8 then tracks
							// progress.
							string swipePinch = string.Empty;

							if (!Battlefield.CameraControl.FirstSwipe)
							{
								swipePinch = "swipe";
							}

							if (!Battlefield.CameraControl.FirstPinch)
							{
								swipePinch += "pinch";
							}

							if (!string.IsNullOrEmpty(swipePinch))
							{
								_tipSwipePinch.SetState(swipePinch);
							}
							else
							{
								_tipSwipePinch.SetState("default");
								_tutorialCounter++;
							}
						}

						_tutorialStep++;
						break;
					case _tutorialSwipePinchStep + 1:
						// Narrows the tip to whichever gesture is still missing, and advances only
						// once both a swipe and a pinch have been made.
						if (Battlefield.CameraControl.FirstSwipe)
						{
							if (Battlefield.CameraControl.FirstPinch)
							{
								_tipSwipePinch.SetState("default");
								_tutorialStep++;
							}
							else
							{
								_tipSwipePinch.SetState("pinch");
							}
						}
						else if (Battlefield.CameraControl.FirstPinch)
						{
							_tipSwipePinch.SetState("swipe");
						}
						break;
					case _tutorialSwipePinchStep + 2:
						// Ends the tutorial the same way SkipTutorial does. The cast matches how
						// _tutorial gets set, since only a PlayerVsAIGameState turns it on.
						if (_twoPillarsLaunched)
						{
							(Battlefield as PlayerVsAIGameState).HideTutorialSkip();
							EnableTopControls();
							_tutorial = false;
							_saveGameManager.TipsShown.Add(Tips.Tutorial);
							_saveGameManager.NeedsToSave = true;
						}
						break;
				}
			}

			// From the swipe and pinch step onward, if no second pillar has been launched within 5 seconds, the
			// "send more" tip appears once.
			if (_tutorialStep >= _tutorialSwipePinchStep && !_twoPillarsLaunched && !_tipSendMoreUp)
			{
				// Once raised, the tip is hidden again by the next successful launch in
				// TutorialLaunchBattlepillar.
				if (_checkForSendMoreCounter < 5f)
				{
					_checkForSendMoreCounter += _game.Elapsed;
				}
				else 
				{
					_tipSendMore.SetState("appear");
					_tipSendMoreUp = true;
				}
			}
		}

		/// <summary>
		/// Undoes every tutorial hook. Segment buttons lose their tutorial click and attention
		/// state, the launch button gets the normal action, the production button returns to
		/// default, and each tip is disabled and dropped. It ends with the same bookkeeping as the
		/// final tutorial step. _launchButton and _productionUpgradeButton are used without null
		/// checks here.
		/// </summary>
		public void SkipTutorial()
		{
			foreach (var button in SegmentButtons)
			{
				if (button != null)
				{
					button.OnClickAction = null;
					button.SetState("default");
				}
			}

			// This also enables the launch button and unpauses both leaf producers.
			TutorialShowLeafCounter();

			if (_tipSegmentButtons != null)
			{
				_tipSegmentButtons.Enabled = false;
				_tipSegmentButtons = null;
			}

			if (_tipKeepAdding != null)
			{
				_tipKeepAdding.Enabled = false;
				_tipKeepAdding = null;
			}

			_launchButton.OnClickAction = LaunchBattlepillar;

			if (_tipLaunchButton != null)
			{
				_tipLaunchButton.Enabled = false;
				_tipLaunchButton = null;
				_tipLaunchUp = false;
			}

			_productionUpgradeButton.SetState("default");

			if (_tipProductionButton != null)
			{
				_tipProductionButton.Enabled = false;
				_tipProductionButton = null;
				_tipProducitonUp = false;
			}

			if (_tipMoreLeaves != null)
			{
				_tipMoreLeaves.Enabled = false;
				_tipMoreLeaves = null;
			}

			if (_tipSwipePinch != null)
			{
				_tipSwipePinch.Enabled = false;
				_tipSwipePinch = null;
			}

			if (_tipSendMore != null)
			{
				_tipSendMore.Enabled = false;
				_tipSendMore = null;
				_tipSendMoreUp = false;
			}

			(Battlefield as PlayerVsAIGameState).HideTutorialSkip();
			EnableTopControls();
			_tutorial = false;
			_saveGameManager.TipsShown.Add(Tips.Tutorial);
			_saveGameManager.NeedsToSave = true;
		}

		/// <summary>
		/// Empty hook called on every Update, after _kb is read and before it is saved to _oldkb.
		/// </summary>
		public virtual void KeyboardShortcuts()
		{
		}

        /// <summary>
        /// The pillar builder draws after the base children. The boss bar and its title draw only
        /// once bosses are set and DrawBossHealth is on.
        /// </summary>
        public override void Draw()
        {
            base.Draw();

			PillarBuilder.Draw();

			if (_bosses != null && BossHealthBar != null && DrawBossHealth)
			{
				BossHealthBar.Draw();
				_bossText.Draw();
			}

			if (_tutorial)
			{
				// Drawn by hand for the same reason they are updated by hand: they are not in the
				// children list.
				if (_tipSegmentButtons != null)
				{
					_tipSegmentButtons.Draw();
				}

				if (_tipKeepAdding != null)
				{
					_tipKeepAdding.Draw();
				}
			}
        }

		/// <summary>
		/// Resets the counters consumed by the segmentButton case. With 4 non-head segments this
		/// gives 3 to add (the highest index into _segmentButtonIndexes), 2 placeholders to skip
		/// and 0 added.
		/// </summary>
		protected override void ApplyNewState()
		{
			_segmentButtonsToAdd = (short) (_segmentButtonIndexes.Count - 1);
			_segmentsToSkip = (short) (6 - _segmentButtonIndexes.Count); 
			_segmentsAdded = 0; 

			base.ApplyNewState();

			float scale = 1f;

			if (_screenManager.ExtraSmallRatio != null)
			{
				scale = _screenManager.ExtraSmallRatio.Value;
			}

			// Each camera control sits beside the minimap at half the minimap width, plus half its
			// own width, plus a 20-unit gap, all divided by the extra-small ratio. Example:
			// minimap 200, control 60, gap 20 and ratio 0.5 give (100 + 30 + 20) / 0.5 = 300, so
			// red gets Left 300 and Right -300, and green the negated pair.
			if (_minimap != null)
			{
				if (_greenCameraControl != null)
				{
					float width = (-_minimap.Width.Value / 2f - _greenCameraControl.WorldRectangle.Width / 2 - new ScreenUnit(20f)) / scale;
					_greenCameraControl.Left = width;
					_greenCameraControl.Right = -width;
				}

				if (_redCameraControl != null)
				{
					float width = (_minimap.Width.Value / 2f + _redCameraControl.WorldRectangle.Width / 2 + new ScreenUnit(20f)) / scale;
					_redCameraControl.Left = width;
					_redCameraControl.Right = -width;
				}
			}
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);

			// Keeps the pillarCost text so Update can rewrite it when the cost changes.
			if (textObject.Type == "pillarCost")
			{
				_pillarCostText = textComponent;
			}

			_stateComponent.Children.Add(textComponent);

			return textComponent;
		}

        /// <summary>
        /// Loads the element file, then picks a component by the child's type name. A null result
        /// means nothing is set up or added to the children. That covers tutorial-only cases
        /// outside the tutorial, features the setup conditions turn off, the two segment tips (set
        /// up here directly), and tipCameraGreen, tipCameraRed and skipButton. Any other unknown
        /// type becomes a plain ElementComponent.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
			float scale = 1f;

			if (Screen.Width < 480f)
			{
				scale = Screen.Width / 480f;
			}
			
			bool xscale = false;
            ElementComponent component = null;
            Element element = _binaryLoader.LoadElement(childElement.File);
            switch (childElement.Type)
            {
				case "tipSegmentButtons":
					if (_tutorial)
					{
						// Unlike the other tips, this one is set up here and left out of the
						// children list, so UpdateTutorial and Draw handle it directly.
						_tipSegmentButtons = new TipBalloonComponent(_game, _languageService.GetString("tipsegmentbuttons"));
						_tipSegmentButtons.Element = element;
						_tipSegmentButtons.ChildElement = childElement;
						_tipSegmentButtons.ParentElement = this;
						_tipSegmentButtons.Setup();
					}
					break;
				case "tipKeepAdding":
					if (_tutorial)
					{
						_tipKeepAdding = new TipBalloonComponent(_game, _languageService.GetString("tipkeepadding"));
						_tipKeepAdding.Element = element;
						_tipKeepAdding.ChildElement = childElement;
						_tipKeepAdding.ParentElement = this;
						_tipKeepAdding.Setup();
					}
					break;
				case "tipLaunchButton":
					if (_tutorial)
					{
						_tipLaunchButton = new TipBalloonComponent(_game, _languageService.GetString("tiplaunchbutton"));
						component = _tipLaunchButton;
					}
					break;
				case "tipLeaves":
					if (_tutorial)
					{
						_tipLeaves = new TipBalloonComponent(_game, _languageService.GetString("tipleaves"));
						component = _tipLeaves;
					}
					break;
				case "tipMoreLeaves":
					if (_tutorial)
					{
						_tipMoreLeaves = new TipBalloonComponent(_game, _languageService.GetString("tutorialleaves3"));
						component = _tipMoreLeaves;
					}
					break;
				case "tipProductionButton":
					if (_tutorial)
					{
						_tipProductionButton = new TipBalloonComponent(_game, _languageService.GetString("tutorialleaves4"));
						component = _tipProductionButton;
					}
					break;
				case "tipSendMore":
					if (_tutorial)
					{
						_tipSendMore = new TipBalloonComponent(_game, _languageService.GetString("tipsendmore"));
						component = _tipSendMore;
					}
					break;
				case "tipSwipePinch":
					if (_tutorial)
					{
						_tipSwipePinch = new ElementComponent(_game);
						component = _tipSwipePinch;
					}
					break;
                case "expendableDropDown":
					if (Battlefield.SetupConditions.AllowAllies)
					{
						component = new ExpendableDropDownComponent(_game, this);
						_expendableDropDown = component as ExpendableDropDownComponent;
					}
                    break;
				// Fills six slots left to right. First come 6 minus the button count as
				// unavailable placeholders, then buttons for _segmentButtonIndexes from last to
				// first, stored from the end of SegmentButtons back to slot 0, so
				// SegmentButtons[i] matches AvailableSegments[_segmentButtonIndexes[i]]. Example
				// with 4 buttons: two placeholders, then buttons in slots 3, 2, 1 and 0. Once all
				// are added, further segmentButton children become placeholders too.
				case "segmentButton":
					if (_segmentButtonsToAdd >= 0)
					{
						if (_segmentsToSkip > 0)
						{
							_segmentsToSkip--;

							component = new ElementComponent(_game);
							component.InitialStateName = "unavailable";
						}
						else
						{
							int index = _segmentButtonIndexes[_segmentButtonsToAdd];

							SegmentStats stats = AvailableSegments[index];

							if (stats.Type != SegmentType.BasicHead)
							{
								component = new SegmentButtonComponent(_game as BattlepillarsGame, this, stats);

								// In the tutorial only gun buttons show, with attention and the
								// tutorial click. Armor and feet buttons are switched to attention
								// later by TutorialSegmentButtonClicked.
								if (_tutorial)
								{
									if (stats.Type == SegmentType.Gun)
									{
										component.InitialStateName = "attention";
										component.OnClickAction = TutorialSegmentButtonClicked;
									}
									else
									{
										component.InitialStateName = "hidden";
									}
								}

								_segmentButtonsToAdd--;
								_segmentsAdded++;

								// At this point _segmentsToSkip is 0, so the slot is the button
								// count minus the buttons added so far.
								SegmentButtons[_segmentButtonIndexes.Count - _segmentsAdded - _segmentsToSkip] = (SegmentButtonComponent)component;
							}
						}
					}
					else
					{
						component = new ElementComponent(_game);
						component.InitialStateName = "unavailable";
					}
                    break;
				case "launchButton":
					component = new LaunchButtonComponent(_game, this);

					// In the tutorial the launch button stays disabled until
					// TutorialShowLeafCounter enables it, and its click goes through the tutorial
					// handler.
					if (_tutorial)
					{
						component.OnClickAction = TutorialLaunchBattlepillar;
						component.DoNotEnableOnSetup = true;
					}
					else
					{
						component.OnClickAction = LaunchBattlepillar;
					}

					_launchButton = component as LaunchButtonComponent;
					break;
				case "productionButton":
					// There is no production button without a leaf producer or in a leaf
					// challenge. ProductionAlert checks for this case.
					if (_playerLeafProducer != null && Battlefield.SetupConditions.BattlefieldMode != BattlefieldMode.LeafChallenge)
					{
						_productionUpgradeButton = new ProductionUpgradeButton(_game, this, Battlefield, _playerLeafProducer);
						component = _productionUpgradeButton;

						if (_tutorial)
						{
							_productionUpgradeButton.InitialStateName = "hidden";
						}
					}
					break;
				case "leafCounter":
					component = new LeafCounterComponent(_game, Battlefield);
					LeafCounter = component as LeafCounterComponent;

					if (_tutorial)
					{
						LeafCounter.InitialStateName = "hidden";
					}

					break;
				case "minimap":
					if (Battlefield.SetupConditions.AllowMinimap)
					{
						_minimap = new MinimapComponent(_game, Battlefield);
						component = _minimap;

						// The minimap and camera controls stay disabled during the tutorial until
						// EnableTopControls runs.
						if (_tutorial)
						{
							component.DoNotEnableOnSetup = true;
						}
					}
					break;
				case "greenCameraControl":
					component = new ElementComponent(_game);

					if (_tutorial)
					{
						component.DoNotEnableOnSetup = true;
					}

					_greenCameraControl = component;
					_greenCameraControl.OnClickAction = ChangeCameraMode;
					break;
				case "redCameraControl":
					component = new ElementComponent(_game);

					if (_tutorial)
					{
						component.DoNotEnableOnSetup = true;
					}

					_redCameraControl = component;
					_redCameraControl.OnClickAction = ChangeCameraMode;
					break;
				// Collectible animations start disabled and stay out of UpdateCollectibleAnims and
				// DrawCollectibleAnims until they are enabled.
				case "collectibleLeafAnim":
					LeafAnim = new CollectibleLeafAnim(_game, this);
					LeafAnim.Enabled = false;

					component = LeafAnim;
					break;
				case "collectibleAppleAnim":
					AppleAnim = new CollectibleAppleAnim(_game);
					AppleAnim.Enabled = false;

					component = AppleAnim;
					break;
				case "collectibleStarfruitAnim":
					StarfruitAnim = new CollectibleStarfruitAnim(_game);
					StarfruitAnim.Enabled = false;

					component = StarfruitAnim;
					break;
				case "tipCameraGreen":
					break;
				case "tipCameraRed":
					break;
				case "skipButton":
					break;
                default:
                    component = new ElementComponent(_game);
                    break;
            }

            // Every created component gets its element data and this class as parent before Setup,
            // then joins _stateComponent.Children.
            if (component != null)
            {

                component.Element = element;
                component.ChildElement = childElement;
                component.ParentElement = this;
                component.Setup();
                if (xscale)
                {

                    component.ScaleX *= scale;
                    component.ScaleY *= scale;
                }
                _stateComponent.Children.Add(component);
            }

            return component;
        }

		/// <summary>
		/// These need the matching collectible child to have been created, as the fields are used
		/// without a null check.
		/// </summary>
		public void ShowLeafAnim(CollectibleLeafComponent leaf)
		{
			LeafAnim.Show(leaf);
		}

		public void ShowAppleAnim(CollectibleAppleComponent apple)
		{
			AppleAnim.Show(apple, true);
		}

		public void ShowStarfruitAnim(CollectibleStarfruitComponent starfruit)
		{
			StarfruitAnim.Show(starfruit, true);
		}

		/// <summary>
		/// The order is apple, starfruit, leaf in both this method and DrawCollectibleAnims, so the
		/// leaf animation draws last.
		/// </summary>
		public void UpdateCollectibleAnims()
		{
			if (AppleAnim != null && AppleAnim.Enabled)
			{
				AppleAnim.Update();
			}

			if (StarfruitAnim != null && StarfruitAnim.Enabled)
			{
				StarfruitAnim.Update();
			}

			if (LeafAnim != null && LeafAnim.Enabled)
			{
				LeafAnim.Update();
			}
		}

		public void DrawCollectibleAnims()
		{
			if (AppleAnim != null && AppleAnim.Enabled)
			{
				AppleAnim.Draw();
			}

			if (StarfruitAnim != null && StarfruitAnim.Enabled)
			{
				StarfruitAnim.Draw();
			}

			if (LeafAnim != null && LeafAnim.Enabled)
			{
				LeafAnim.Draw();
			}
		}

		/// <summary>
		/// During the tutorial the attention state is held back until the production step. Outside
		/// the tutorial it is set whenever the button exists.
		/// </summary>
		public void ProductionAlert()
		{
			if (_productionUpgradeButton != null)
			{
				if (!_tutorial || _tutorialStep >= _tutorialProductionStep)
				{
					_productionUpgradeButton.SetState("attention");
				}
			}
		}

		/// <summary>
		/// The first successful launch at the launch step belongs to the tutorial: it hides the
		/// launch tip, advances the AI builder, reveals the production button with its tutorial
		/// click, delays the next step by one unit and returns. Any later successful launch clears
		/// the send-more tip, sets _twoPillarsLaunched and hands the button to LaunchBattlepillar,
		/// so this handler is not called again. A failed launch changes nothing.
		/// </summary>
		public virtual void TutorialLaunchBattlepillar(ElementComponent sender)
		{
			bool launched = PillarBuilder.LaunchBattlepillar();

			if (launched)
			{
				if (_tutorial)
				{
					if (_tutorialStep == _tutorialLaunchStep)
					{
						_tipLaunchButton.SetState("default");
						_tipLaunchButton.Enabled = false;
						_tipLaunchUp = false;

						var pai = Battlefield as PlayerVsAIGameState;
						if(pai != null) pai.AdvanceAIPillarBuilder();

						_productionUpgradeButton.SetState("appear");

						_productionUpgradeButton.OnClickAction = TutorialProductionButtonClicked;

						_tutorialCue = _tutorialCounter + 1f;
						_tutorialStep++;
						return;
					}
				}

				if (_tipSendMoreUp)
				{
					if (_tipSendMore != null)
					{
						_tipSendMore.SetState("disappear");
						_tipSendMoreUp = false;
					}
				}

				_twoPillarsLaunched = true;

				_launchButton.OnClickAction = LaunchBattlepillar;
			}
		}

		/// <summary>
		/// Enables the controls that were kept disabled during the tutorial, then lets the
		/// battlefield accept control.
		/// </summary>
		public virtual void EnableTopControls()
		{
			if (_minimap != null)
			{
				_minimap.Enabled = true;
			}

			if (_greenCameraControl != null)
			{
				_greenCameraControl.Enabled = true;
			}

			if (_redCameraControl != null)
			{
				_redCameraControl.Enabled = true;
			}

			Battlefield.EnableControl();
		}

		public virtual void LaunchBattlepillar(ElementComponent sender)
		{
			PillarBuilder.LaunchBattlepillar();
		}

        /// <summary>
        /// Each button toggles its follow mode. Clicking it when not selected follows that side and
        /// stops free movement; clicking it again returns to free mode with both buttons
        /// unselected. Any sender other than the green control takes the red branch.
        /// </summary>
        public void ChangeCameraMode(ElementComponent sender)
        {
			//Green was clicked
            if (sender == _greenCameraControl)
            {
				if (Battlefield.CameraControlMode != CameraMode.FollowPlayer)
                {
					Battlefield.CameraControlMode = CameraMode.FollowPlayer;
					
					_greenCameraControl.SetState("greenSelected");
					_redCameraControl.SetState("red");

					Battlefield.CameraControl.MoveFreely = false;
                }
                else
                {
					Battlefield.CameraControlMode = CameraMode.Free;

					_greenCameraControl.SetState("green");
					_redCameraControl.SetState("red");
                }
            }
			//Red was clicked
            else
            {
				if (Battlefield.CameraControlMode != CameraMode.FollowAI)
                {
					Battlefield.CameraControlMode = CameraMode.FollowAI;
					
					_greenCameraControl.SetState("green");
					_redCameraControl.SetState("redSelected");

					Battlefield.CameraControl.MoveFreely = false;
                }
                else
                {
					Battlefield.CameraControlMode = CameraMode.Free;

					_greenCameraControl.SetState("green");
					_redCameraControl.SetState("red");
                }
            }
        }

		/// <summary>
		/// Resets only the button visuals; the camera mode is left as it is.
		/// </summary>
		public void ResetCameraButton()
		{
			if (_greenCameraControl != null)
			{
				_greenCameraControl.SetState("green");
			}
			if (_redCameraControl != null)
			{
				_redCameraControl.SetState("red");
			}
		}

		public virtual void ShowLeafGain(int amount)
		{
			LeafCounter.ShowLeafGain(amount);
		}

		/// <summary>
		/// Each click on a button carrying this action advances one step. At step 0 the armor
		/// buttons get attention and this action, and at step 1 the feet buttons do. The next click
		/// clears every tutorial action and attention state and moves to step 3, where
		/// UpdateTutorial takes over.
		/// </summary>
		public void TutorialSegmentButtonClicked(ElementComponent e)
		{
			switch (_tutorialStep)
			{
				case 0:
					if (_tipSegmentButtons != null)
					{
						// Dropping the reference stops UpdateTutorial and Draw from handling this
						// tip.
						_tipSegmentButtons = null;
					}

					if (_tipKeepAdding != null)
					{
						_tipKeepAdding.SetState("appear");
					}

					foreach (var button in SegmentButtons)
					{
						if (button != null && button.SegmentStats.Type == SegmentType.Armor)
						{
							button.OnClickAction = TutorialSegmentButtonClicked;
							button.SetState("attention");
						}
					}

					_tutorialStep++;
					break;
				case 1:
					foreach (var button in SegmentButtons)
					{
						if (button != null && button.SegmentStats.Type == SegmentType.Feet)
						{
							button.OnClickAction = TutorialSegmentButtonClicked;
							button.SetState("attention");
						}
					}
					_tutorialStep++;
					break;
				default:
					if (_tipKeepAdding != null)
					{
						_tipKeepAdding = null;
					}

					foreach (var button in SegmentButtons)
					{
						if (button != null)
						{
							button.OnClickAction = null;

							if (button.IsState("attention"))
							{
								button.SetState("default");
							}
						}
					}
					_tutorialStep++;
					break;
			}
		}

		/// <summary>
		/// Acts only at the production step while its tip exists, so a second click does nothing.
		/// It detaches itself, delays the next step by one unit and records the tip as shown.
		/// </summary>
		public void TutorialProductionButtonClicked(ElementComponent e)
		{
			if (_tutorialStep == _tutorialProductionStep)
			{
				if (_tipProductionButton != null)
				{
					_productionUpgradeButton.OnClickAction = null;

					_tutorialCue = _tutorialCounter + 1f;

					_tutorialStep++;

					if (_tipProducitonUp)
					{
						_tipProductionButton.SetState("default");
					}

					_saveGameManager.TipsShown.Add(Tips.ProductionButton);
					_saveGameManager.NeedsToSave = true;
					_tipProductionButton = null;
					_tipProducitonUp = false;
				}
			}
		}

		/// <summary>
		/// Called from step 4 and from SkipTutorial. In a PlayerVsAI battle both leaf producers are
		/// unpaused here.
		/// </summary>
		public void TutorialShowLeafCounter()
		{
			_launchButton.Enabled = true;
			if (!LeafCounter.IsState("appear"))
			{
				LeafCounter.SetState("appear");
			}

			var pais = Battlefield as PlayerVsAIGameState;
			if(pais != null)
			{
				pais.Team1LeafProducer.Paused = false;
				pais.Team2LeafProducer.Paused = false;
			}
		}

		/// <summary>
		/// Until this is called, Update and Draw skip the boss bar even when the bar exists.
		/// </summary>
		public void SetBoss(List<BossComponent> bosses)
		{
			_bosses = bosses;
		}
    }
}
