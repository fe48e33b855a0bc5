// Stand-in for UnityEngine.Screen (Unity engine): a phone screen's size and dpi; settable by the start and tests; Engine.Reset restores them.
namespace UnityEngine
{
    public static class Screen
    {
        static Screen()
        {
            Defaults();
            Engine.OnReset += Defaults;
        }

        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }

        private static void Defaults()
        {
            width = 1080;
            height = 1920;
            dpi = 480f;
        }
    }
}
