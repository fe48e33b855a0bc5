/*
 * One avatar option in the picker. Its avatar index is its position among its siblings.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarButton : HButton
    {
        [SerializeField] private GameObject frameObject;
        [SerializeField] private Image avatarImage;

        /// <summary>
        /// This matches the order in which AvatarsWindow instantiates buttons, so the n-th child
        /// maps to sprite n. Reordering the children changes which avatar a button selects.
        /// </summary>
        public int AvatarId => transform.GetSiblingIndex(); 
        
        public bool IsCurrent
        {
            set => frameObject.SetActive(value);
        }

        public void SetSprite(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }
    }
}
