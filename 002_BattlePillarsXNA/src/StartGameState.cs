/*
 * Runs the title screen: a start menu drawn over a background battle, with camera input disabled,
 * in which both teams keep launching pillars picked at random from fixed templates. On setup it
 * starts the first save-game load if none has succeeded yet, and shows a logon spinner while the
 * load runs. Once loading has been attempted, it walks a chain of popups: device-manufacturer
 * bonus, review request, daily reward, free skin and bundle offer. Update, HardwareBack and Draw
 * all serve the first popup that is present, in that same order, and the menu and battle advance
 * only when no popup is up. Popup components report back through the ...Finished methods, which
 * clear their flag and continue the chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;
using System.Threading.Tasks;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Reuses the BattlefieldGameState lanes, bases, units and camera for the background battle;
    /// the constructor fixes both teams' segment pools and pillar templates, so later launches only
    /// pick templates by index.
    /// </summary>
    public class StartGameState : BattlefieldGameState
    {

        /// <summary>
        /// Fetched from game services in the constructor; only its UserId is read, to decide
        /// whether the loading spinner is shown on first load.
        /// </summary>
        private FacebookService _facebookService;
        /// <summary>
        /// True while the logon spinner is up; it blocks the start menu in Update and adds an
        /// overlay in Draw. Set by LogonStartLoading or LogonStartFacebook, and cleared only by
        /// LogonFinished.
        /// </summary>
        private Boolean _logonActive;
        /// <summary>
        /// Accumulates _game.Elapsed while _logonActive is true; LogonFinished compares it with 0.2
        /// to choose between the "success" and "unavailable" states.
        /// </summary>
        private float _logonTime;
        public LogonPopupComponent _logonPopup;
        private StartMenuComponent _startMenu;

        /// <summary>
        /// Builders that assemble segments into a pillar and launch it for the background battle;
        /// both are created at (-1000, 1000) in CreateComponents and are updated only when
        /// GraphicsLevel is above zero.
        /// </summary>
        private PillarBuilderComponent _team1Builder;
        private PillarBuilderComponent _team2Builder;

        //Team1 Pillars
        public List<List<SegmentStats>> Team1Pillars;

        //Team 2 Pillars
        public List<List<SegmentStats>> Team2Pillars;

        /// <summary>
        /// Counts down from 1 after StartLaunch; while it is positive, Update launches a pair of
        /// pillars each time it falls below 4 minus _launchCount.
        /// </summary>
        private float _launchTimer;
        /// <summary>
        /// Number of pillar pairs launched in the current wave; reaching 5 triggers the sideways
        /// shift of all units, after which it returns to 0.
        /// </summary>
        private int _launchCount;

        /// <summary>
        /// Popup components created in CreateComponents; the daily reward popup is not among them,
        /// since it belongs to the start menu as RewardPopUp.
        /// </summary>
        private ReviewPopUpComponent _reviewPopup;
        private SonyPopupComponent _sonyPopup;
        private ValueBundlePopupComponent _bundlePopup;
        private CoolDudePopupComponent _coolDudePopup;

        /// <summary>
        /// Each _checkedFor flag marks that its check has run, so a check happens at most once
        /// until reset; OnBackgrounded clears the review, reward and free-skin flags plus
        /// _checkedDay, while the device-bonus and bundle flags stay set.
        /// </summary>
        private bool _checkedForBundle;
        private bool _checkedForReview;
        private bool _checkedForReward;
        private bool _checkedForCoolDude;
        private bool _checkedDay;

        /// <summary>
        /// Schedules local notifications; this state uses id 1 for the daily reward reminder and id
        /// 3 for the bundle reminder.
        /// </summary>
        private PushService _pushService;
        /// <summary>
        /// Keeps the title logo sound to a single play, after every popup check has run and with no
        /// popup or logon spinner up.
        /// </summary>
        private bool _logoSoundPlayed;

        /// <summary>
        /// Presence flags: Update, HardwareBack and Draw each serve only the first true flag, in
        /// the order device bonus, review, reward, free skin, bundle.
        /// </summary>
        private bool _bundlePopupPresent;
        private bool _reviewPopupPresent;
        private bool _rewardPopupPresent;
        private bool _coolDudePopupPresent;
        private bool _checkedForSonyApples;
        private bool _sonyPopupPresent;

        /// <summary>
        /// Set by the load continuation whether the load succeeded or failed; together with
        /// FirstLoadSuceeded it gates CheckForPopups in Update, so no popup decision is made before
        /// the load has been tried.
        /// </summary>
        private bool _firstLoadAttempted;

        public StartGameState(BattlepillarsGame game) : base(game, Constants.StartBattle)
        {
            _facebookService = game.Services.GetService<FacebookService>();
            _pushService = game.Services.GetService<PushService>();
            // Written before team2Skin reads it back below, so team 2's segment stats are always
            // made with the Red skin, while team 1 uses the saved campaign skin.
            _saveGameManager.Team2Skin = Skin.Red;

            DrawHealthBars = false;
            DieAtBase = true;

            Skin team1Skin = _saveGameManager.CampaignSkin;
            Skin team2Skin = _saveGameManager.Team2Skin;

            // Team 1's pool, indexed 0 to 5 as Armor, Gun, Cannon, Feet, Grenade, Carapace; the
            // templates below refer to these positions, so reordering this list changes every team
            // 1 pillar.
            SetupConditions.Team1.AvailableSegments = new List<SegmentStats>()
            {
                _segmentStatManager.MakeStats(SegmentType.Armor, Team.Player1,1,true,team1Skin),
                _segmentStatManager.MakeStats(SegmentType.Gun, Team.Player1,2,true,team1Skin),
                _segmentStatManager.MakeStats(SegmentType.Cannon, Team.Player1,3,true,team1Skin),
                _segmentStatManager.MakeStats(SegmentType.Feet, Team.Player1,2,true,team1Skin),
                _segmentStatManager.MakeStats(SegmentType.Grenade, Team.Player1,1,true,team1Skin),
                _segmentStatManager.MakeStats(SegmentType.Carapace, Team.Player1,1,true,team1Skin),
                
            };

            // Team 2's pool, indexed 0 to 5 as Medic, Spikes, Grenade, Feet, Grub, Carapace; the
            // team 2 templates use the same index patterns as team 1, so matching templates have
            // the same shape with different segments.
            SetupConditions.Team2.AvailableSegments = new List<SegmentStats>()
            {
                _segmentStatManager.MakeStats(SegmentType.Medic, Team.Player2,1,true,team2Skin),
                _segmentStatManager.MakeStats(SegmentType.Spikes, Team.Player2,3,true,team2Skin),
                _segmentStatManager.MakeStats(SegmentType.Grenade, Team.Player2,1,true,team2Skin),
                _segmentStatManager.MakeStats(SegmentType.Feet, Team.Player2,3,true,team2Skin),
                _segmentStatManager.MakeStats(SegmentType.Grub, Team.Player2,1,true,team2Skin),
                _segmentStatManager.MakeStats(SegmentType.Carapace, Team.Player2,1,true,team2Skin),
            };

            var team1Available = SetupConditions.Team1.AvailableSegments;
            var team2Available = SetupConditions.Team2.AvailableSegments;

            // Twenty-one templates per team, ordered from seven segments down to one;
            // LaunchBattlepillars picks with Next(0, 21), which yields 0 to 20, so the template
            // count must stay in step with that bound.
            Team1Pillars = new List<List<SegmentStats>>();
            Team2Pillars = new List<List<SegmentStats>>();
            // For example, this first template expands to Gun, Gun, Cannon, Armor, Armor, Grenade,
            // Grenade.
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[1],
                team1Available[2],
                team1Available[0],
                team1Available[0],
                team1Available[4],
                team1Available[4],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[2],
                team1Available[1],
                team1Available[0],
                team1Available[3],
                team1Available[5],
                team1Available[3],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[2],
                team1Available[4],
                team1Available[5],
                team1Available[3],
                team1Available[0],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[4],
                team1Available[0],
                team1Available[0],
                team1Available[5],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[2],
                team1Available[0],
                team1Available[3],
                team1Available[0],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[4],
                team1Available[5],
                team1Available[0],
                team1Available[5],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[3],
                team1Available[0],
                team1Available[3],
                team1Available[3],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[4],
                team1Available[2],
                team1Available[0],
                team1Available[0],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[0],
                team1Available[0],
                team1Available[0],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[2],
                team1Available[3],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[4],
                team1Available[0],
                team1Available[5],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[2],
                team1Available[0],
                team1Available[3],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[3],
                team1Available[3],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[2],
                team1Available[3],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[0],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
                team1Available[0],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[4],
                team1Available[3],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[1],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[2],
            });
            Team1Pillars.Add(new List<SegmentStats>
            {
                team1Available[3],
            });

            // Mirrors the team 1 templates index for index; for example, this first one expands to
            // Spikes, Spikes, Grenade, Medic, Medic, Grub, Grub.
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[1],
                team2Available[2],
                team2Available[0],
                team2Available[0],
                team2Available[4],
                team2Available[4],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[2],
                team2Available[1],
                team2Available[0],
                team2Available[3],
                team2Available[5],
                team2Available[3],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[2],
                team2Available[4],
                team2Available[5],
                team2Available[3],
                team2Available[0],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[4],
                team2Available[0],
                team2Available[0],
                team2Available[5],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[2],
                team2Available[0],
                team2Available[3],
                team2Available[0],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[4],
                team2Available[5],
                team2Available[0],
                team2Available[5],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[3],
                team2Available[0],
                team2Available[3],
                team2Available[3],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[4],
                team2Available[2],
                team2Available[0],
                team2Available[0],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[0],
                team2Available[0],
                team2Available[0],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[2],
                team2Available[3],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[4],
                team2Available[0],
                team2Available[5],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[2],
                team2Available[0],
                team2Available[3],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[3],
                team2Available[3],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[2],
                team2Available[3],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[0],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
                team2Available[0],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[4],
                team2Available[3],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[1],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[2],
            });
            Team2Pillars.Add(new List<SegmentStats>
            {
                team2Available[3],
            });
            DrawHealthBars = false;
            // Texture used in Draw as the full-screen tinted rectangle behind each popup.
            _debug = _contentLoader.GetDebugTexture();

            // Unsubscribed in Destroy; without that, the game would keep calling OnBackgrounded on
            // this state after it is replaced.
            game.Backgrounded += OnBackgrounded;
        }

        /// <summary>
        /// Clears the review, reward, free-skin and day flags when the app goes to the background,
        /// so the next CheckForPopups pass re-evaluates those popups and may count a new start day;
        /// the device-bonus and bundle checks are not repeated.
        /// </summary>
        private void OnBackgrounded(object sender, EventArgs e)
        {
            _checkedForReward = false;
            _checkedForReview = false;
            _checkedForCoolDude = false;
            _checkedDay = false;
        }

        /// <summary>
        /// Stops any playing music before the components are built; the theme is started later in
        /// SetupComponents, once the load succeeds or if it had already succeeded.
        /// </summary>
        public override void CreateComponents()
        {
            _soundManager.StopMusic();
            
            _logonPopup = new LogonPopupComponent(_game);

            // Created before base.CreateComponents; the builders, bases and lanes are touched only
            // after that call.
            _startMenu = new StartMenuComponent(_game as BattlepillarsGame, this)
            {
                ElementFile = "startmenu",
            };
 	        base.CreateComponents();

            _team1Builder = new PillarBuilderComponent(_game as BattlepillarsGame, new Vector2(-1000,1000), SetupConditions.Team1.Team, this);
            _team2Builder = new PillarBuilderComponent(_game as BattlepillarsGame, new Vector2(-1000,1000), SetupConditions.Team2.Team, this);

            Team1Base.DrawBase = false;
            Team2Base.DrawBase = false;

            // Adds 156 screen units to the lanes' top, scaled by 640 screen units divided by the
            // screen height.
            Lanes.Top += (float)(new ScreenUnit(156f))*((float)(new ScreenUnit(640f)) / Screen.Height);

            // All four popups are created here; SetupComponents still checks each one for null
            // before calling Setup.
            _reviewPopup = new ReviewPopUpComponent(_game, this);
            _sonyPopup = new SonyPopupComponent(_game, this);
            _bundlePopup = new ValueBundlePopupComponent(_game, this);
            _coolDudePopup = new CoolDudePopupComponent(_game, this);
        }

        /// <summary>
        /// The start menu and logon popup are set up before base.SetupComponents; the camera and
        /// builders are set up after it.
        /// </summary>
        public override void SetupComponents()
        {
            _startMenu.Setup();
            _startMenu.Update();

            _logonPopup.Setup();

            if(_sonyPopup != null)
                _sonyPopup.Setup();
            if (_reviewPopup != null)
                _reviewPopup.Setup();
            if (_bundlePopup != null)
                _bundlePopup.Setup();
            if (_coolDudePopup != null)
                _coolDudePopup.Setup();

            base.SetupComponents();

            CameraControl.InputEnabled = false;
            // Zoom is 0.7 scaled by the screen width over 960 screen units: a width equal to 960
            // units gives exactly 0.7, and a width twice that gives 1.4. Destroy resets it to 1.
            CameraControl.Zoom = 0.7f * (Screen.Width / (float)(new ScreenUnit(960f)));
            // Centres the camera horizontally on the battlefield width.
            CameraControl.SetX(Width / 2);

            _team1Builder.Setup();
            _team2Builder.Setup();

            // Only the first setup after launch loads saved data; later entries into this state go
            // straight to starting the music.
            if (!_saveGameManager.FirstLoadSuceeded)
            {
                // The spinner is shown only when a user id is present; otherwise the load runs
                // with no popup.
                if (!string.IsNullOrEmpty(_facebookService.UserId))
                {
                    LogonStartLoading();
                }

                // Runs asynchronously; the continuation is scheduled on the synchronization
                // context that is current during setup, so its writes to this state's fields
                // happen on that context rather than on a pool thread.
                var task = _saveGameManager.LoadGameStartup(false);
                task.ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if (_logonActive)
                        {
                            LogonFinished(true);
                        }

                        // Counted only on a successful load; CheckForReview reads this count.
                        _saveGameManager.TimesAppStarted++;

                        // On the first start ever, records the start time, treats it as the last
                        // bundle nag, and schedules notification 3 for five days later;
                        // CheckForPopups repeats this check for loads where it was skipped here.
                        if (_saveGameManager.AppFirstStarted == Constants.DateTimeMin)
                        {
                            _saveGameManager.AppFirstStarted = DateTime.UtcNow;
                            _saveGameManager.LastBundleNag = DateTime.UtcNow;
                            var bundleTime = _saveGameManager.LastBundleNag + new TimeSpan(5, 0, 0, 0);
                            _pushService.CreateLocalNotification(3, "Get the VALUE BUNDLE! 24hrs only!",
                                bundleTime, "Content/Sounds/spendleaves2.mp3");
                        }

                        // Only a successful load starts the theme here; the failure branch does
                        // not.
                        _soundManager.SetMusic("battlepillarstheme", false);
                        _soundManager.SetMusicVolumeToDefault();
                    }
                    else
                    {
                        if (_logonActive)
                        {
                            LogonFinished(false);
                        }
                    }

                    // Set in both outcomes, so the popup chain runs even after a failed load.
                    _firstLoadAttempted = true;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                _soundManager.SetMusic("battlepillarstheme", false);
                _soundManager.SetMusicVolumeToDefault();
            }
        }

        /// <summary>
        /// Resets both bases to maximum health every tick, so damage dealt in the background battle
        /// never accumulates on them.
        /// </summary>
        public override void UpdatePausable()
        {
            base.UpdatePausable();
            
            Team2Base.Health = Team2Base.MaxHealth;
            Team1Base.Health = Team1Base.MaxHealth;

            // The builders are updated only at graphics levels above zero, matching the gate on
            // launching in Update.
            if (_game.GraphicsLevel > 0)
            {

                _team1Builder.Update();
                _team2Builder.Update();

            }

			// Holding Enter moves straight to the mode menu.
			if (_inputManager.IsKeyDown(Keys.Enter))
			{
				GoToModeMenu();
			}

            
        }

        /// <summary>
        /// Shows the spinner with the saved-game text; the timer and state reset only if no logon
        /// is already active, so switching from the other text keeps the elapsed time.
        /// </summary>
        public void LogonStartLoading()
        {
            if (!_logonActive)
            {
                _logonTime = 0;
                _logonActive = true;
                _logonPopup.SetState("spinning", false);
            }

            _logonPopup.SetSpinningTextKey("loadingsavedgame");
        }

        /// <summary>
        /// Same as LogonStartLoading but with the account-connect text; calling one after the other
        /// just swaps the text, without restarting the spinner or the timer.
        /// </summary>
        public void LogonStartFacebook()
        {
            if (!_logonActive)
            {
                _logonTime = 0;
                _logonActive = true;
                _logonPopup.SetState("spinning", false);
            }

            _logonPopup.SetSpinningTextKey("facebookconnect");
        }

        /// <summary>
        /// Ends the spinner either way; a success reported with _logonTime at or below 0.2 shows
        /// "unavailable" instead of "success". For example, 0.1 gives "unavailable" and 0.5 gives
        /// "success".
        /// </summary>
        public void LogonFinished(bool success)
        {
            if (success)
            {
                _logonActive = false;
                if(_logonTime>0.2f)
                    _logonPopup.SetState("success", false);
                else
                    _logonPopup.SetState("unavailable", false);
            }
            else
            {
                _logonActive = false;
                _logonPopup.SetState("failure", false);
            }
        }

        /// <summary>
        /// Per frame: advance the menu or the logon timer, run the popup chain once loading has
        /// been attempted, update the logon popup, handle Back, then update either the front popup
        /// or the battle.
        /// </summary>
        public override void Update()
        {
            if (!_logonActive)
            {
                // The menu advances only with no logon spinner and no popup up.
                if (!_rewardPopupPresent && !_sonyPopupPresent && !_reviewPopupPresent && !_coolDudePopupPresent &&
                    !_bundlePopupPresent)
                {
                    _startMenu.Update();

                    // Once all five checks have run and none left a popup up, the title logo sound
                    // plays a single time.
                    if (_checkedForReward == true && _checkedForSonyApples && _checkedForReview && _checkedForCoolDude &&
                        _checkedForBundle)
                    {
                        if (!_logoSoundPlayed)
                        {
                            _soundManager.PlaySound("titlelogo");
                            _logoSoundPlayed = true;
                        }
                    }
                }
            }
            else
            {
                _logonTime += _game.Elapsed;
            }

            // Either flag is enough: the continuation sets the first after this state's load, and
            // the second covers a load that succeeded earlier.
            if (_firstLoadAttempted || _saveGameManager.FirstLoadSuceeded)
            {
                CheckForPopups();
			}

            _logonPopup.Update();

            if (_inputManager.IsKeyJustPressed(Keys.Back))
            {
                HardwareBack();
            }

            // Only the first present popup in this order receives Update; base.Update and the
            // background battle run only when none is up.
            if (_sonyPopupPresent)
            {
                _sonyPopup.Update();
            }
            else if (_reviewPopupPresent)
            {
                _reviewPopup.Update();
            }
            else if (_rewardPopupPresent)
            {
                _startMenu.RewardPopUp.Update();
            }
            else if (_coolDudePopupPresent)
            {
                _coolDudePopup.Update();
            }
            else if (_bundlePopupPresent)
            {
                _bundlePopup.Update();
            }
            else
            {
            
                base.Update();

                if (_game.GraphicsLevel > 0)
                {
                    // A new wave starts whenever both sides have no units.
                    if (Team1Units.Count == 0 && Team2Units.Count == 0)
                    {
                        StartLaunch();
                    }

                    // Trace with _launchTimer starting at 1: the thresholds 4 - _launchCount are
                    // 4, 3, 2 and 1 for counts 0 to 3, all above the timer, so four launches
                    // happen on four consecutive frames. At count 4 the threshold is 0, so the
                    // fifth launch comes on the frame when the decrement takes the timer below
                    // zero.
                    if (_launchTimer > 0)
                    {
                        _launchTimer -= _game.Elapsed;

                        if (_launchTimer < ( 4 - _launchCount))
                        {
                            LaunchBattlepillars();
                        }
                    }
                    else
                    {
                        // With the timer spent and five launches made, team 2 units move left and
                        // team 1 units move right by 550 screen units; resetting the count keeps
                        // this to once per wave.
                        if (_launchCount == 5)
                        {
                            var leftShift = (float) (new ScreenUnit(550f));
                            foreach (var unit in Team2Units)
                            {
                                unit.Left -= leftShift;
                            }
                            foreach(var unit in Team1Units)
                            {
                                unit.Left += leftShift;
                            }
                            _launchCount = 0;
                        }
                    }
                }

                
            }
        }

        /// <summary>
        /// Back closes the front popup in the same priority order as Update, using that popup's own
        /// close, decline or hide method; with no popup up, it exits the game.
        /// </summary>
        public void HardwareBack()
        {
            if (_sonyPopupPresent)
            {
                _sonyPopup.Close(null);
            }
            else if (_reviewPopupPresent)
            {
                _reviewPopup.Decline(null);
            }
            else if (_rewardPopupPresent)
            {
                _startMenu.RewardPopUp.Close(null);
            }
            else if (_coolDudePopupPresent)
            {
                _coolDudePopup.Hide(null);
            }
            else if (_bundlePopupPresent)
            {
                _bundlePopup.Hide(null);
            }
            else
            {
               _game.Exit();
            }
        }

        /// <summary>
        /// Each call runs at most one check, tried in the order device bonus, review, reward, free
        /// skin, bundle. A later branch is reached only once the earlier flags are set, and each
        /// branch also requires the popup from the check just before it not to be up.
        /// </summary>
        public void CheckForPopups()
        {
            // Day bookkeeping runs once per state lifetime and again after each backgrounding.
            if (!_checkedDay)
            {
                //The first load should result in this being set.
                if (_saveGameManager.AppFirstStarted == Constants.DateTimeMin)
                {
                    _saveGameManager.AppFirstStarted = DateTime.UtcNow;
                    _saveGameManager.LastBundleNag = DateTime.UtcNow;
                    var bundleTime = _saveGameManager.LastBundleNag + new TimeSpan(5, 0, 0, 0);
                    _pushService.CreateLocalNotification(3, "Get the VALUE BUNDLE! 24hrs only!", bundleTime, "Content/Sounds/spendleaves2.mp3");
                }
                // Compares with midnight UTC today, so only one start per calendar day is counted:
                // if the last start was yesterday at 23:00 this one counts, but a second start
                // today does not.
                if (_saveGameManager.LastDayAppStarted < DateTime.UtcNow.Date)
                {
                    _saveGameManager.LastDayAppStarted = DateTime.UtcNow;
                    _saveGameManager.DaysAppStarted++;
                }

                _checkedDay = true;
            }

            if (!_checkedForSonyApples)
            {
                CheckForSonyApples();
            }
            else if(!_sonyPopupPresent && !_checkedForReview)
            {
                CheckForReview();
            }
            else if (!_reviewPopupPresent && !_checkedForReward)
            {
                CheckForReward();
            }
            else if (!_rewardPopupPresent && !_checkedForCoolDude)
            {
                CheckForCoolDude();
            }
            else if (!_coolDudePopupPresent && !_checkedForBundle)
            {
                CheckForBundle();
            }
        }

        /// <summary>
        /// Popup callback: clears the flag and continues the chain at once, so the next popup can
        /// open without waiting for Update.
        /// </summary>
        public void SonyFinished()
        {
            _sonyPopupPresent = false;
            CheckForPopups();
        }

        public void ReviewFinished()
        {
            _reviewPopupPresent = false;
            CheckForPopups();
        }

        public void BundleFinished()
        {
            _bundlePopupPresent = false;
            CheckForPopups();
        }

        public void CoolDudeFinished()
        {
            _coolDudePopupPresent = false;
            CheckForPopups();
        }

        /// <summary>
        /// Marks the check done first, so it does not repeat within this state. A device whose
        /// manufacturer name, lowercased, contains the checked text gets 1000 apples a single time,
        /// guarded by the saved SonyApplesAwarded flag.
        /// </summary>
        public void CheckForSonyApples()
        {
            _checkedForSonyApples = true;
            var device = Android.OS.Build.Manufacturer;
            if ((!_saveGameManager.SonyApplesAwarded) && (device.ToLowerInvariant().Contains("sony")))
            {
                _saveGameManager.SonyApplesAwarded = true;
                _saveGameManager.AddApples(1000);
                _sonyPopup.SetState("appear", false);
                _sonyPopupPresent = true;
            }
        }

        /// <summary>
        /// Requires no earlier decline, no review page visit, no earlier showing, and an odd start
        /// count above 2. For example, start 3 qualifies and start 4 does not; once shown,
        /// ReviewPopUpShown blocks every later start.
        /// </summary>
        public void CheckForReview()
        {
            _checkedForReview = true;
            if (! _saveGameManager.AppReviewDeclined && 
                ! _saveGameManager.AppReviewPageVisited &&
                ! _saveGameManager.ReviewPopUpShown && 
                _saveGameManager.TimesAppStarted > 2 && _saveGameManager.TimesAppStarted % 2 == 1)
            {
                _saveGameManager.ReviewPopUpShown = true;
                _reviewPopupPresent = true;
                _reviewPopup.Show();
            }
        }

        /// <summary>
        /// Offers the daily reward when today's UTC date is past LastDailyReward and at least one
        /// level has been beaten; notification 1 is cancelled and rescheduled for one day from now.
        /// _rewardPopupPresent is not set here.
        /// </summary>
        public void CheckForReward()
        {
            _checkedForReward = true;
            var utcTime = DateTime.UtcNow;
            if (utcTime.Date > _saveGameManager.LastDailyReward && _saveGameManager.TotalLevelsDefeated > 0)
            {
                _pushService.CancellLocalNotification(1);
                _startMenu.RewardPopUp.Show();
                _pushService.CreateLocalNotification(1, "Claim your daily reward!", DateTime.UtcNow.AddDays(1), "Content/Sounds/chaingun3.mp3");
            }
        }

        /// <summary>
        /// From the third counted start day, grants the free skin and shows its popup; because the
        /// skin is then owned, later passes do not show this popup again.
        /// </summary>
        public void CheckForCoolDude()
        {
            _checkedForCoolDude = true;
            var coolDudeOwned = _saveGameManager.SkinsOwned.Contains(Skin.CoolDude);
            if (_saveGameManager.DaysAppStarted >= 3 && ! coolDudeOwned)
            {
                if(!coolDudeOwned)
                    _saveGameManager.SkinsOwned.Add(Skin.CoolDude);
                _coolDudePopup.Show();
                _coolDudePopupPresent = true;
            }
        }

        /// <summary>
        /// days is the whole number of days since the last nag, truncated: 5 days 23 hours gives 5
        /// and qualifies, while 4 days 23 hours gives 4 and does not. The offer also needs a store
        /// visit, no purchase, no bundle already available, and no VIP status.
        /// </summary>
        public void CheckForBundle()
        {
            _checkedForBundle = true;
            var days = (DateTime.UtcNow - _saveGameManager.LastBundleNag).Days;
            if (_saveGameManager.VisitedStore && !_saveGameManager.BundlePurchased && !_saveGameManager.BundleAvailable && !_saveGameManager.VIP)
            {
                if (days >= 5)
                {
                    _bundlePopup.Show();
                    _bundlePopupPresent = true;
                    // Marks the bundle available, restarts the five-day interval, reschedules
                    // notification 3, and flags the save data for saving.
                    _saveGameManager.BundleAvailable = true;
                    _saveGameManager.LastBundleNag = DateTime.UtcNow;
                    var bundleTime = _saveGameManager.LastBundleNag + new TimeSpan(5, 0, 0, 0);
                    _pushService.CreateLocalNotification(3, "Get the VALUE BUNDLE! 24hrs only!",
                        bundleTime, "Content/Sounds/spendleaves2.mp3");
                    _saveGameManager.NeedsToSave = true;
                }
            }
        }

        

        /// <summary>
        /// Draw order: menu background in screen space; then, if Ready, the battle under the camera
        /// matrix and the always-drawn components in screen space; then the menu, a tinted
        /// rectangle with the front popup, and finally the logon overlay and logon popup on top.
        /// </summary>
        public override void Draw()
        {
            _game.SpriteBatchRestart(Matrix.Identity,null);
            _startMenu.DrawBackground();
            if (Ready)
            {
                _game.SpriteBatchRestart(_bpCamera.Matrix,null);
                DrawBattle();
                _game.SpriteBatchRestart(Matrix.Identity, null);
                foreach (ElementComponent elementComponent in _alwaysUpdateAndDraw)
                {
                    if(elementComponent.Enabled)
                        elementComponent.Draw();
                }
            }
            _startMenu.Draw();
            if (_sonyPopup != null && _sonyPopupPresent)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
                _sonyPopup.Draw();
            }
            else if (_reviewPopupPresent)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
                _reviewPopup.Draw();
            }
            else if (_rewardPopupPresent)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
                _startMenu.RewardPopUp.Draw();
            }
            else if (_coolDudePopupPresent)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
                _coolDudePopup.Draw();
            }
            else if (_bundlePopupPresent)
            {
                _spriteBatch.Draw(_debug, new Rectangle(0, 0, (int)Screen.Width, (int)Screen.Height), Constants.BackgroundBlack);
                _bundlePopup.Draw();
            }

            if (_logonActive)
            {
                // The logon overlay uses a second background colour and is drawn over any popup.
                _spriteBatch.Draw(_contentLoader.GetDebugTexture(), Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack2);
            }
            _logonPopup.Draw();
        }

        /// <summary>
        /// Empty override; the theme is started from SetupComponents instead.
        /// </summary>
        public override void SetMusic()
        {
        }

        /// <summary>
        /// Pausing here only flips the reward popup flag, which shows or hides that popup in
        /// Update, Draw and HardwareBack.
        /// </summary>
        public override void TogglePause()
        {
            _rewardPopupPresent = !_rewardPopupPresent;
        }

        /// <summary>
        /// The way the reward popup flag is set from outside, since CheckForReward does not set it.
        /// </summary>
        public void SetRewardPopupPresent(bool present)
        {
            _rewardPopupPresent = present;
        }

        public void GoToModeMenu()
        {
            _game.SwitchGameState(new ModeSelectGameState(_game as BattlepillarsGame),true);
        }

        public void DebugMenu()
        {
            _game.SwitchGameState(new DebugMenuGameState(_game as BattlepillarsGame),true);
        }

        /// <summary>
        /// Picks one template per team at random from indices 0 to 20, feeds its segments into the
        /// builder in order, updates the builder once, then launches; each call adds one to
        /// _launchCount.
        /// </summary>
        public void LaunchBattlepillars()
        {
                    
                var team1Bp = Team1Pillars[_random.Next(0,21)];
                foreach (var segmentStats in team1Bp)
                {
                    _team1Builder.AddSegment(segmentStats);
                }
                _team1Builder.Update();
                _team1Builder.LaunchBattlepillar();
                var team2Bp = Team2Pillars[_random.Next(0,21)];
                foreach (var segmentStats in team2Bp)
                {
                    _team2Builder.AddSegment(segmentStats);
                }
                _team2Builder.Update();
                _team2Builder.LaunchBattlepillar();

            _launchCount++;
        }

        /// <summary>
        /// Starts a wave: five launches follow as the timer runs from 1 to below 0, as traced in
        /// Update.
        /// </summary>
        public void StartLaunch()
        {
            _launchCount = 0;
            _launchTimer = 1f;
        }

        /// <summary>
        /// Only the lanes and projectiles are drawn for the background battle; the empty
        /// foreground, background and sky overrides below leave those layers blank.
        /// </summary>
        public override void DrawBattle()
        {
            Lanes.Draw();
            ProjectileManager.Draw();
        }

        public override void DrawForeground()
        {

        }

        public override void DrawBackGround()
        {
            
        }

        public override void DrawSky()
        {
            
        }

        /// <summary>
        /// Restores the camera zoom to 1 and detaches the backgrounding handler before the base
        /// teardown.
        /// </summary>
        public override void Destroy()
        {
            CameraControl.Zoom = 1f;
            _game.Backgrounded -= OnBackgrounded;
            base.Destroy();
        }

    }
}
