/*
 * While the game is Idle and the item is active, each frame finds a scene component of type T and
 * moves the item to that component's world y. It then adds a configured offset in anchored space.
 * Start caches the positions. They are rewritten only when the target's y differs from the cached
 * y, so the offset is applied once per change, not every frame. If no T exists, or it has no
 * RectTransform, the item is deactivated, and Update then stops moving it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    public class VerticalItemAligner<T> : MonoBehaviour
        where T : Component
    {
        [SerializeField]
        private RectTransform item;

        [SerializeField]
        private VerticalItemAlignerConfig config;

        [SerializeField]
        private GameContext gameContext;

        private GameStateController gameStateController;
        private Vector2 itemPosition;
        private Vector2 itemAnchoredPosition;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
        }

        private void Start()
        {
            itemPosition = item.position;
            itemAnchoredPosition = item.anchoredPosition;
        }

        private void Update()
        {
            if (CanUpdatePosition())
            {
                UpdateButtonPosition();
            }
        }

        private bool CanUpdatePosition()
        {
            return item.gameObject.activeInHierarchy && gameStateController.State == GameStateEnum.Idle;
        }

        private void UpdateButtonPosition()
        {
            T target = FindObjectOfType<T>();
            if (target != null)
            {
                RectTransform targetRectTransform = target.GetComponent<RectTransform>();
                if (targetRectTransform != null)
                {
                    if (!itemPosition.y.Equals(targetRectTransform.position.y))
                    {
                        itemPosition.y = targetRectTransform.position.y;

                        item.position = itemPosition;

                        // The offset is added to the anchored y that results from the world move;
                        // x keeps the anchored value cached in Start.
                        itemAnchoredPosition.y = item.anchoredPosition.y + config.AnchoredOffsetY;

                        item.anchoredPosition = itemAnchoredPosition;
                    }

                    return;
                }
            }

            item.gameObject.SetActive(false);
        }
    }
}
