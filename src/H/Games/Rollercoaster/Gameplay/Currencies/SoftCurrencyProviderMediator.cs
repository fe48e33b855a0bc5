/*
 * Connects path part creation to currency spawning. Awake takes the shared provider and the loop,
 * hill, multi-hill and jumping ramp initializers from the GameContext asset. While the component
 * is enabled, it listens to each initializer's OnCreated event and forwards the created part's
 * CurrencyData and Part to TryInitCurrencies. Update then asks the provider every frame to spawn
 * its next batch of queued positions, so items appear gradually after parts are built. Unity runs
 * Awake before OnEnable, so the cached initializers are set before subscribing.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Parts.Initializers;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    public class SoftCurrencyProviderMediator : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;

        private SoftCurrencyProvider softCurrencyProvider;
        private IPartInitializer<LoopData> loopInitializer;
        private IPartInitializer<HillData> hillInitializer;
        private IPartInitializer<MultiHillData> multiHillInitializer;
        private IPartInitializer<JumpingRampData> jumpingRampInitializer;

        private void Awake()
        {
            softCurrencyProvider = gameContext.SoftCurrencyProvider;
            hillInitializer = gameContext.HillInitializer;
            jumpingRampInitializer = gameContext.JumpingRampInitializer;
            loopInitializer = gameContext.LoopInitializer;
            multiHillInitializer = gameContext.MultiHillInitializer;
        }

        private void OnEnable()
        {
            loopInitializer.OnCreated += HandleLoopCreated;
            hillInitializer.OnCreated += HandleHillCreated;
            multiHillInitializer.OnCreated += HandleMultiHillCreated;
            jumpingRampInitializer.OnCreated += HandleJumpingRampCreated;
        }

        private void OnDisable()
        {
            // Unsubscribing depends only on the context reference still being set. The initializer
            // fields themselves were cached in Awake.
            if(gameContext != null)
            {
                loopInitializer.OnCreated -= HandleLoopCreated;
                hillInitializer.OnCreated -= HandleHillCreated;
                multiHillInitializer.OnCreated -= HandleMultiHillCreated;
                jumpingRampInitializer.OnCreated -= HandleJumpingRampCreated;
            }
        }

        /// <summary>
        /// Each handler passes on only the part's group spawn data and the part itself, so all four
        /// part types share the same spawning path.
        /// </summary>
        private void HandleLoopCreated(LoopData data, Part part)
        {
            softCurrencyProvider.TryInitCurrencies(data.CurrencyData, part);
        }

        private void HandleHillCreated(HillData data, Part part)
        {
            softCurrencyProvider.TryInitCurrencies(data.CurrencyData, part);
        }

        private void HandleMultiHillCreated(MultiHillData data, Part part)
        {
            softCurrencyProvider.TryInitCurrencies(data.CurrencyData, part);
        }

        private void HandleJumpingRampCreated(JumpingRampData data, Part part)
        {
            softCurrencyProvider.TryInitCurrencies(data.CurrencyData, part);
        }

        private void Update()
        {
            // Spawning happens once per frame whether or not new parts were created.
            softCurrencyProvider.SpawnCurrencies();
        }
    }
}
