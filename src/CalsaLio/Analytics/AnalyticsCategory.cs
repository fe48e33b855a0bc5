/*
 * Holds the string constants that the analytics commands use as event names, category levels and
 * parameter keys, plus a few helpers that build names from patterns. The nesting follows how
 * commands put events together: a top-level constant such as MENU goes to ST1, a constant in a
 * nested class such as Menu.OPTIONS goes to ST2, a deeper one such as Menu.Options.PROFILE goes to
 * ST3, and the innermost class holds the event name itself, as the avatar and nickname commands
 * show. Params classes hold parameter keys, not event names. The values are the literal strings
 * that get sent, so changing a value changes the reported data, while renaming a constant does
 * not.
 */
namespace CalsaLio.Analytics
{
    /// <summary>
    /// Events names, categories and parameters for analytics.
    /// </summary>
    public static class AnalyticsCategory
    {
        /// <summary>
        /// Top-level category strings that commands pass to ST1. For example, MONETIZATION is used
        /// for ad video events and GAMEPLAY for game start, pause and finish events.
        /// </summary>
        public const string LAUNCH = "launch";
        public const string MONETIZATION = "monetization";
        public const string IAP_PURCHASE = "iap_purchase";
        public const string MENU = "menu";
        public const string GAMEPLAY = "gameplay";
        public const string BONUS = "bonus";

        /// <summary>
        /// Purchase event names and outcome strings that belong under the IAP_PURCHASE category.
        /// </summary>
        public static class IApPurchase
        {
            public const string APPS_FLYER_PURCHASE = "af_purchase";
            public const string APPS_FLYER_FREE_SUBSCRIPTION = "trial_sub_started";
            /// <summary>
            /// Keys for the revenue and currency values attached to a purchase event.
            /// </summary>
            public static class Params
            {
                public const string APPS_FLYER_REVENUE = "af_revenue";
                public const string APPS_FLYER_CURRENCY = "af_currency";
            }
            public const string ATTEMPT = "attempt";
            public const string COMPLETED = "completed";
            public const string CANCELLED = "cancelled";
            public const string FAILED = "failed";
            /// <summary>
            /// RESTORE_GP has only a completed name, while the iOS restore below has separate
            /// completed and failed names.
            /// </summary>
            public const string RESTORE_GP = "restore_gp_iap_completed";

            public const string RESTORE_IOS_COMPLETED = "restore_ios_iap_completed";
            public const string RESTORE_IOS_FAILED = "restore_ios_iap_failed";

            /// <summary>
            /// More purchase-related strings that sit beside the outcome names. They are plain
            /// values with no formatting.
            /// </summary>
            public const string PRESETS = "presets";
            public const string VIP_SCREEN = "vip_screen";
            public const string AUTORENEW = "autorenew";
            public const string UNSUBSCRIBE = "unsubscribe";

            /// <summary>
            /// The format pattern is private, so callers can only reach it through PaidItemSt2.
            /// </summary>
            private const string PAID_ITEM_ST2_SAMPLE = "item_{0}_{1}";
            /// <summary>
            /// Fills the pattern with two ids, so PaidItemSt2("hats", "7") gives "item_hats_7".
            /// string.Format writes a null argument as nothing, so ("hats", null) gives
            /// "item_hats_".
            /// </summary>
            public static string PaidItemSt2(string categoryId, string itemId)
            {
                return string.Format(PAID_ITEM_ST2_SAMPLE, categoryId, itemId);
            }
        }

        /// <summary>
        /// Constants directly in Menu are second-level strings, such as OPTIONS, which the profile
        /// commands use. Each nested class holds the event names that belong under one of them.
        /// </summary>
        public static class Menu
        {
            public const string OPTIONS_CLOSED = "options_closed";
            public const string CUSTOM = "custom";
            public const string OPTIONS = "options";
            public const string BUTTON = "button";
            public const string RATE = "rate";
            public const string EXIT = "exit";
            /// <summary>
            /// Customization events. Params.PRESET_ID is the key that carries the preset's id with
            /// them.
            /// </summary>
            public static class Custom
            {
                public static class Params
                {
                    public const string PRESET_ID = "preset_id";
                }

