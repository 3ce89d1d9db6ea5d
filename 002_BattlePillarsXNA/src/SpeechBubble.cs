// The XNA Framework
using Microsoft.Xna.Framework;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class SpeechBubble : ElementComponent
	{
		private LanguageService _languageService = null;
		private UnitComponent _speaker = null;
		private TextObjectComponent _textComponent = null;
		private string _text = null;

		public SpeechBubble( JalrezaGame game )
			:base( game )
		{
			_languageService = (LanguageService)_game.Services.GetService( typeof( LanguageService ) );
		}

		public override void Update ()
		{
			if( _speaker != null )
			{
				// Centres the bubble on the speaker's face position, widened by one segment, and
				// sits it just above the speaker's top edge, drawn one step in front of the
				// speaker. Without a speaker, nothing is updated or drawn.
				Left = _speaker.FaceX - ( ( WorldRectangle.Width + Constants.SegmentSize ) / 2f );
				Top = _speaker.Top - ( WorldRectangle.Height );
				DrawOrder = _speaker.DrawOrder + 1;

				base.Update();
			}
		}

		public override void Draw()
		{
			if( _speaker != null )
			{
				base.Draw();
			}
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent newTextObject = _builder.CreateTextComponent( textObject, this );
			_textComponent = newTextObject;

			// Show may run before the text object exists, so the stored localized text is applied
			// once the object is created.
			if( !string.IsNullOrEmpty( _text ) )
			{
				_textComponent.SetText( _text );
			}

			_stateComponent.Children.Add( newTextObject );

			return newTextObject;
		}

		public void Show( UnitComponent unit, string textKey )
		{
			_text = _languageService.GetString( textKey );
			_speaker = unit;
			SetState( "appear" );
		}

		public void Hide()
		{
			// Only a bubble that has left the default state plays the disappear animation.
			if( !IsState( "default" ) )
			{
				SetState( "disappear" );
			}
		}
	}
}
