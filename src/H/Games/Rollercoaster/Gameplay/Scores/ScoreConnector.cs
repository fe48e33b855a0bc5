/*
 * On Awake, passes the scene's score controller wrapper to the segment pool wrapper through its
 * Init call, linking the two.
 */
using H.Games.Rollercoaster.Paths.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    public class ScoreConnector : MonoBehaviour
    {
        [SerializeField] private ScoreControllerWrapper scoreControllerWrapper;
        [SerializeField] private SegmentPoolWrapper segmentPoolWrapper;

        private void Awake()
        {
            segmentPoolWrapper.Init(scoreControllerWrapper);
        }
    }
}