                /// <summary>
                /// Preset outcome names. WITH_IAP and FOR_VIDEO are strings separate from the
                /// chosen, unlocked and locked events.
                /// </summary>
                public const string PRESET_CHOSEN = "preset_chosen";
                public const string PRESET_UNLOCKED = "preset_unlocked";
                public const string PRESET_LOCKED = "preset_locked";
                public const string WITH_IAP = "with_iap";
                public const string FOR_VIDEO = "for_video";

                /// <summary>
                /// RETENTION is the level string, and the Retention class below holds its event
                /// name and parameter keys, the same pairing as OPTIONS with Options.
                /// </summary>
                public const string RETENTION = "retention";
                public static class Retention
                {
                    public static string GIFT_CLAIMED = "gift_claimed";
                    /// <summary>
                    /// Keys for the id and the value of the claimed item, sent with GIFT_CLAIMED.
                    /// </summary>
                    public static class Params
                    {
                        public const string ITEM_ID = "item_id";
                        public const string ITEM_VALUE = "item_value";
                    }
                }
            }

            /// <summary>
            /// Onboarding names are not fixed constants; they are built from an event key that the
            /// caller passes in.
            /// </summary>
            public static class Onboarding
            {
                private const string ENABLED_PATTERN = "{0}_enabled";
                private const string NOTIFICATION_PATTERN = "{0}_notification";

                /// <summary>
                /// Appends _enabled to the key, so "step1" gives "step1_enabled".
                /// </summary>
                public static string EnabledElementEvent(string eventKey)
                {
                    return string.Format(ENABLED_PATTERN, eventKey);
                }

                /// <summary>
                /// Works like EnabledElementEvent but with a _notification suffix, so "step1" gives
                /// "step1_notification".
                /// </summary>
                public static string NotificationEvent(string eventKey)
                {
                    return string.Format(NOTIFICATION_PATTERN, eventKey);
                }

                public static class Params
                {
                    /// <summary>
                    /// Key of the parameter whose value RuleValue builds.
                    /// </summary>
                    public const string RULE = "onboarding_rule";
                    private const string RULE_PATTERN = "{0}_{1}";
                    /// <summary>
                    /// Joins the key and the integer with an underscore, so RuleValue("step1", 3)
                    /// gives "step1_3".
                    /// </summary>
                    public static string RuleValue(string eventKey, int value)
                    {
                        return string.Format(RULE_PATTERN, eventKey, value);
                    }
                }
            }

            /// <summary>
            /// Button events under the BUTTON level string. CROSS_PROMO is itself a level, and its
            /// events sit in CrossPromo.
            /// </summary>
            public static class Button
            {
                public const string RANK_CLICKED = "rank_clicked";
                public const string RANK_CLOSED = "rank_closed";
                public const string OPTIONS_CLICKED = "options_clicked";
                public const string PRESETS_CLICKED = "presets_clicked";
                public const string RATE_SHOWN = "rate_shown";
                public const string RATE_CLICKED = "rate_clicked";
                public const string CROSS_PROMO = "cross_promo";
                
                public static class CrossPromo
                {
                    public const string CROSS_PROMO_CLICK = "cross_promo_clicked";
                    public const string CROSS_PROMO_SHOWN = "cross_promo_shown";
                    public static class Params
                    {
                        /// <summary>
                        /// Key that carries the promoted game's name along with the cross-promo
                        /// click and shown events.
                        /// </summary>
                        public const string GAME_NAME = "game_name";
                    }
                }
            }

            /// <summary>
            /// Rate dialog outcomes. THUMBSDOWN_WINDOW is the level string for a follow-up window
            /// whose choices are listed in ThumbsdownWindow.
            /// </summary>
            public static class Rate
            {
                public const string THUMBSUP = "thumbsup";
                public const string THUMBSDOWN = "thumbsdown";
                public const string LATER = "later";
                public const string THUMBSDOWN_WINDOW = "thumbsdown_window";

