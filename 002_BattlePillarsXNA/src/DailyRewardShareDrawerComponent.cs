/*
 * Builds a localized share message for the daily reward held by the DailyRewardPopUpComponent and
 * posts it through the sharing service. If the share succeeds, it doubles the reward and saves the
 * game.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;
using System.Threading.Tasks;


namespace BattlePillars.XNA
{
    public class DailyRewardShareDrawerComponent : ElementComponent
    {
        DailyRewardPopUpComponent _rewardPopup;

        LanguageService _languageService;
        FileService _fileService;
        FacebookService _facebookService;
        SaveGameManager _saveGameManager;
        SharingService _shareService;


        public DailyRewardShareDrawerComponent(JalrezaGame game, DailyRewardPopUpComponent rewardPopup) : base(game) 
        {
            _rewardPopup = rewardPopup;

            _fileService = _game.Services.GetService<FileService>();
            _languageService = _game.Services.GetService<LanguageService>();
            _facebookService = _game.Services.GetService<FacebookService>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _shareService = _game.Services.GetService<SharingService>();
        }

        public void Share(ElementComponent sender)
        {

            var reward = "";
            // Reward values below 10 are apple amounts of value × 5 + 5, so value 0 gives 5 apples
            // and value 3 gives 20, and the "!" is stripped from that text. Higher values use
            // their lowercased enum name as the string key.
            if ((int)_rewardPopup.Reward < 10)
            {
                //apples
                reward = _languageService.GetString("dailyrewardapples", true);
                reward = reward.Replace("<X>", (((int)_rewardPopup.Reward * 5) + 5).ToString());
                reward = reward.Replace("!", string.Empty);
            }
            else
                reward = _languageService.GetString(_rewardPopup.Reward.ToString().ToLower(), true);

            var content = _languageService.GetString("dailyrewardfacebooktext", true).Replace("<reward>", reward);

            // DoubleUp runs on the captured synchronization context, and only when the share task
            // has neither faulted nor been cancelled.
            _shareService.Share("http://game-site.example/images/share/shareimage.jpg", content + " http://studio.example/games/battlepillars#download").ContinueWith(t => 
            {
                if (!t.IsFaulted && !t.IsCanceled)
                {
                    _rewardPopup.DoubleUp();
                }
                // Returning the share task and unwrapping it passes the outcome on to the save
                // below. If DoubleUp throws, the unwrapped task faults and the game is not saved.
                return t;
            }, TaskScheduler.FromCurrentSynchronizationContext()).Unwrap().ContinueWith(t=> 
            {
                if (!t.IsFaulted && !t.IsCanceled)
                {
                    _saveGameManager.Save();
                }
            }); 
        }
    }
}
