/*
 * Scene component that assembles a PartProvider from part configs set in the inspector and the
 * Items of the sibling initializer and random provider wrappers, plus the spawn controller.
 * CreateItem reads every dependency when it runs, so each wrapper field must be assigned by then.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Parts.Initializers;
using H.Games.Rollercoaster.Common.Randoms;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Parts
{
    public class PartProviderWrapper : MonoBehaviourWrapper<PartProvider>
    {
        [Header("Settings")]
        [SerializeField]
        private StartingRampData startingRampData;
        
        /// <summary>
        /// One entry of this config is picked by GetRandom in CreateItem, once for each
        /// PartProvider created.
        /// </summary>
        [SerializeField]
        private FastStartConfig fastStartLineConfig;
        
        [SerializeField]
        private LineConfig joins;
        
        [SerializeField]
        private HillConfig[] hills;

        [SerializeField]
        private LoopConfig[] loops;

        [SerializeField]
        private JumpingRampConfig[] jumpingRamps;

        /// <summary>
        /// Passed through unchanged to the provider.
        /// </summary>
        [SerializeField] 
        private StoredPartData[] testParts;

        [Header("Dependencies")]
        [SerializeField]
        private LineInitializerWrapper lineInitializerWrapper;

        [SerializeField]
        private HillIinitializerWrapper hillIinitializerWrapper;
        
        [SerializeField]
        private LoopInitializerWrapper loopInitializerWrapper;

        [SerializeField]
        private JumpingRampInitializerWrapper jumpingRampInitializerWrapper;

        [SerializeField]
        private StartingRampInitializerWrapper startingRampInitializerWrapper;

        [SerializeField]
        private FastStartLineInitializerWrapper fastStartLineInitializerWrapper;

        [SerializeField]
        private RandomProviderWrapper randomProviderWrapper;

        [SerializeField] 
        private PartSpawnController partSpawnController;


        protected override PartProvider CreateItem()
        {
            // Argument order follows the PartProvider constructor, with the loop initializer
            // before the hill one, unlike the field order above.
            return new PartProvider(
                lineInitializerWrapper.Item,
                loopInitializerWrapper.Item,
                hillIinitializerWrapper.Item,
                jumpingRampInitializerWrapper.Item,
                startingRampInitializerWrapper.Item,
                fastStartLineInitializerWrapper.Item,
                startingRampData,
                fastStartLineConfig.GetRandom(),
                joins,
                hills,
                loops,
                jumpingRamps,
                randomProviderWrapper.Item,
                partSpawnController,
                testParts
                );
        }
    }
}