                /// <summary>
                /// This LATER has the same value, "later", as Rate.LATER, so the value alone does
                /// not show which window sent it.
                /// </summary>
                public static class ThumbsdownWindow
                {
                    public const string FEEDBACK = "feedback";
                    public const string LATER = "later";
                }
            }
            /// <summary>
            /// Event names for the exit confirmation dialog: displayed, yes and no.
            /// </summary>
            public static class Exit
            {
                public const string GAME_EXIT_DISPLAYED = "game_exit_displayed";
                public const string GAME_EXIT_YES = "game_exit_yes";
                public const string GAME_EXIT_NO = "game_exit_no";
            }
            /// <summary>
            /// Settings screen events, mostly in on/off or clicked/closed pairs. PROFILE and
            /// GDPR_WINDOW are level strings for the nested Profile and GDPRWindow classes.
            /// </summary>
            public static class Options
            {
                public const string MUSIC_TURNED_OFF = "music_turned_off";
                public const string MUSIC_TURNED_ON = "music_turned_on";
                
                public const string SOUND_TURNED_OFF = "sound_turned_off";
                public const string SOUND_TURNED_ON = "sound_turned_on";
                
                public const string PERSONALIZED_ADS_TURNED_OFF = "personalized_ads_turned_off";
                public const string PERSONALIZED_ADS_TURNED_ON = "personalized_ads_turned_on";
                
                public const string ABOUT_CLICKED = "about_clicked";
                public const string ABOUT_CLOSED = "about_closed";
                
                public const string GDPR_CLICKED = "gdpr_clicked";
                public const string GDPR_DISPLAYED = "gdpr_displayed";
                
                public const string CONTACT_SUPPORT_CLICKED = "contact_support_clicked";
                public const string RESTORE_IOS_CLICKED = "restore_ios_iap_clicked";
                public const string RESTORE_IOS_CLICKED_AFTER_RESTORE = "restore_ios_iap_clicked_after_restore";
                public const string REMOVE_ADS_CLICKED = "remove_ads_clicked";
                public const string CLEAR_DATA_CLICKED = "clear_data_clicked";
                
                /// <summary>
                /// The nickname and avatar commands use this as ST3, with MENU and Menu.OPTIONS
                /// above it, for Profile.NAME_CHANGED and AVATAR_CHANGED.
                /// </summary>
                public const string PROFILE = "profile";
                public static class Profile
                {
                    public const string NAME_CHANGED = "name_changed";
                    public const string AVATAR_CHANGED = "avatar_changed";
                }

                public const string GDPR_WINDOW = "gdpr_window";
                public static class GDPRWindow
                {
                    public const string PRIVACY_POLICY_CLICKED = "privacy_policy_clicked";
                    public const string TERMS_OF_USE_CLICKED = "terms_of_use_clicked";
                    public const string EULA_CLICKED = "eula_clicked";
                    public const string GDPR_CLOSED = "gdpr_closed";
                }
            }
        }
        
        /// <summary>
        /// This LAUNCH has the same value as the top-level LAUNCH. The app start command uses one
        /// as the event name and the other as ST1.
        /// </summary>
        public static class Launch
        {
            public const string LAUNCH = "launch";
            public const string RESUME = "resume";
            /// <summary>
            /// LAUNCH_OPENED is logged only once the gameplay scenes have loaded, separately from
            /// LAUNCH, which is logged at start.
            /// </summary>
            public const string LAUNCH_OPENED = "launch_opened";
            public const string BACK_OPENED = "back_opened";
        }

