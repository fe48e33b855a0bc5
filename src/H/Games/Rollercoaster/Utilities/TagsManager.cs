/*
 * Tag strings compared against GameObject tags, for example by Trigger's lead-trolley check.
 */
namespace H.Games.Rollercoaster.Utilities
{
    public static class TagsManager
    {
        public static string Lava = "Lava";
        public static string Path = "Path";
        public static string LeadTrolley = "LeadTrolley";
        public static string FollowingTrolley = "FollowingTrolley";
    }
}
