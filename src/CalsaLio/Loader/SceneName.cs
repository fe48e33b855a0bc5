/*
 * Scene names used by the loader code, together with TargetOrder, which lists them from Splash to
 * Gameplay.
 */
namespace CalsaLio.Loader
{
  public static class SceneName
  {
    public const string GDPR_SCENE = "GDPRScene";
    public const string SPLASH = "Splash";
    public const string CORE = "Core";
    public const string GAMEPLAY = "Gameplay";
    public const string GAMEPLAY_UI = "GameplayUI";

    public static readonly string[] TargetOrder =
      {SPLASH, GDPR_SCENE, CORE, GAMEPLAY_UI, GAMEPLAY};
  }
}