        /// <summary>
        /// Ad events that carry an ad_type parameter instead of ST1 levels. AD_CLICK and
        /// AD_IMPRESSION use a different letter case from the rest of the file and are sent exactly
        /// as written.
        /// </summary>
        public static class Advertisement
        {
            public const string AD_CLICK = "AdClick";
            public const string AD_IMPRESSION = "AdImpression";
            /// <summary>
            /// Key whose value is one of the AdType strings. The ad commands choose interstitial or
            /// rewarded_video by placement, and the banner commands always use banner.
            /// </summary>
            public const string AD_TYPE = "ad_type";
            public static class AdType
            {
                public const string BANNER = "banner";
                public const string INTERSTITIAL = "interstitial";
                public const string REWARDED_VIDEO = "rewarded_video";
            }
        }
        
        /// <summary>
        /// Names for the video ad lifecycle. They are logged with MONETIZATION as ST1, the
        /// placement as ST2 and the provider as ST3.
        /// </summary>
        public static class Monetization
        {
            public const string VIDEO_STARTED = "video_started";
            public const string VIDEO_FINISHED = "video_finished";
            public const string VIDEO_SKIPPED = "video_skipped";
            public static class Params
            {
                /// <summary>
                /// Boolean parameter, set from whether the ad placement is rewarded.
                /// </summary>
                public const string REWARDED = "rewarded";
            }
            
            /// <summary>
            /// BANNER is used as ST2 for the Banner events below.
            /// </summary>
            public const string BANNER = "banner";
            public static class Banner
            {
                public const string AD_DISPLAYED = "ad_displayed";
                public const string AD_CLICKED = "ad_clicked";
            }
        }
        
        /// <summary>
        /// Bonus feature events. LETTERS_GAME and CUSTOM are the level strings for LettersGame and
        /// Custom.
        /// </summary>
        public static class Bonus
        {
            public const string LETTERS_GAME = "letters_game";
            public const string CUSTOM = "custom";
            
            public static class LettersGame
            {
                public const string LETTERS_BUTTON_SHOW = "letters_button_show";
                public const string LETTERS_BUTTON_CLICKED = "letters_button_clicked";
                public const string LETTERS_SCREEN_SHOW = "letters_screen_show";
                public const string LETTERS_SCREEN_CLOSED = "letters_screen_closed";
                public const string LETTERS_TIMER_SHOW = "letter_timer_show";
                public const string LETTERS_TIMER_CLOSED = "letters_timer_closed";
                public const string FREE_LETTER_CLICKED = "free_letter_clicked";
                public const string FREE_LETTER_FINISHED = "free_letter_finished";
                public const string LETTERS_SPEEDUP_CLICKED = "letters_speedup_clicked";
                public const string LETTERS_SPEEDUP_FINISHED = "letters_speedup_finished";
                /// <summary>
                /// Keys for the progress values sent with letters events: letters collected, word
                /// length, and speed-up steps done versus steps required.
                /// </summary>
                public static class Params
                {
                    public const string LETTERS_COLLECTED = "letters_collected";
                    public const string WORD_LENGHT = "word_length";
                    
                    public const string SPEEDUP_STEPS_COMPLETED = "speedup_steps_completed";
                    public const string SPEEDUP_STEPS_TO_COMPLETE = "speedup_steps_to_complete";
                    public const string VIDEO_AVAILABLE = "video_available";
                }
            }
            
            /// <summary>
            /// Challenge screen and result events. The Trigger class holds values identical to
            /// several of these event names, plus menu and challenge.
            /// </summary>
            public static class Challenges
            {
                public const string CHALLENGE_BUTTON_SHOW = "challenge_button_show";
                public const string CHALLENGE_BUTTON_CLICKED = "challenge_button_clicked";
                public const string CHALLENGE_SCREEN_SHOW = "challenge_screen_show";
                public const string CHALLENGE_SCREEN_CLOSED = "challenge_screen_closed";
                public const string CHALLENGE_CLICKED = "challenge_clicked";
                public const string CHALLENGE_SHOW = "challenge_show";
                public const string CHALLENGE_CLOSED = "challenge_closed";
                public const string CHALLENGE_START = "challenge_start";
                public const string CHALLENGE_FAIL_SHOW = "challenge_fail_show";
                public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";
                public const string CHALLENGE_SUCCESS_SHOW = "challenge_success_show";
                public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";
                public const string CHALLENGE_RESTART_WINDOW_SHOW = "challenge_restart_window_show";
                public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";

