/*
 * Avatar picker window that fills its container with one choose-avatar button per avatar. It
 * creates one button per frame when shown. AvatarsCount is set by AvatarsWindowConstructor before
 * Show.
 */
using System.Collections;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindow : Window
    {
        [SerializeField] private ChooseAvatarButton buttonPrefab;
        [SerializeField] private Transform buttonsContainer;

        public int AvatarsCount { get; set; }

        protected override void OnShow()
        {
            StopAllCoroutines();
            StartCoroutine(ProcessRefreshing());
        }

        private IEnumerator ProcessRefreshing()
        {
            // The loop starts from the existing child count, so reopening the window adds only the
            // missing buttons. With 8 avatars and 5 buttons already present, three are created.
            for (int i = buttonsContainer.childCount; i < AvatarsCount; i++)
            {
                Instantiate(buttonPrefab, buttonsContainer);
                yield return null;
            }
        }
    }
}
