/*
 * Analytics strings for the VIP screen: values named St1 and St2 plus open, close and click event
 * names; the initializers are defaults an asset can override.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Vip
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Vip/Vip Analytics")]
    public class VipAnalyticsConfig : BaseConfig
    {
        public string St1 = "menu";
        public string St2 = "vip_screen";

        public string ShowEventName = "vip_screen_opened";
        public string HideEventName = "vip_screen_closed";
        public string ButtonClickEventName = "vip_clicked";
    }
}
