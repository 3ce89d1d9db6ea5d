/*
 * Shows a popup for a reward skin on top of a parent that must be a StageMenuComponent, and pauses
 * that menu while the popup is up. Show stores the skin, enables the component and plays the
 * "appear" state. Close is wired to the confirm button; it unpauses the menu and plays
 * "disappear". Sprites are dropped or renamed according to the current skin. Update keeps the menu
 * paused in every named state except "disappear", and disables the popup once it is back in
 * "default".
 */
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class NewSkinPopupComponent : ElementComponent
	{
		#region "Fields"

		StageMenuComponent _stageMenu;
		/// <summary>
		/// Show replaces this value, so sprite filters, texture renamers and the tip text all read
		/// whichever skin is set when they run.
		/// </summary>
		public Skin Skin;
		#endregion

		#region "Constructors"

		public NewSkinPopupComponent (BattlepillarsGame game, Skin skin)
			: base (game)
		{
			Skin = skin;
		}

		#endregion

		#region Setup

		public override void Setup ()
		{
			// Show, Close and Update all use _stageMenu, so Setup must run first. It throws if the
			// parent is not a StageMenuComponent.
			_stageMenu = this.ParentElement as StageMenuComponent;
			if (_stageMenu == null)
				throw new System.Exception ("Parent Element must be a StageMenuComponent");

			base.Setup ();
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent component;

			Jalreza.Core.Element element = _binaryLoader.LoadElement (childElement.File);

			switch (childElement.Type) {
			case "confirmbutton":
				component = new ElementComponent (_game as BattlepillarsGame);
				// Only the confirm button gets a click action, and that action closes the popup;
				// every other child type is a plain ElementComponent.
				component.OnClickAction = Close;
				break;
			default:
				component = new ElementComponent (_game as BattlepillarsGame);
				break;
			}
			component.Element = element;
			component.ChildElement = childElement;
			component.ParentElement = this;
			component.Setup ();
			_stateComponent.Children.Add (component);
			_childElementComponents.Add (component);

			return component;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			// Returning null drops the sprite, so "cool" sprites never appear here, and helmet,
			// mouth or eyes sprites are dropped for skins in the matching Constants list.
			if (sprite.Type == "cool")
				return null;

			if (sprite.Type == "helmet" && Constants.NoHelmetSkins.Contains (this.Skin)) {
				return null;
			}

			if (sprite.Type == "mouth" && Constants.NoMouthSkins.Contains (this.Skin)) {
				return null;
			}

			if (sprite.Type == "eyes" && Constants.NoEyesSkins.Contains (this.Skin)) {
				return null;
			}

			SpriteComponent component = new SpriteComponent (_game, sprite, this);

			/* Determine team from sprite type */
			if ((sprite.Type == "body") || (sprite.Type == "head"))
				component.TextureRenamer = TeamSprite;
			else if (sprite.Type == "eyes")
				component.TextureRenamer = EyesName;


			component.Setup ();

			_stateComponent.Children.Add (component);

			return component;
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent component = _builder.CreateTextComponent (textObject, this);

			if (textObject.Type == "tip") {
				// The key is built from the lowercased skin name, so Skin.Alien looks up
				// "skinrewardalien".
				component.SetText (_game.Services.GetService<LanguageService> ().GetString ("skinreward" + this.Skin.ToString ().ToLower ()));
			}

			_stateComponent.Children.Add (component);

			return component;
		}

		public string TeamSprite (string texture)
		{
			return Constants.GetTeamSprite (Skin, texture);
		}

		public string EyesName (string texture)
		{
			// Only the Alien skin changes the eyes texture, for example "eyes" becomes
			// "eyes_alien"; every other skin returns the name unchanged.
			switch (Skin) {
			case Skin.Alien:
				texture += "_alien";
				break;
			}

			return texture;
		}

		public void Show (Skin skin)
		{
			_stageMenu.Paused = true;
			Skin = skin;
			Enabled = true;
			SetState ("appear");
		}

		public void Close (ElementComponent sender = null)
		{
			_stageMenu.Paused = false;
			SetState ("disappear");
		}
		#endregion

		#region "Game Loop"

		public override void Update ()
		{
			base.Update ();
			// A null CurrentState skips this check and falls through to the else branch below,
			// which unpauses the menu.
			if ((CurrentState != null) && (CurrentState.Name == "default")) {
				Enabled = false;
				return;
			}

			// This re-pauses the menu on each update in any other state, so a menu unpaused
			// elsewhere is paused again while the popup shows.
			if ((CurrentState != null) && (CurrentState.Name != "disappear")) {

				if (!_stageMenu.Paused)
					_stageMenu.Paused = true;
			} else {
				_stageMenu.Paused = false;
			}
		}

		#endregion
	}
}
