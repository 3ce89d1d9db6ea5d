/*
 * Skin selection menu built around a SkinSelectCarousel, with text boxes for the selected skin's
 * name and description. An info button opens a details popup. The popup toggles PopUpPaused, and
 * while it is set only the popup updates and a dark overlay covers the menu. The Back key triggers
 * the back button. On short screens, the info button, the name and description boxes and the
 * "menulog" sprite are scaled down by _smallResScaleMod.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class SkinSelectMenuComponent : ElementComponent
	{
		#region Fields
		
		private LanguageService _languageService;
		public SkinSelectGameState _skinSelectGameState;

		private TextObjectComponent _titleBox;
		private string _titleText;
		private TextObjectComponent _nameBox;
		private string _nameText;
		private TextObjectComponent _descriptionBox;
		private string _descriptionText;

		private float _smallResScaleMod = 1f;

		private SkinSelectCarousel _skinCarousel;
		private ElementComponent _backButton;
		private ElementComponent _infoButton;
		private SkinSelectDetailsPopUpComponent _details;

		public bool PopUpPaused = false;
		private Texture2D _debug;
		
		#endregion Fields

		#region Constructor

		public SkinSelectMenuComponent(BattlepillarsGame game, SkinSelectGameState skinSelectGameState)
			: base(game)
		{
			_skinSelectGameState = skinSelectGameState;
			_languageService = _game.Services.GetService<LanguageService>();

			_titleText = _languageService.GetString("upgrademenuskinstab");

			if (Screen.Height < new ScreenUnit(600f))
			{
				// For example, Screen.Height / Screen.Scale of 540 gives 540 / 640 * 0.9, about
				// 0.76.
				_smallResScaleMod = Screen.Height / Screen.Scale / 640f * 0.9f;
			}
		}
		
		#endregion Constructor

		public override void Setup()
		{
			base.Setup();
			_skinCarousel = new SkinSelectCarousel(_game, this);
			_skinCarousel.Setup();
			_debug = _contentLoader.GetDebugTexture();
			_skinCarousel.Update();
		}

		public void PopUpPause()
		{
			// Toggles, so the same call both opens and closes the paused mode.
			PopUpPaused = !PopUpPaused;
		}

		public override void Update()
		{
			if (!PopUpPaused)
			{
				base.Update();
				_skinCarousel.Update();
				if (_infoButton != null) _infoButton.Update();
				
				// Relies on a "backButton" child having been created in CreateChildElement.
				if (_inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
				{
					_backButton.OnClick();
				}
			}
			else if (_details != null)
			{
				_details.Update();
			}
		}

		public override void Draw()
		{
			base.Draw();
			_skinCarousel.Draw();
			if (_infoButton != null) _infoButton.Draw();

			// The overlay is drawn over the carousel and info button but before the details, so
			// the popup stays visible above it.
			if (PopUpPaused)
			{
				_spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
			}
			if (_details != null) _details.Draw();
		}

		protected override void ApplyNewState()
		{
			base.ApplyNewState();
			// After any state change, the name and description are refreshed from the carousel's
			// current selection.
			SetSelectedItem(_skinCarousel.SelectedElement);
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent e = null;
			Element el = _binaryLoader.LoadElement(childElement.File);
			switch (childElement.Type)
			{
				// Spinner children produce nothing and return null.
				case "spinner":
					break;
				// The info button is set up and returned early, outside the state's children and
				// child list, so Update and Draw handle it directly.
				case "info":
					e = new ElementComponent(_game as BattlepillarsGame);
					e.OnClickFinishedAction = ShowInfo;
					e.ChildElement = childElement;
					e.Element = el;
					e.ParentElement = this;
					e.Setup();
					_infoButton = e;
					_infoButton.ScaleX *= _smallResScaleMod;
					_infoButton.ScaleY *= _smallResScaleMod;
					return e;
				case "backButton":
					e = new ElementComponent(_game as BattlepillarsGame);
					// Clicking back hands control to the game state's Back.
					e.OnClickFinishedAction = _skinSelectGameState.Back;
					_backButton = e;
					break;
				case "details":
					// Kept so that ShowInfo and the paused Update and Draw can reach the popup.
					e = new SkinSelectDetailsPopUpComponent(this._game as BattlepillarsGame);
					_details = e as SkinSelectDetailsPopUpComponent;
					break;

				default:
					e = new ElementComponent(_game as BattlepillarsGame);
					break;
			}
			
			if (e != null)
			{
				e.ChildElement = childElement;
				e.Element = el;
				e.ParentElement = this;
				e.Setup();

				_stateComponent.Children.Add(e);
				_childElementComponents.Add(e);
			}
			return e;
		}

		public void SkinsTab(ElementComponent element)
		{
			// The cleared boxes are refilled at once by SetSelectedItem below; only the title text
			// stays as set here.
			_nameBox.SetText(string.Empty);
			_descriptionBox.SetText(string.Empty);
			_titleBox.SetText(_titleText);

			SetSelectedItem(_skinCarousel.SelectedElement);
		}

		public void SetSelectedItem(ElementComponent selected)
		{
			SkinSelectButtonComponent ssbc = selected as SkinSelectButtonComponent;
			// A null selection, or one that is not a skin button, blanks both texts.
			if (ssbc == null)
			{
				_nameText = string.Empty;
				_descriptionText = string.Empty;
			}
			else
			{
				Skin skin = ssbc.Skin;
				// The lowercased skin name is the key for the name; the same key prefixed with
				// "skindescription" is the key for the description.
				string skinname = skin.ToString().ToLower();
				_nameText = _languageService.GetString(skinname);
				_descriptionText = _languageService.GetString("skindescription" + skinname);
			}

			// The texts are cached first, so boxes created later by CreateTextObject start with
			// the current selection.
			if (_nameBox != null)
			{
				_nameBox.SetText(_nameText);
			}

			if (_descriptionBox != null)
			{
				_descriptionBox.SetText(_descriptionText);
			}
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			TextObjectComponent toc = _builder.CreateTextComponent(textObject, this);
			// The title box gets a fixed brown colour; text objects not matched by any type are
			// drawn white.
			if (textObject.Type == "upgradeText")
			{
				_titleBox = toc;
				_titleBox.SetText(_titleText);
				toc.Color = new Color(80, 50, 12);
			}
			else if (textObject.Type == "nameBox")
			{
				_nameBox = toc;
				_nameBox.SetText(_nameText);
				_nameBox.ScaleX *= _smallResScaleMod;
				_nameBox.ScaleY *= _smallResScaleMod;
			}
			else if (textObject.Type == "descriptionBox")
			{
				_descriptionBox = toc;
				_descriptionBox.SetText(_descriptionText);
				_descriptionBox.ScaleX *= _smallResScaleMod;
				_descriptionBox.ScaleY *= _smallResScaleMod;
			}
			else
			{
				toc.Color = Color.White;
			}
			_stateComponent.Children.Add(toc);
			return toc;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			SpriteComponent spriteComponent = _builder.CreateSpriteComponent(sprite, this);
			switch (sprite.Type)
			{
				case "menulog":
					spriteComponent.ScaleX *= _smallResScaleMod;
					spriteComponent.ScaleY *= _smallResScaleMod;
					break;
			}
			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}

		public void ShowInfo(ElementComponent sender)
		{
			// With nothing selected, the popup does not open and the menu stays unpaused.
			if (_skinCarousel.SelectedElement != null)
			{
				PopUpPause();
				_details.Show(_skinCarousel.SelectedElement as SkinSelectButtonComponent);
			}
		}
	}
}
