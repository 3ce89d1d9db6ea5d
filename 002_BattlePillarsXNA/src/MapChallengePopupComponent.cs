/*
 * Shows a level's bonus challenge in a balloon over the level preview, opening and closing it with
 * a toggle. ShowHide chooses the level and its challenge type, which picks the state that follows
 * "appear". It also pauses or resumes the preview. As each state is built, the Create* overrides
 * fill challenge-specific texts. They also gather segment sprites, and ApplyNewState then rescales
 * them and spreads them evenly around the centre. The segments are named through ButtonImage,
 * whose counter must be reset before each rebuild.
 */
using System;
using System.Collections.Generic;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class MapChallengePopupComponent : ElementComponent
	{
		private LevelPreviewComponent _levelPreview;
		private SaveGameManager _saveGameManager;
		private LanguageService _languageService;
		public ChallengeType Challenge;
		private string _goToState;
		private List<SpriteComponent> _segments;
		private int _segmentCounter;
		public short Level;
		
		public MapChallengePopupComponent(BattlepillarsGame game, LevelPreviewComponent levelPreview)
			:base(game)
		{
			_languageService = game.Services.GetService<LanguageService>();
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			this.ElementFile = "bonusballoon";
			
			_levelPreview = levelPreview;
			_segments = new List<SpriteComponent>();
		}
		
		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent component;
			var element = _binaryLoader.LoadElement(childElement.File);
			
			component = new ElementComponent(this._game);
			component.Element = element;
			component.ChildElement = childElement;
			component.ParentElement = this;

			switch(childElement.Type)
			{
			case "confirmbutton":
				component.OnClickAction = this.Close;
				break;
				
			case "pillar":
				// The pillar starts in a state named by the absolute challenge size, so a size of
				// -3 gives "segment3".
				component.InitialStateName = "segment" + Math.Abs(Constants.GetChallengeSize(Level));
				break;
			}

			_stateComponent.Children.Add(component);
			component.Setup();
			return component;
		}
		
		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			var component = _builder.CreateSpriteComponent(sprite, this);
			List<SegmentType> challengeSegments = Constants.GetChallengeSegment(Level);
			
			if (sprite.Type == "segment")
			{
				//Setando o evento antes de criar o component evita ter que atualizar o component,
				//mas nesse caso o calculo de dimensao fica bugado, entao nao atualiza
				if (challengeSegments.Count > _segments.Count && _segmentCounter < challengeSegments.Count)
				{
					component.TextureRenamer = ButtonImage;
					_segments.Add(component);
				}
				else
				{
					return component;
				}
			}
			_stateComponent.Children.Add(component);
			component.Setup();
			return component;
		}
		
		/// <summary>
		/// The nth call names the texture for the nth challenge segment, using the player's level
		/// for that segment type. Levels above 3 map to prestige art: level 5 gives
		/// "button_&lt;segment&gt;_lv2_prestige".
		/// </summary>
		public string ButtonImage(string texture)
		{
			_segmentCounter++;
			var segmentType = Constants.GetChallengeSegment(Level)[_segmentCounter - 1];
			var segment = segmentType.ToString().ToLower();
			var level = _saveGameManager.GetPlayerSegmentLevel(segmentType);
			
			if (level > 3)
			{
				level -= 3;
				return "button_" + segment + "_lv" + level + "_" + "prestige";
			}
			
			return "button_" + segment + "_lv" + level;
		}
		
		public override void Setup ()
		{
			base.Setup();
			
			// Cancels the parent's scale so the popup draws at its own size; a parent scale of 0.5
			// gives 2.
			this.ScaleX = this.ScaleY = 1/ParentElement.ScaleX;
		}
		
		protected override void ApplyNewState()
		{
			// The counter and list are cleared before base.ApplyNewState rebuilds the sprites, so
			// ButtonImage starts again at the first segment.
			_segmentCounter = 0;
			_segments.Clear();
			
			base.ApplyNewState();
			
			//Aqui posiciona as pillars
			float start = 0;
			// Offsets are centred on zero: with 3 segments, start - end gives -1, 0 and 1.
			float end = (_segments.Count - 1) / 2f;
			foreach(var component in _segments)
			{
				//Como esse calculo depende do Width das pilars tem que estar dentro ou depois do
				//ApplyNewState, mesmo pra resolver isso tem que fazer calculo pra cada pillar
				//pra nao quebrar a referencia do parent
				if (_segments.Count > 4)
				{
					// With more than four segments, each is shrunk so that 8 segments get a scale
					// of 0.5, spaced by a factor of 7.5/(8*0.2+2.4) = 1.875.
					component.ScaleX = component.ScaleY = 4f / _segments.Count;
					component.OriginX = .5f;
					component.OriginY = .5f;
					component.CalculateRenderGeometry();
					component.Left = (start - end) * component.Width.Value * component.ScaleX * (7.5f/(_segments.Count * 0.2f + 2.4f));
					
				}
				else
				{
					// With four or fewer segments, the spacing factor is 7.5/(n*0.5+1.5), so 3
					// segments give 2.5.
					component.Left = (start - end) * component.Width.Value * (7.5f/(_segments.Count * 0.5f + 1.5f));
				}
				
				start++;
			}
		}
		
		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			var component = _builder.CreateTextComponent(textObject, this);
			
			switch(Challenge)
			{
			case ChallengeType.Time:
				if (textObject.Type == "time")
				{
					component.SetText(Constants.GetChallengeTime(Level).ToString(@"m\:ss"), false);
				}
				break;

			case ChallengeType.Size:
				if (textObject.Type == "segments")
				{
					string tip;
					var size = Constants.GetChallengeSize(Level);
					// A negative size means "at most" and a positive one "at least". The absolute
					// value fills <X>, so -4 reads as at most 4.
					if (size < 0)
					{
						tip = _languageService.GetString("atmost");
					}
					else
					{
						tip = _languageService.GetString("atleast");
					}
					var segments = _languageService.GetString("segments");
					segments = segments.Replace("<PARAM>", tip);
					segments = segments.Replace("<X>", Math.Abs(size).ToString());
					component.SetText(segments, false);
				}
				break;

			case ChallengeType.Leaf:
				if (textObject.Type == "leaves")
				{
					component.SetText(Constants.GetChallengeLeaf(Level).ToString(), false);
				}
				// In Portuguese, the "scaleDown" text is shrunk to 0.7 and shifted right.
				if (textObject.Type == "scaleDown" 
				    && _languageService.Culture == Culture.Portuguese)
				{
					component.ScaleX = component.ScaleY = .7f;
					component.Left += new ScreenUnit(40);
				}
				break;

			case ChallengeType.Production:
				if (textObject.Type == "levels")
				{
					component.SetText(Constants.GetChallengeProduction(Level).ToString(), false);
				}
				break;

			case ChallengeType.Collect:
				var collect = Constants.GetChallengeCollect(Level);
				if (textObject.Type == "leaves")
				{
					component.SetText(Math.Abs(collect).ToString(), false);
				}
				else if (textObject.Type == "tip")
				{
					string tip;
					// Collect uses the same sign rule: a negative value means a maximum, and its
					// absolute value is shown.
					if(collect < 0)
					{
						tip = _languageService.GetString("amaximumof");
					}
					else
					{
						tip = _languageService.GetString("atleast");
					}
					component.SetText(_languageService.GetString("bonuschallengecollect").Replace("<PARAM>", tip), false);
				}
				break;
			}
			
			_stateComponent.Children.Add(component);
			
			return component;
		}
		
		public void ShowHide(short level = 0)
		{
			Enabled = true;
			// A level of 0 keeps the current level and challenge, as when Update closes the popup
			// with the Back key.
			if (level != 0)
			{
				Level = level;
				Challenge = Constants.GetLevelChallenge(Level);

				switch(Challenge)
				{
				case ChallengeType.Collect:
					_goToState = "collect";
					break;
				case ChallengeType.Leaf:
					_goToState = "leaves";
					break;
				case ChallengeType.Production:
					_goToState = "production";
					break;
				case ChallengeType.Segment:
					_goToState = "segment";
					break;
				case ChallengeType.Size:
					_goToState = "size";
					break;
				case ChallengeType.Time:
					_goToState = "time";
					break;
				}
			}
			
			// Opening pauses the preview and closing resumes it; the preview reads Paused to
			// decide whether to update itself or only this popup.
			if (CurrentState.Name == "default")
			{
				SetState("appear");
				_levelPreview.Paused = true;
			}
			else
			{
				SetState("disappear");
				_levelPreview.Paused = false;
			}
		}
		
		public void Close(ElementComponent element)
		{
			// Does nothing when already in "default", so repeated confirm clicks or the preview's
			// own close are harmless.
			if (CurrentState.Name != "default")
			{
				SetState("disappear");
				_levelPreview.Paused = false;
			}
		}
		
		public override void Update ()
		{
			// Back closes an open popup through the ShowHide toggle.
			if (CurrentState != null && CurrentState.Name != "default" && _inputManager.IsKeyJustPressed(Keys.Back))
			{
				ShowHide();
			}
			
			base.Update();
			
			if (CurrentState != null && _stateComponent.Finished)
			{
				// When "appear" ends, the popup moves to the state of its challenge type.
				if (CurrentState.Name == "appear")
				{
					SetState(_goToState);
				}
			}
		}
	}
}
