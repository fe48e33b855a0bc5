/*
 * Keeps the splash visible until the Gameplay scene finishes loading, then hides it with an
 * animator trigger or, when there is no Animator, by destroying it. Pause and Resume freeze and
 * restart that animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class SplashScreen : MonoBehaviour
    {
        [SerializeField]
        private string hidingTriggerName = "Hide";

        private void Awake()
        {
            // The handler stays subscribed for the object's lifetime, and OnDestroy removes it so
            // the static event holds no destroyed object.
            SceneManager.sceneLoaded += OnLoadScene;
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnLoadScene;
        }

        private void OnLoadScene(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == SceneName.GAMEPLAY)
            {
                TryHideSplashScreen();
            }
        }
        
        private void TryHideSplashScreen()
        {
            Hide();
        }

        private void Hide()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger(hidingTriggerName);
            }
            else
            {
                Destroy(gameObject);
            }
        }
        public void Pause()
        {
            Animator animator = GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }
            // Keeping the controller state means re-enabling continues the animation where it
            // stopped instead of restarting it.
            animator.keepAnimatorControllerStateOnDisable = true;
            animator.enabled = false;
        }
        public void Resume()
        {
            Animator animator = GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }
            animator.enabled = true;
        }
    }
}
