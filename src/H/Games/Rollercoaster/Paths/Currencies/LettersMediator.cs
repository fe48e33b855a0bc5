/*
 * Gives the shared LettersPool from the game context its parent transform in Awake, so letters
 * obtained afterwards are created under that transform.
 */
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    public class LettersMediator : MonoBehaviour
    {
        [SerializeField]
        private Transform parent;

        [SerializeField]
        private GameContext gameContext;

        private LettersPool lettersPool;

        private void Awake()
        {
            lettersPool = gameContext.LettersPool;
            lettersPool.Parent = parent;
        }
    }
}
