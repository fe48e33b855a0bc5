/*
 * Places the finish activator and the average-score activator/deactivator pair, reacting to the
 * path initializers from the GameContext. The finish activator is placed when a finish line part
 * is created. The average-score pair is placed when a fast start part is created. Each object is
 * moved to its part's start or end plus an offset from the part data, then switched on. Target
 * assignment is not done here.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Parts.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    public class BoxActivatorsMediator : MonoBehaviour
    {
        [SerializeField]
        private BoxActivator finishActivator;

        [SerializeField]
        private BoxActivator averageScoreActivator;

        [SerializeField]
        private BoxDeactivator averageScoreDeactivator;

        [SerializeField]
        private GameContext gameContext;

        private IPartInitializer<FinishLineData> finishLineInitializer;
        private IPartInitializer<FastStartData> fastStartLineInitializer;

        private void Awake()
        {
            finishLineInitializer = gameContext.FinishLineInitializer;
            fastStartLineInitializer = gameContext.FastStartInitializer;
        }

        private void OnEnable()
        {
            finishLineInitializer.OnCreated += HandleFinishLineCreated;
            fastStartLineInitializer.OnCreated += HandleFastStartCreated;
        }

        /// <summary>
        /// The initializer events are removed only if the GameContext is not null; Unity's == also
        /// reports a destroyed object as null.
        /// </summary>
        private void OnDisable()
        {
            if (gameContext != null)
            {
                finishLineInitializer.OnCreated -= HandleFinishLineCreated;
                fastStartLineInitializer.OnCreated -= HandleFastStartCreated;
            }
        }

        private void HandleFinishLineCreated(FinishLineData data, Part part)
        {
            // The 2D offset becomes a Vector3 with z = 0, so the z value comes from the part. For
            // example, a Start of (10, 2, 0) plus an offset of (1.5, -0.5) gives (11.5, 1.5, 0).
            finishActivator.transform.position = part.Start + (Vector3)data.FinishActivatorOffset;
            finishActivator.gameObject.SetActive(true);
        }

        private void HandleFastStartCreated(FastStartData data, Part part)
        {
            averageScoreActivator.transform.position = part.Start + (Vector3)data.AvgScoreActivatorOffset;
            averageScoreActivator.gameObject.SetActive(true);

            // The deactivator is placed from the part's End, while the activator is placed from
            // its Start. The average-score zone therefore spans the fast start part.
            averageScoreDeactivator.transform.position = part.End + (Vector3)data.AvgScoreDeactivatorOffset;
            averageScoreDeactivator.gameObject.SetActive(true);
        }
    }
}
