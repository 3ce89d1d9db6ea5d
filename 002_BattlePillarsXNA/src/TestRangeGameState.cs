/*
 * Runs a sandbox battlefield where each team builds and launches pillars from its own segment
 * carousel and the bases cannot be destroyed. The constructor fills both teams' segment lists from
 * the save data. CreateComponents and SetupComponents then build the builders, carousels, test
 * menu and pause menu, which this state updates and draws itself alongside the base battlefield.
 * Each pausable update refills base health, shows changed pillar costs through the test menu and
 * steers the camera according to CameraControlMode. Restart resets the battlefield and puts back
 * the disabled bases and the minimum zoom.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class TestRangeGameState : BattlefieldGameState
    {
        public PillarBuilderComponent Team1Builder;
        public PillarBuilderComponent Team2Builder;

        /// <summary>
        /// Last cost shown for each team, so the text is only rewritten when the builder's cost
        /// changes. Both start at 0, so a starting cost of 0 is never written.
        /// </summary>
        private int _team1PillarCost;
        private int _team2PillarCost;



        private TestRangeSegmentCarousel _team1Carousel;
        private TestRangeSegmentCarousel _team2Carousel;



        private ElementComponent _testBattleBars;
        private TestMenuComponent _testMenu;

        protected PauseMenuComponent _pauseMenu;


        public TestRangeGameState (BattlepillarsGame game, BattlefieldSetupConditions setupConditions) : base (game, setupConditions)
        {
            List<SegmentStats> team1AvailableSegments = new List<SegmentStats> ();
            List<SegmentStats> team2AvailableSegments = new List<SegmentStats> ();

            Team team1 = SetupConditions.Team1.Team;

            Skin team1Skin = _saveGameManager.CampaignSkin;

            Team team2 = SetupConditions.Team2.Team;
            Skin team2Skin = _saveGameManager.Team2Skin;

            SegmentStats segmentStats;

            int segmentLevel;

            foreach (SegmentType segmentType in Enum.GetValues (typeof (SegmentType)))
            {
                // A segment type is offered only if it is unlocked and has a stored player level.
                if (_saveGameManager.UnlockedSegments.Contains (segmentType) && _saveGameManager.PlayerSegmentLevels.TryGetValue (segmentType, out  segmentLevel))
                {
                    // Levels below 3 are raised to 3. A stored level of 1 gives stats for levels
                    // 1, 2 and 3; a level of 5 gives levels 1 to 5.
                    if (segmentLevel < 3)
                    {
                        segmentLevel = 3;
                    }

                    for (byte i = 1; i <= segmentLevel; i++)
                    {
                        // Team 1 uses the campaign skin and team 2 uses Team2Skin; both teams get
                        // the same segment types and levels.
                        segmentStats = _segmentStatManager.MakeStats (segmentType, team1, i, true, team1Skin);
                        team1AvailableSegments.Add (segmentStats);
                        segmentStats = _segmentStatManager.MakeStats (segmentType, team2, i, true, team2Skin);
                        team2AvailableSegments.Add (segmentStats);
                    }
                }
            }
            SetupConditions.Team1.AvailableSegments = team1AvailableSegments;
            SetupConditions.Team2.AvailableSegments = team2AvailableSegments;

            // Reports the start of the "Test Range" level through the analytics field.
            _googleAnalytics.LevelStarted ("Test Range");
        }

        public override void CreateComponents ()
        {
            base.CreateComponents ();
            _testBattleBars = new ElementComponent (_game) { ElementFile = "testbattlemenubars" };
            Vector2 builderPosition;

            // Team 1's builder sits at X 456 and team 2's at X -46 in screen units, both at Y 75.
            builderPosition.X = (float)new ScreenUnit (456f);
            builderPosition.Y = (float)new ScreenUnit (75f);
            Team1Builder = new PillarBuilderComponent (_game as BattlepillarsGame, builderPosition, SetupConditions.Team1.Team, this);

            builderPosition.X = (float)new ScreenUnit (-46f);
            Team2Builder = new PillarBuilderComponent (_game as BattlepillarsGame, builderPosition, SetupConditions.Team2.Team, this);

            Vector2 setCarouselPosition;
            setCarouselPosition.X = (float)new ScreenUnit (50f);
            setCarouselPosition.Y = (float)new ScreenUnit (65f);
            _team1Carousel = new TestRangeSegmentCarousel (_game,
                Team1Builder,
                SetupConditions.Team1.AvailableSegments,
                setCarouselPosition
            );
            // Team 2's carousel mirrors team 1's, 50 units in from the right edge instead of the
            // left.
            setCarouselPosition.X = Screen.Width - (float)new ScreenUnit (50f);
            _team2Carousel = new TestRangeSegmentCarousel (_game,
                Team2Builder,
                SetupConditions.Team2.AvailableSegments,
                setCarouselPosition
            );

            _testMenu = new TestMenuComponent (_game, this) { Element = _binaryLoader.LoadElement ("testbattlemenu") };
            _pauseMenu = new PauseMenuComponent (_battlepillarsGame, this) { ElementFile = "pausemenu", InitialStateName = "defaulttest" };
            // Only the pause menu goes into _alwaysUpdateAndDraw; the other components here are
            // updated in UpdatePausable and drawn in DrawMenu.
            _alwaysUpdateAndDraw.Add (_pauseMenu);
        }

        public override void SetupComponents ()
        {
            base.SetupComponents ();
            _testBattleBars.Setup ();
            Team1Builder.Setup ();
            Team2Builder.Setup ();

            _team1Carousel.Setup ();
            _team2Carousel.Setup ();

            _testMenu.Setup ();

            // Disabling the bases here and again in Restart keeps them out of play in the test
            // range.
            Team1Base.SetDisabled ();
            Team2Base.SetDisabled ();
            CameraControl.Zoom = CameraControl.MinZoom;
        }

        public override void UpdatePausable ()
        {
            base.UpdatePausable ();

            // Health is refilled to max on every pausable update, so damage to a base never builds
            // up.
            Team2Base.Health = Team2Base.MaxHealth;
            Team1Base.Health = Team1Base.MaxHealth;

            if (_team1PillarCost != Team1Builder.PillarCost)
            {
                _team1PillarCost = Team1Builder.PillarCost;
                // Team1Cost and Team2Cost must have been found when the test menu loaded for these
                // updates to work.
                _testMenu.Team1Cost.SetText (_team1PillarCost.ToString (), false);
            }

            if (_team2PillarCost != Team2Builder.PillarCost)
            {
                _team2PillarCost = Team2Builder.PillarCost;
                _testMenu.Team2Cost.SetText (_team2PillarCost.ToString (), false);
            }

            _testBattleBars.Update ();
            _team1Carousel.Update ();
            _team2Carousel.Update ();

            _testMenu.Update ();
            Team1Builder.Update ();
            Team2Builder.Update ();

            // A manual camera move while following switches to Free, resets the camera buttons and
            // stops the current horizontal move.
            if (CameraControl.MoveFreely && CameraControlMode != CameraMode.Free)
            {
                CameraControlMode = CameraMode.Free;
                _testMenu.ResetCameraButton ();
                CameraControl.StopMoveX ();
            }


            switch (CameraControlMode)
            {
                case CameraMode.Free:

                    break;
                case CameraMode.FollowPlayer:
                    if (ClosestTeam1Unit != null)
                    {
                        // Follows the front team 1 unit, offset by FrontLineBuffer toward the
                        // enemy side; team 2 below uses the opposite offset.
                        CameraControl.MoveX (ClosestTeam1Unit.FaceX + Constants.FrontLineBuffer, 0.6f, false);
                    }
                    break;
                case CameraMode.FollowAI:
                    if (ClosestTeam2Unit != null)
                    {
                        CameraControl.MoveX (ClosestTeam2Unit.FaceX - Constants.FrontLineBuffer, 0.6f, false);
                    }
                    break;
            }
        }

        public override void DrawMenu ()
        {
            base.DrawMenu ();

            _testBattleBars.Draw ();

            _team1Carousel.Draw ();
            _team2Carousel.Draw ();

            _testMenu.Draw ();
            Team1Builder.Draw ();
            Team2Builder.Draw ();
        }

        public void LaunchBattlepillars ()
        {
            // Each builder is asked to launch; the test menu's launch button calls this.
            Team1Builder.LaunchBattlepillar ();
            Team2Builder.LaunchBattlepillar ();
        }

        public override void Restart ()
        {
            base.Restart ();
            // After the base restart, plays lightning and thunder, then sets the same disabled
            // bases and minimum zoom as SetupComponents.
            DrawLightning (128);
            _soundManager.PlaySound ("thunder");

            Team1Base.SetDisabled ();
            Team2Base.SetDisabled ();
            CameraControl.Zoom = CameraControl.MinZoom;
        }
    }
}