                public static class Params
                {
                    public const string SUCCESSFUL_CHALLENGES = "successful_challenges";
                }

                /// <summary>
                /// These values repeat those of the matching Challenges constants above, so
                /// changing one string without the other makes the two differ.
                /// </summary>
                public static class Trigger
                {
                    public const string MENU = "menu";
                    public const string CHALLENGE = "challenge";
                    public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";
                    public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                    public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";
                    public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                    public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";
                }
            }

            /// <summary>
            /// Keys for preset video progress and the item to unlock, plus event names for the
            /// preset ad click and the ad's finish.
            /// </summary>
            public static class Custom
            {
                public static class Params
                {
                    public const string PRESET_VIDEOS_COMPLETED = "preset_videos_completed";
                    public const string PRESET_VIDEOS_TO_COMPLETE = "preset_videos_to_complete";
                    public const string ITEM_TO_UNLOCK_ID = "item_to_unlock_id";
                }

                public const string PREEST_AD_CLICKED = "preset_ad_clicked";
                public const string PRESET_AD_FINISHED = "preset_ad_finished";

            }
        }

        /// <summary>
        /// Gameplay names, logged with GAMEPLAY as ST1. Some are prefixes or patterns that are
        /// completed at runtime rather than full names.
        /// </summary>
        public static class Gameplay
        {
            public const string GAME_STARTED = "game_started";
            public const string GAME_PAUSED = "game_paused";
            public const string GAME_RESUMED = "game_resumed";
            public const string GAME_FINISHED = "game_finished";
            public const string GAME_CONTINUED = "game_continued";
            public const string GAME_EXITED = "game_exited";
            public const string LEVEL_FINISHED = "level_finished";
            /// <summary>
            /// A prefix rather than a full event name; callers append to it.
            /// </summary>
            public const string HSCORE_ = "hscore_";
            public const string FOCUS_LOST = "focus_lost";
            /// <summary>
            /// GameLostAnalyticsCommand completes this prefix with the death count, so a count of 2
            /// gives "death_2".
            /// </summary>
            public const string DEATH_ = "death_";
            /// <summary>
            /// Parameter key that GameLostAnalyticsCommand fills with the death reason when one is
            /// set.
            /// </summary>
            public const string PREFAB_NAME = "prefab_name";
            /// <summary>
            /// Format pattern used by GamesCountingAnalyticsCommand; formatting it with 5 gives
            /// "played_5_times".
            /// </summary>
            public const string PLAYED_N_TIMES = "played_{0}_times";

            /// <summary>
            /// Level string passed to ST2 with Result events, as the currency bonus command does
            /// with REWARD_COLLECTED.
            /// </summary>
            public const string RESULT = "result";
            public static class Result
            {
                public const string REWARD_CLICKED = "reward_clicked";
                public const string REWARD_COLLECTED = "reward_collected";
                public const string REWARD_SHOWN = "reward_shown";
                public const string REDIRECT_BUTTON_SHOWN = "redirect_button_shown";
                public const string REDIRECT_BUTTON_CLICKED = "redirect_button_clicked";
            }
            
            /// <summary>
            /// Level string for the continue offer events: the continue button shown and clicked,
            /// its time running out, and the no-thanks button.
            /// </summary>
            public const string CONTINUE = "continue";
            public static class Continue
            {
                public const string CONTINUE_BUTTON_SHOWN = "continue_button_shown";
                public const string CONTINUE_BUTTON_CLICK = "continue_button_click";
                public const string CONTINUE_TIME_END = "continue_time_end";

                public const string NO_THANKS_BUTTON_SHOWN = "no_thanks_button_shown";
                public const string NO_THANKS_BUTTON_CLICK = "no_thanks_button_click";
            }
        }
    }
}
