using CalsaLio.API;
using UnityEngine;
using TMPro;

namespace CalsaLio.LetterCollection.Implementation.View
{
    /// <summary>
    /// A letter on the track; collected when something enters its trigger.
    /// </summary>
    public class LetterPickup : MonoBehaviour
    {
        [SerializeField] private TMP_Text label;

        public char Letter { get; private set; }

        public void Setup(char letter)
        {
            Letter = letter;
            label.text = letter.ToString();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            HApi.Gameplay.CollectLetter(Letter);
            Destroy(gameObject);
        }
    }
}
