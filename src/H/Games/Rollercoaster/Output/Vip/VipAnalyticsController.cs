/*
 * Sends the VIP analytics events: dialog shown, dialog hidden and button clicked. Each event takes
 * its name from the config. Each event also carries the config's St1 and St2 values as "st1" and
 * "st2" parameters. The shown event adds an "st3" value that records where the dialog was opened
 * from.
 */
using CalsaLio.API;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipAnalyticsController
    {
        private readonly VipAnalyticsConfig config;

        public VipAnalyticsController(VipAnalyticsConfig config)
        {
            this.config = config;
        }

        public void SendShowDialogEvent(string st3)
        {
            SendEvent(config.ShowEventName, st3);
        }

        public void SendHideDialogEvent()
        {
            SendEvent(config.HideEventName);
        }

        public void SendButtonClickEvent()
        {
            // The click event always uses "menu" as its st3 value, so it shares the
            // three-parameter overload with the show event.
            SendEvent(config.ButtonClickEventName, "menu");
        }

        /// <summary>
        /// Sends an event with only the two config parameters; the hide event uses this overload.
        /// </summary>
        private void SendEvent(string name)
        {
            HApi.Utils.SendAnalyticsEvent(name,
                new AnalyticsParamData("st1", config.St1),
                new AnalyticsParamData("st2", config.St2)
            );
        }

        /// <summary>
        /// Same as the two-parameter overload, with a third "st3" parameter. The mediator passes
        /// "button" or an empty string here.
        /// </summary>
        private void SendEvent(string name, string st3)
        {
            HApi.Utils.SendAnalyticsEvent(name,
                new AnalyticsParamData("st1", config.St1),
                new AnalyticsParamData("st2", config.St2),
                new AnalyticsParamData("st3", st3)
            );
        }
    }
}
