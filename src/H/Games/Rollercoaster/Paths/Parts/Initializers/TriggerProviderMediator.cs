/*
 * Places bats-on and bats-off triggers on each newly created multi-hill part. Awake takes both
 * trigger providers and the multi-hill initializer from the game context, and OnEnable subscribes
 * to the initializer's OnCreated event. Each created part's bats-on data goes to one provider and
 * its bats-off data to the other, and each provider may or may not spawn triggers for it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Triggers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class TriggerProviderMediator : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext = default;

        private TriggerProvider batsOnTriggerProvider;
        private TriggerProvider batsOffTriggerProvider;
        
        private IPartInitializer<MultiHillData> multiHillInitializer;
        
        private void Awake()
        {
            batsOnTriggerProvider = gameContext.BatsOnTriggerProvider;
            batsOffTriggerProvider = gameContext.BatsOffTriggerProvider;
            multiHillInitializer = gameContext.MultiHillInitializer;
        }

        /// <summary>
        /// Unity runs Awake before the first OnEnable, so the initializer is already cached when
        /// the handler is attached.
        /// </summary>
        private void OnEnable()
        {
            multiHillInitializer.OnCreated += HandleMultiHillCreated;
        }

        /// <summary>
        /// Detaching here stops a later re-enable from adding a second subscription, which would
        /// hand every part to the providers twice.
        /// </summary>
        private void OnDisable()
        {
            multiHillInitializer.OnCreated -= HandleMultiHillCreated;
        }

        private void HandleMultiHillCreated(MultiHillData data, Part part)
        {
            batsOnTriggerProvider.TrySpawnTriggers(data.BatsOnTriggerData, part);
            batsOffTriggerProvider.TrySpawnTriggers(data.BatsOffTriggerData, part);
        }
    }
}
