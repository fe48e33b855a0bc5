// Stand-in for UnityEngine.Screen (Unity engine): a phone screen's size and dpi; tests may set the width, which Engine.Reset restores.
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
        public static int height => 1920;
        public static float dpi => 480f;

        private static void Defaults()
        {
            width = 1080;
        }
    }
}
