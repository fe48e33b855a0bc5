/*
 * Each frame, drifts the object along the configured direction at a speed drawn once in Start.
 * Direction isn't normalized, so its length scales the speed.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Level
{
    public class Cloud : MonoBehaviour
    {
        [SerializeField] private CloudConfig config;
        
        private float speed;

        private void Start()
        {
            speed = config.SpeedRange.GetRandom();
        }

        private void Update()
        {
            transform.position += (Vector3) config.Direction * (speed * Time.deltaTime);
        }
    }
}
