/*
 * Animates one passenger from a start point to a target with DOTween. It stays flagged as Dropping
 * until the rotation tween completes, then raises OnDropped with itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output.Passengers
{
    public class PassengerView : MonoBehaviour
    {
        [SerializeField]
        private PassengerConfig config;

        public UnityAction<PassengerView> OnDropped;

        public bool Dropping;

        public void Drop(Vector3 from, Vector3 to)
        {
            Dropping = true;

            // Keeps the view's own depth, so only x and y come from the caller.
            from.z = transform.position.z;
            transform.position = from;
            // Resetting rotation makes every drop spin from upright. FastBeyond360 lets angles
            // past 360 make full extra turns.
            transform.rotation = Quaternion.Euler(Vector3.zero);

            transform.DOMoveX(to.x, config.DropDuration);
            transform.DOMoveY(to.y, config.DropDuration).SetEase(config.HeightCurve);
            transform.DORotate(Vector3.forward * config.RotationRange.GetRandom(), config.DropDuration, RotateMode.FastBeyond360).OnComplete(FinishDrop);
        }

        private void FinishDrop()
        {
            Dropping = false;
            OnDropped?.Invoke(this);
        }
    }
}
