/*
 * Shows a balloon pop-up that explains the bonus challenge for the current battlefield level.
 * Setup maps the ChallengeType to the name of a detail state. ShowHide switches between appear and
 * disappear and calls the pause menu's Pause on every switch. Update moves from appear to the
 * detail state once the appear animation has finished. When a state is applied, CreateSprite
 * collects the segment sprites, ButtonImage gives each one a texture by a running counter, and
 * ApplyNewState spaces them in a centred row. CreateTextObject fills texts with the level's
 * challenge values from Constants.
 */
using System;
using System.Collections.Generic;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class BonusChallengePopUpComponent : ElementComponent
    {
        PauseMenuComponent _pauseMenu;
        /// <summary>
        /// Public so callers can read it. It picks both the detail state entered after appear and
        /// which text objects CreateTextObject fills.
        /// </summary>
        public ChallengeType Challenge;
        BattlefieldGameState _battlefield;
        /// <summary>
        /// Segment sprites accepted for the current state. ApplyNewState clears the list and then
        /// lays these sprites out.
        /// </summary>
        List<SpriteComponent> _segments;
        /// <summary>
        /// Counts the ButtonImage calls made for the current state, so it is the index of the next
        /// segment type to use. CreateSprite also uses it as a limit.
        /// </summary>
        int _segmentCounter = 0;
        /// <summary>
        /// Set in Setup. If Challenge matches no case it stays null, and Update would then pass
        /// null to SetState.
        /// </summary>
        string _goToState;

        SaveGameManager _saveGameManager;
        LanguageService _languageService;

        public BonusChallengePopUpComponent(BattlepillarsGame game, BattlefieldGameState battlefield, PauseMenuComponent pauseMenu, ChallengeType challenge) : base(game)
        {
            _languageService = _game.Services.GetService<LanguageService>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _battlefield = battlefield;
            // ElementFile is set in the constructor so that it is in place before Setup loads the
            // element.
            ElementFile = "bonusballoon";
            Challenge = challenge;
            _pauseMenu = pauseMenu;
            _segments = new List<SpriteComponent>();
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent;
            Element element = _binaryLoader.LoadElement(childElement.File);
            childElementComponent = new ElementComponent(_game)
            {
                Element = element,
                ChildElement = childElement,
                ParentElement = this
            };

            switch (childElement.Type)
            {
                // The confirm button toggles the balloon through ShowHide.
                case "confirmbutton":
                    childElementComponent.OnClickAction = ShowHide;
                    break;
                case "pillar":
                    // The challenge size is signed: negative means an upper bound. The pillar
                    // state uses its magnitude, so a size of -3 selects "segment3".
                    childElementComponent.InitialStateName = "segment" + Math.Abs (Constants.GetChallengeSize (_battlefield.SetupConditions.Level));
                    break;
            }

            _stateComponent.Children.Add(childElementComponent);
            childElementComponent.Setup();
            return childElementComponent;
        }

        /// <summary>
        /// Segment sprites are only kept while fewer have been collected than the level has segment
        /// types. Extra segment sprites are returned without being added to the state's children or
        /// set up.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent;
            List<SegmentType> segments = Constants.GetChallengeSegment(_battlefield.SetupConditions.Level);
            spriteComponent = _builder.CreateSpriteComponent(sprite, this);
            if (sprite.Type == "segment")
            {
                if (segments.Count > _segments.Count && _segmentCounter < segments.Count)
                {
                    // The renamer defers the choice of texture to ButtonImage, which takes the
                    // next segment type each time it runs.
                    spriteComponent.TextureRenamer = ButtonImage;
                    _segments.Add(spriteComponent);
                }
                else
                {
                    return spriteComponent;
                }
            }
            _stateComponent.Children.Add(spriteComponent);
            spriteComponent.Setup();
            return spriteComponent;
        }

        /// <summary>
        /// Each call advances the counter and reads the level's segment list at counter - 1, so
        /// consecutive calls walk the list in order. More calls than list entries would index past
        /// its end. Saved levels above 3 are prestige tiers: level 5 of type X gives
        /// "button_x_lv2_prestige", while level 2 gives "button_x_lv2".
        /// </summary>
        public string ButtonImage(string texture)
        {
            _segmentCounter++;
            SegmentType segment = Constants.GetChallengeSegment(_battlefield.SetupConditions.Level)[_segmentCounter - 1];
            string typeString = segment.ToString().ToLower();
            int level = _saveGameManager.GetPlayerSegmentLevel(segment);
            if (level > 3)
            {
                level -= 3;
                return ("button_" + typeString + "_lv" + level + "_prestige");
            }
            return ("button_" + typeString + "_lv" + level);
        }

        public override void Setup()
        {
            base.Setup();
            // Runs after base.Setup. It only records the target state, which Update enters after
            // the appear animation.
            switch (Challenge)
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

        /// <summary>
        /// The counter and list are reset before base.ApplyNewState, and the layout runs after it.
        /// This depends on the new state's sprites being created through CreateSprite during that
        /// base call, so the segments are gathered fresh for each state.
        /// </summary>
        protected override void ApplyNewState()
        {
            _segmentCounter = 0;
            _segments.Clear();
            base.ApplyNewState();
            float i = 0;
            // Centres the indices around zero. With 3 segments the offset is 1, so the positions
            // are -1, 0 and 1 times the spacing.
            float offset = (_segments.Count - 1) / 2f;
            foreach (SpriteComponent segment in _segments)
            {
                if (_segments.Count > 4)
                {
                    // Beyond four segments the row shrinks: with 6 segments the scale is 4/6 ≈
                    // 0.67 and the spacing factor is 7.5 / (1.2 + 2.4) ≈ 2.08. The origin is
                    // centred and the geometry is recalculated before Width is read.
                    segment.ScaleX = segment.ScaleY = 4.0f / _segments.Count;
                    segment.OriginX = 0.5f;
                    segment.OriginY = 0.5f;
                    segment.CalculateRenderGeometry();
                    segment.Left = (i - offset) * segment.Width.Value * segment.ScaleX * (7.5f / ((_segments.Count * 0.2f) + 2.4f));
                }
                else
                {
                    // Up to four segments keep their scale. With 3 segments the factor is 7.5 /
                    // (1.5 + 1.5) = 2.5 widths between centres.
                    segment.Left = (i - offset) * segment.Width.Value * (7.5f / ((_segments.Count * 0.5f) + 1.5f));
                }
                i++;
            }
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent;

            // Only the text types that belong to the current challenge are overwritten. Every
            // other text object keeps the text it was loaded with.
            textObjectComponent = _builder.CreateTextComponent(textObject, this);
            switch (Challenge)
            {
                case ChallengeType.Time:
                    if (textObject.Type == "time")
                    {
                        // The escaped colon prints minutes and two-digit seconds, for example
                        // 1:30.
                        textObjectComponent.SetText(Constants.GetChallengeTime(_battlefield.SetupConditions.Level).ToString(@"m\:ss"));
                    }
                    break;
                case ChallengeType.Size:
                    if (textObject.Type == "segments")
                    {
                        int size = Constants.GetChallengeSize(_battlefield.SetupConditions.Level);
                        string minMax;
                        // A negative size is a maximum. A size of -4 fills <PARAM> with the
                        // "atmost" string and <X> with 4.
                        if (size < 0)
                        {
                            minMax = _languageService.GetString("atmost");
                        }
                        else
                        {
                            minMax = _languageService.GetString("atleast");
                        }
                        string rawText = _languageService.GetString("segments");
                        rawText = rawText.Replace("<PARAM>", minMax);
                        rawText = rawText.Replace("<X>", Math.Abs(size).ToString());
                        textObjectComponent.SetText(rawText);
                    }
                    break;
                case ChallengeType.Leaf:
                    if (textObject.Type == "leaves")
                    {
                        textObjectComponent.SetText(Constants.GetChallengeLeaf(_battlefield.SetupConditions.Level).ToString());
                    }
					// On Russian culture, text objects of type scaleDown are shrunk to 70% and
					// moved 40 screen units right.
					if (textObject.Type == "scaleDown" && _languageService.Culture == Culture.russian)
					{
						textObjectComponent.ScaleX = textObjectComponent.ScaleY = .7f;
						textObjectComponent.Left += new ScreenUnit(40);
					}
                    break;
                case ChallengeType.Production:
                    if (textObject.Type == "levels")
                    {
                        textObjectComponent.SetText(Constants.GetChallengeProduction(_battlefield.SetupConditions.Level).ToString());
                    }
                    break;
                case ChallengeType.Collect:
                    if (textObject.Type == "leaves")
                    {
                        int collect = Constants.GetChallengeCollect(_battlefield.SetupConditions.Level);
                        // A negative collect value marks a maximum, so only its magnitude is shown
                        // here. The "tip" branch below chooses the wording.
                        textObjectComponent.SetText(Math.Abs(collect).ToString());
                    }
                    else if (textObject.Type == "tip")
                    {
                        int collect = Constants.GetChallengeCollect(_battlefield.SetupConditions.Level);
                        string minMax;
                        if (collect < 0)
                        {
                            minMax = _languageService.GetString("amaximumof");
                        }
                        else
                        {
                            minMax = _languageService.GetString("atleast");
                        }
                        textObjectComponent.SetText(_languageService.GetString("bonuschallengecollect").Replace("<PARAM>", minMax));
                    }
                    break;
            }
            _stateComponent.Children.Add(textObjectComponent);
            return textObjectComponent;
        }

        /// <summary>
        /// From default it opens. From any other state, including the detail states, it closes. The
        /// sender defaults to null so that Update can call it directly.
        /// </summary>
        public void ShowHide(ElementComponent sender = null)
        {
            if (IsState("default"))
            {
                SetState("appear");
            }
            else
            {
                SetState("disappear");
            }
            _pauseMenu.Pause();
        }

        public override void Update()
        {
            // Back closes an open balloon. This check runs before base.Update, so the state change
            // applies within the same frame.
            if (CurrentState != null && CurrentState.Name != "default")
            {
                if(_inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
                    ShowHide();
            }
            base.Update();
            // Once the appear animation has finished, the balloon jumps to the detail state chosen
            // in Setup.
            if (CurrentState != null && _stateComponent.Finished && CurrentState.Name == "appear")
            {
                SetState(_goToState);
            }
        }

    }
}
