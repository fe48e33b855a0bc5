/*
 * Builds and wires the gameplay object graph: each controller, pool, points provider, segment
 * initializer and part initializer is created on the first read of its property and then cached in
 * a backing field, so reading one property also constructs every dependency it names. Configs come
 * from serialized inspector assets, and several are routed through the framework wrapper on every
 * read. Awake reads a handful of these properties to fill three lists, which builds the challenge,
 * time-scale, average-score and VIP store graphs up front. OnEnable and OnDisable subscribe and
 * unsubscribe the signal listeners, Update ticks the real-time list while not paused, and
 * InitForContinue forwards to the continue-aware list.
 */
using System.Collections.Generic;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Common.Randoms;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Customizing;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Inputs;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.View;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.Common;
using H.Games.Rollercoaster.Output.PowerUps;
using H.Games.Rollercoaster.Output.Vip;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Currencies;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Parts.Initializers;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Points;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using H.Games.Rollercoaster.Paths.Segments;
using H.Games.Rollercoaster.Paths.Triggers; 
using CalsaLio.Challenges.API.Configs;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.PaidItems.API;
using Time = UnityEngine.Time;

namespace H.Games.Rollercoaster.Context
{
    using H.Games.Rollercoaster.Gameplay.PowerUps;
    using H.Games.Rollercoaster.Output.Passengers;
    using Output.Common;
    using UnityEngine;

    /// <summary>
    /// Implements IContinueAware only by fanning the call out to its own continuables list, so the
    /// context can itself be handed to whatever drives a continue.
    /// </summary>
    public class GameContext : MonoBehaviour, IContinueAware
    {
        [Header("Framework")]
        public FrameworkWrapperConfig FrameworkWrapperConfig;

        [Header("Player")]
        public PlayerHealthControllerConfig PlayerHealthControllerConfig;

        [Header("Pools")]
        [SerializeField] private BaseItemPoolConfig borderPoolConfig;
        [SerializeField] private BaseItemPoolConfig segmentPoolConfig;
        [SerializeField] private BaseItemPoolConfig currencyPoolConfig;
        [SerializeField] private BaseItemPoolConfig activatorPoolConfig;
        [SerializeField] private BaseItemPoolConfig deactivatorPoolConfig;
        [SerializeField] private BaseItemPoolConfig batsOnTriggerPoolConfig;
        [SerializeField] private BaseItemPoolConfig batsOffTriggerPoolConfig;
        [SerializeField] private BaseItemPoolConfig passengersPoolConfig;

        [Header("Points")]
        [SerializeField] private EdgePointsProviderConfig edgePointsProviderConfig;
        [SerializeField] private LinePointsProviderConfig simpleLinePointsProviderConfig;
        [SerializeField] private LinePointsProviderConfig joinyLinePointsProviderConfig;
        [SerializeField] private LinePointsProviderConfig simpleJoinyLinePointsProviderConfig;
        [SerializeField] private LinePointsProviderConfig joinySimpleLinePointsProviderConfig;

        [Header("Segments")]
        [SerializeField] private SegmentInitializerConfig segmentInitializerConfig;

        [Header("Parts")]
        [SerializeField] private PartProviderConfig partProviderConfig;
        [SerializeField] private SoftCurrencyProviderConfig softCurrencyProviderConfig;

        [Header("Challenges")]
        [SerializeField] private ChallengesConfig challengesConfig;
        [SerializeField] private ChallengeControllerConfig challengeControllerConfig;
        [SerializeField] private RandomTitleProviderConfig challengeSuccessTitleProviderConfig;
        [SerializeField] private RandomTitleProviderConfig challengeFailureTitleProviderConfig;
        /// <summary>
        /// Passed as is to ExploitController, without going through the framework wrapper.
        /// </summary>
        [SerializeField] private ExploitConfig exploitConfig;

        [Header("VIP")]
        [SerializeField] private VipAnalyticsConfig vipAnalyticsConfig;

        [Header("Remote Configs")]
        [SerializeField] private MagnetPowerUpConfig magnetPowerUpConfig;
        /// <summary>
        /// None of these config properties cache their result: every read calls the framework again
        /// with the serialized asset as the argument. Consumers that capture the value in a
        /// constructor keep whatever was returned at that moment.
        /// </summary>
        private MagnetPowerUpConfig MagnetPowerUpConfig => Framework.GetConfig(magnetPowerUpConfig);

        [SerializeField] private GameCustomConfig gameCustomConfig;
        private GameCustomConfig GameCustomConfig => Framework.GetConfig(gameCustomConfig);
        [SerializeField] private PopUpsConfig popUpsConfig;
        private PopUpsConfig PopUpsConfig => Framework.GetConfig(popUpsConfig);
        [SerializeField] private VipSubscriptionConfig vipSubscriptionConfig;
        private VipSubscriptionConfig VipSubscriptionConfig => Framework.GetConfig(vipSubscriptionConfig);
        [SerializeField] private PaidItemsConfig paidItemsConfig;
        /// <summary>
        /// PaidItems, BlockedItems and Challenges configs go through GetFrameworkConfig, while the
        /// magnet, custom, popup and VIP configs use GetConfig.
        /// </summary>
        private PaidItemsConfig PaidItemsConfig => Framework.GetFrameworkConfig(paidItemsConfig);
        [SerializeField] private BlockedItemsConfig blockedItemsConfig;
        private BlockedItemsConfig BlockedItemsConfig => Framework.GetFrameworkConfig(blockedItemsConfig);
        private ChallengesConfig ChallengesConfig => Framework.GetFrameworkConfig(challengesConfig);

        [Header("Hacky")]
        [SerializeField] private PartSpawnController partSpawnController;
        [SerializeField] private Transform player;

        /// <summary>
        /// Backing fields for the lazy properties below. A null field means the object has not been
        /// built yet, and each property assigns its field only after the constructor returns, so
        /// dependencies must never loop back to the type under construction or the getters would
        /// recurse without end.
        /// </summary>
        private IFrameworkWrapper framework;
        private RandomProvider random;
        private GameStateController gameStateController;
        private InputController inputController;
        private PauseController pauseController;
        private TimeScaleController timeScaleController;
        private ScoreController scoreController;
        private PassengerScoreController passengerScoreController;
        private SavePassengersController savePassengersController;
        private AverageScoreController averageScoreController;
        private PlayerHealthController playerHealthController;
        private PlayerGroundController playerGroundController;
        private AccelerationPowerUpController accelerationPowerUpController;
        private AverageScorePowerUpController averageScorePowerUpController;
        private SoftCurrencyPowerUpController softCurrencyPowerUpController;
        private PassengersPowerUpController passengersPowerUpController;
        private AnalyticsEventSender analyticsEventSender;
        private MagnetPowerUpController magnetPowerUpController;
        private MagnetAnalytics magnetAnalytics;
        private IVipSubscriptionController vipSubscriptionController;
        private VipStoreController vipStoreController;
        private VipAnalyticsController vipAnalyticsController;
        private PaidItemsController paidItemsController;
        private PopUpsController popUpsController;
        private SoftCurrencyProvider softCurrencyProvider;
        private TriggerProvider batsOnTriggerProvider;
        private TriggerProvider batsOffTriggerProvider;
        private SegmentPool borderPool;
        private SegmentPool segmentPool;
        private CurrencyPool currencyPool;
        private LettersPool lettersPool;
        private ActivatorPool activatorPool;
        private DeactivatorPool deactivatorPool;
        private TriggerPool batsOnTriggerPool;
        private TriggerPool batsOffTriggerPool;
        private PassengersPool passengersPool;
        private EdgePointsProvider edgePointsProvider;
        private LinePointsProvider simpleLinePointsProvider;
        private LinePointsProvider joinyLinePointsProvider;
        private LinePointsProvider simpleJoinyLinePointsProvider;
        private LinePointsProvider joinySimpleLinePointsProvider;
        private IJoinPointsProvider counterJoinPointsProvider;
        private IJoinPointsProvider middleJoinPointsProvider;
        private ISegmentDataConverter<LineData> lineDataConverter;
        private ISegmentDataConverter<CornerData> cornerDataConverter;
        private ISegmentDataConverter<CurveData> curveDataConverter;
        private ISegmentInitializer joinySegmentInitializer;
        private ISegmentInitializer simpleSegmentInitializer;
        private ISegmentInitializer simpleJoinySegmentInitializer;
        private ISegmentInitializer joinySimpleSegmentInitializer;
        private IPartInitializer<LineData> lineInitializer;
        private IPartInitializer<HillData> hillInitializer;
        private IPartInitializer<LoopData> loopInitializer;
        private IPartInitializer<JumpingRampData> jumpingRampInitializer;
        private IPartInitializer<StartingRampData> startingRampInitializer;
        private IPartInitializer<FastStartData> fastStartInitializer;
        private IPartInitializer<FinishLineData> finishLineInitializer;
        private IPartInitializer<MultiHillData> multiHillInitializer;
        private PartProvider partProvider;
        private ChallengeController challengeController;
        private ChallengeStateController challengeStateController;
        private ChallengeDistanceCalculator challengeDistanceCalculator;
        private IInvitationController challengeInvitationController;
        private IInvitationController accelerationInvitationController;
        private IInvitationController averageScoreInvitationController;
        private IInvitationController softCurrencyInvitationController;
        private IInvitationController passengersInvitationController;
        private IInvitationController magnetInvitationController;
        private IInvitationController vipInvitationController;
        private ITitleProvider challengeFailureTitleProvider;
        private ITitleProvider challengeSuccessTitleProvider;
        private ExploitController exploitController;
        private GameCustomizing gameCustomizing;

        /// <summary>
        /// Filled once in Awake and never changed afterwards, so repeated enable and disable cycles
        /// subscribe and unsubscribe the same four listeners each time.
        /// </summary>
        private readonly List<ISignalListener> signalListeners = new List<ISignalListener>(); 
        /// <summary>
        /// Ticked from Update with unscaled time; ChallengeController appears here and in
        /// signalListeners, since it both receives signals and updates per frame.
        /// </summary>
        private readonly List<IUpdateable> realTimeItems = new List<IUpdateable>();
        /// <summary>
        /// Receives InitForContinue calls; currently holds PlayerHealthController alone.
        /// </summary>
        private readonly List<IContinueAware> continuables = new List<IContinueAware>();

        /// <summary>
        /// Built from the public FrameworkWrapperConfig on first use; nearly every remote config
        /// and several controllers go through this single instance.
        /// </summary>
        private IFrameworkWrapper Framework => framework ?? (framework = new FrameworkWrapper(FrameworkWrapperConfig));
        private RandomProvider Random => random ?? (random = new RandomProvider());
        /// <summary>
        /// Game state is shared: the challenge, average-score, popup and power-up controllers all
        /// receive this same instance.
        /// </summary>
        public GameStateController GameStateController => gameStateController ?? (gameStateController = new GameStateController(Framework));
        public InputController InputController => inputController ?? (inputController = new InputController());
        public PauseController PauseController => pauseController ?? (pauseController = new PauseController());
        /// <summary>
        /// Reading this first also builds ChallengeController and ScoreController, and
        /// GameCustomConfig is fetched from the framework at that moment.
        /// </summary>
        public TimeScaleController TimeScaleController => timeScaleController ?? (timeScaleController = new TimeScaleController(ChallengeController, ScoreController, GameCustomConfig));
        /// <summary>
        /// Framework.BestScore is read only once, when ScoreController is first constructed.
        /// </summary>
        public ScoreController ScoreController => scoreController ?? (scoreController = new ScoreController(Framework.BestScore));
        /// <summary>
        /// Reading this builds PassengersPowerUpController first, including its Init call.
        /// </summary>
        public PassengerScoreController PassengerScoreController => passengerScoreController ?? (passengerScoreController = new PassengerScoreController(PassengersPowerUpController));
        public SavePassengersController SavePassengersController => savePassengersController ?? (savePassengersController = new SavePassengersController(GameCustomConfig));
        public AverageScoreController AverageScoreController => averageScoreController ?? (averageScoreController = new AverageScoreController(GameStateController, ChallengeController, ScoreController, Framework));
        public PlayerHealthController PlayerHealthController => playerHealthController ?? (playerHealthController = new PlayerHealthController(PlayerHealthControllerConfig));
        public PlayerGroundController PlayerGroundController => playerGroundController ?? (playerGroundController = new PlayerGroundController());
        public AccelerationPowerUpController AccelerationPowerUpController
        {
            get
            {
                // Unlike the one-line properties, the field is assigned before Init runs, so if
                // Init reaches back through this property it gets the same instance instead of
                // constructing a second one. Constructor arguments are still resolved beforehand,
                // under the no-cycle rule.
                if (accelerationPowerUpController == null)
                {
                    accelerationPowerUpController = new AccelerationPowerUpController(GameStateController, AnalyticsEventSender, Framework, GameCustomConfig, VipSubscriptionController);
                    accelerationPowerUpController.Init();
                }
                return accelerationPowerUpController;
            }
        }

        public AverageScorePowerUpController AverageScorePowerUpController
        {
            get
            {
                if (averageScorePowerUpController == null)
                {
                    // The only power-up built without VipSubscriptionController; it takes
                    // AverageScoreController instead, which in turn pulls in ChallengeController.
                    averageScorePowerUpController = new AverageScorePowerUpController(GameStateController, AnalyticsEventSender, Framework, AverageScoreController, GameCustomConfig);
                    averageScorePowerUpController.Init();
                }
                return averageScorePowerUpController;
            }
        }

        public SoftCurrencyPowerUpController SoftCurrencyPowerUpController
        {
            get
            {
                if (softCurrencyPowerUpController == null)
                {
                    softCurrencyPowerUpController = new SoftCurrencyPowerUpController(GameStateController, AnalyticsEventSender, Framework, GameCustomConfig, VipSubscriptionController);
                    softCurrencyPowerUpController.Init();
                }
                return softCurrencyPowerUpController;
            }
        }

        public PassengersPowerUpController PassengersPowerUpController
        {
            get
            {
                if (passengersPowerUpController == null)
                {
                    passengersPowerUpController = new PassengersPowerUpController(GameStateController, AnalyticsEventSender, Framework, GameCustomConfig, VipSubscriptionController);
                    passengersPowerUpController.Init();
                }
                return passengersPowerUpController;
            }
        }

        /// <summary>
        /// Private and typed as the interface, so the four score-based power-up controllers share
        /// one sender that outside code cannot reach through this context.
        /// </summary>
        private IAnalyticsEventSender AnalyticsEventSender => analyticsEventSender ?? (analyticsEventSender = new AnalyticsEventSender());
        /// <summary>
        /// MagnetPowerUpConfig is read from the framework only here, at first construction, and the
        /// result is kept by the controller.
        /// </summary>
        public MagnetPowerUpController MagnetPowerUpController => magnetPowerUpController ?? (magnetPowerUpController = new MagnetPowerUpController(MagnetPowerUpConfig, Framework, VipSubscriptionController));
        public MagnetAnalytics MagnetAnalytics => magnetAnalytics ?? (magnetAnalytics = new MagnetAnalytics());
        /// <summary>
        /// Shared by the acceleration, soft currency, passengers and magnet power-ups, the VIP
        /// store, the VIP invitation and GameCustomizing, so they all see one subscription state.
        /// </summary>
        public IVipSubscriptionController VipSubscriptionController => vipSubscriptionController ?? (vipSubscriptionController = new VipSubscriptionController(VipSubscriptionConfig, Framework));
        /// <summary>
        /// Building this also builds PaidItemsController and fetches BlockedItemsConfig from the
        /// framework.
        /// </summary>
        public VipStoreController VipStoreController => vipStoreController ?? (vipStoreController = new VipStoreController(VipSubscriptionController, PaidItemsController, BlockedItemsConfig));
        public VipAnalyticsController VipAnalyticsController => vipAnalyticsController ?? (vipAnalyticsController = new VipAnalyticsController(vipAnalyticsConfig));
        public PaidItemsController PaidItemsController => paidItemsController ?? (paidItemsController = new PaidItemsController(Framework, PaidItemsConfig));
        public PopUpsController PopUpsController
        {
            get
            {
                // The array is rebuilt on every read, and each read touches all seven invitation
                // properties, but it only reaches PopUpsController when popUpsController is still
                // null. The first read therefore builds every invitation controller and the
                // power-up controllers behind them, in the order magnet, challenge, VIP,
                // acceleration, average score, soft currency, passengers.
                var invitationControllers = new IInvitationController[] { MagnetInvitationController, ChallengeInvitationController, VipInvitationController, AccelerationInvitationController, AverageScoreInvitationController, SoftCurrencyInvitationController, PassengersInvitationController };
                return popUpsController ?? (popUpsController = new PopUpsController(GameStateController, invitationControllers));
            }
        }

        /// <summary>
        /// Currency and letter pools are shared with any other code that reads CurrencyPool or
        /// LettersPool from this context.
        /// </summary>
        public SoftCurrencyProvider SoftCurrencyProvider => softCurrencyProvider ?? (softCurrencyProvider = new SoftCurrencyProvider(ChallengeController, CurrencyPool, LettersPool, softCurrencyProviderConfig));

        /// <summary>
        /// Each trigger provider wraps its own pool, so the on and off triggers never draw from the
        /// same objects.
        /// </summary>
        public TriggerProvider BatsOnTriggerProvider => batsOnTriggerProvider ?? (batsOnTriggerProvider = new TriggerProvider(BatsOnTriggerPool));
        public TriggerProvider BatsOffTriggerProvider => batsOffTriggerProvider ?? (batsOffTriggerProvider = new TriggerProvider(BatsOffTriggerPool));

        /// <summary>
        /// Both segment pools receive this context along with their config, giving them access to
        /// its public members.
        /// </summary>
        public SegmentPool BorderPool => borderPool ?? (borderPool = new SegmentPool(this, borderPoolConfig));
        public SegmentPool SegmentPool => segmentPool ?? (segmentPool = new SegmentPool(this, segmentPoolConfig));
        public CurrencyPool CurrencyPool => currencyPool ?? (currencyPool = new CurrencyPool(currencyPoolConfig));
        public LettersPool LettersPool => lettersPool ?? (lettersPool = new LettersPool());
        public ActivatorPool ActivatorPool => activatorPool ?? (activatorPool = new ActivatorPool(activatorPoolConfig));
        public DeactivatorPool DeactivatorPool => deactivatorPool ?? (deactivatorPool = new DeactivatorPool(deactivatorPoolConfig));
        public TriggerPool BatsOnTriggerPool => batsOnTriggerPool ?? (batsOnTriggerPool = new TriggerPool(batsOnTriggerPoolConfig));
        public TriggerPool BatsOffTriggerPool => batsOffTriggerPool ?? (batsOffTriggerPool = new TriggerPool(batsOffTriggerPoolConfig));
        public PassengersPool PassengersPool => passengersPool ?? (passengersPool = new PassengersPool(passengersPoolConfig));

        private EdgePointsProvider EdgePointsProvider => edgePointsProvider ?? (edgePointsProvider = new EdgePointsProvider(edgePointsProviderConfig));
        /// <summary>
        /// All four line points providers pass the same CounterJoinPointsProvider instance for both
        /// join arguments, so they share one join points object.
        /// </summary>
        private LinePointsProvider SimpleLinePointsProvider => simpleLinePointsProvider ?? (simpleLinePointsProvider = new LinePointsProvider(simpleLinePointsProviderConfig, CounterJoinPointsProvider, CounterJoinPointsProvider));
        private LinePointsProvider JoinyLinePointsProvider => joinyLinePointsProvider ?? (joinyLinePointsProvider = new LinePointsProvider(joinyLinePointsProviderConfig, CounterJoinPointsProvider, CounterJoinPointsProvider));
        private LinePointsProvider SimpleJoinyLinePointsProvider => simpleJoinyLinePointsProvider ?? (simpleJoinyLinePointsProvider = new LinePointsProvider(simpleJoinyLinePointsProviderConfig, CounterJoinPointsProvider, CounterJoinPointsProvider));
        private LinePointsProvider JoinySimpleLinePointsProvider => joinySimpleLinePointsProvider ?? (joinySimpleLinePointsProvider = new LinePointsProvider(joinySimpleLinePointsProviderConfig, CounterJoinPointsProvider, CounterJoinPointsProvider));
        private IJoinPointsProvider CounterJoinPointsProvider => counterJoinPointsProvider ?? (counterJoinPointsProvider = new CounterJoinPointsProvider());

        private ISegmentDataConverter<CornerData> CornerDataConverter => cornerDataConverter ?? (cornerDataConverter = new CornerDataConverter());
        private ISegmentDataConverter<CurveData> CurveDataConverter => curveDataConverter ?? (curveDataConverter = new CurveDataConverter());
        private ISegmentDataConverter<LineData> LineDataConverter => lineDataConverter ?? (lineDataConverter = new LineDataConverter());

        /// <summary>
        /// The four segment initializers differ only in the line points provider; they share the
        /// config, EdgePointsProvider and both SegmentPool and BorderPool, so every segment kind
        /// draws from the same pools.
        /// </summary>
        private ISegmentInitializer SimpleSegmentInitializer => simpleSegmentInitializer ?? (simpleSegmentInitializer = new SegmentInitializer(segmentInitializerConfig, EdgePointsProvider, SimpleLinePointsProvider, SegmentPool, BorderPool));
        private ISegmentInitializer JoinySegmentInitializer => joinySegmentInitializer ?? (joinySegmentInitializer = new SegmentInitializer(segmentInitializerConfig, EdgePointsProvider, JoinyLinePointsProvider, SegmentPool, BorderPool));
        private ISegmentInitializer SimpleJoinySegmentInitializer => simpleJoinySegmentInitializer ?? (simpleJoinySegmentInitializer = new SegmentInitializer(segmentInitializerConfig, EdgePointsProvider, SimpleJoinyLinePointsProvider, SegmentPool, BorderPool));
        private ISegmentInitializer JoinySimpleSegmentInitializer => joinySimpleSegmentInitializer ?? (joinySimpleSegmentInitializer = new SegmentInitializer(segmentInitializerConfig, EdgePointsProvider, JoinySimpleLinePointsProvider, SegmentPool, BorderPool));
        
        /// <summary>
        /// Line and finish line parts use the simple segment initializer, hills, loops, starting
        /// ramps and fast starts use the joiny one, and jumping ramps take both mixed initializers.
        /// </summary>
        private IPartInitializer<LineData> LineInitializer => lineInitializer ?? (lineInitializer = new LineInitializer(SimpleSegmentInitializer, LineDataConverter));
        public IPartInitializer<HillData> HillInitializer => hillInitializer ?? (hillInitializer = new HillInitializer(JoinySegmentInitializer, CurveDataConverter));
        /// <summary>
        /// Loops are the only parts given the activator and deactivator pools.
        /// </summary>
        public IPartInitializer<LoopData> LoopInitializer => loopInitializer ?? (loopInitializer = new LoopInitializer(JoinySegmentInitializer, LineDataConverter, CurveDataConverter, ActivatorPool, DeactivatorPool));
        public IPartInitializer<JumpingRampData> JumpingRampInitializer => jumpingRampInitializer ?? (jumpingRampInitializer = new JumpingRampInitializer(JoinySimpleSegmentInitializer, SimpleJoinySegmentInitializer, CornerDataConverter));
        private IPartInitializer<StartingRampData> StartingRampInitializer => startingRampInitializer ?? (startingRampInitializer = new StartingRampInitializer(JoinySegmentInitializer, LineDataConverter, CurveDataConverter));
        public IPartInitializer<FastStartData> FastStartInitializer => fastStartInitializer ?? (fastStartInitializer = new FastStartLineInitializer(JoinySegmentInitializer, CornerDataConverter, CurveDataConverter, LineDataConverter));
        public IPartInitializer<FinishLineData> FinishLineInitializer => finishLineInitializer ?? (finishLineInitializer = new FinishLineInitializer(SimpleSegmentInitializer, LineDataConverter));
        /// <summary>
        /// Multi-hills reuse the same HillInitializer instance instead of touching segments
        /// directly.
        /// </summary>
        public IPartInitializer<MultiHillData> MultiHillInitializer => multiHillInitializer ?? (multiHillInitializer = new MultiHillInitializer(HillInitializer));

        /// <summary>
        /// Reading this builds every part initializer, the random provider and ChallengeController,
        /// and it needs partSpawnController set in the inspector.
        /// </summary>
        public PartProvider PartProvider => partProvider ?? (partProvider = new PartProvider(partProviderConfig, LineInitializer, LoopInitializer, HillInitializer, MultiHillInitializer, JumpingRampInitializer, StartingRampInitializer, FastStartInitializer, FinishLineInitializer, Random, partSpawnController, ChallengeController));

        /// <summary>
        /// Needs the player Transform from the inspector; reading this builds game state, score,
        /// player health and ground controllers, the distance calculator and both title providers
        /// if they do not exist yet.
        /// </summary>
        public ChallengeController ChallengeController => challengeController ?? (challengeController = new ChallengeController(challengeControllerConfig, GameStateController, ScoreController, PlayerHealthController, PlayerGroundController, player, ChallengeDistanceCalculator, ChallengeFailureTitleProvider, ChallengeSuccessTitleProvider));
        public ChallengeStateController ChallengeStateController => challengeStateController ?? (challengeStateController = new ChallengeStateController(Framework, ChallengeController));
        private ChallengeDistanceCalculator ChallengeDistanceCalculator => challengeDistanceCalculator ?? (challengeDistanceCalculator = new ChallengeDistanceCalculator(partProviderConfig));
        /// <summary>
        /// PopUpsConfig is read twice during this first build, once here and once per other
        /// invitation property, each through a fresh framework call.
        /// </summary>
        public IInvitationController ChallengeInvitationController => challengeInvitationController ?? (challengeInvitationController = new ChallengeInvitationController(PopUpsConfig.Challenges, ChallengesConfig, ChallengeStateController));

        /// <summary>
        /// The generic power-up invitation controllers differ only in type arguments, the
        /// PopUpsConfig section and the power-up controller; reading one triggers that power-up's
        /// construction and Init.
        /// </summary>
        public IInvitationController AccelerationInvitationController => accelerationInvitationController ?? (accelerationInvitationController = new PowerUpInvitationController<PowerUpInvitationData, AccelerationPowerUpController, AccelerationPowerUpControllerData>(PopUpsConfig.Acceleration, AccelerationPowerUpController));
        public IInvitationController AverageScoreInvitationController => averageScoreInvitationController ?? (averageScoreInvitationController = new PowerUpInvitationController<PowerUpInvitationData, AverageScorePowerUpController, AverageScorePowerUpControllerData>(PopUpsConfig.AverageScore, AverageScorePowerUpController));
        public IInvitationController SoftCurrencyInvitationController => softCurrencyInvitationController ?? (softCurrencyInvitationController = new PowerUpInvitationController<PowerUpInvitationData, SoftCurrencyPowerUpController, SoftCurrencyPowerUpControllerData>(PopUpsConfig.SoftCurrency, SoftCurrencyPowerUpController));
        public IInvitationController PassengersInvitationController => passengersInvitationController ?? (passengersInvitationController = new PowerUpInvitationController<PowerUpInvitationData, PassengersPowerUpController, PassengersPowerUpControllerData>(PopUpsConfig.Passengers, PassengersPowerUpController));
        public IInvitationController MagnetInvitationController => magnetInvitationController ?? (magnetInvitationController = new MagnetInvitationController(MagnetPowerUpController));
        /// <summary>
        /// Takes the subscription controller and the VIP section of PopUpsConfig, in the opposite
        /// argument order from the power-up invitations.
        /// </summary>
        public IInvitationController VipInvitationController => vipInvitationController ?? (vipInvitationController = new VipInvitationController(VipSubscriptionController, PopUpsConfig.VipSubscription));

        private ITitleProvider ChallengeSuccessTitleProvider => challengeSuccessTitleProvider ?? (challengeSuccessTitleProvider = new RandomTitleProvider(challengeSuccessTitleProviderConfig));
        private ITitleProvider ChallengeFailureTitleProvider => challengeFailureTitleProvider ?? (challengeFailureTitleProvider = new RandomTitleProvider(challengeFailureTitleProviderConfig));

        public ExploitController ExploitController => exploitController ?? (exploitController = new ExploitController(exploitConfig));

        /// <summary>
        /// Reading this builds player health, score, the acceleration, average score and soft
        /// currency power-ups with their Init calls, and the VIP subscription controller.
        /// </summary>
        public GameCustomizing GameCustomizing => gameCustomizing ?? (gameCustomizing = new GameCustomizing(PlayerHealthController, ScoreController, AccelerationPowerUpController,
            AverageScorePowerUpController, SoftCurrencyPowerUpController, VipSubscriptionController, GameCustomConfig));

        /// <summary>
        /// Unity calls Awake before OnEnable, so the signal list is full by the time
        /// SubscribeListeners runs for the first time.
        /// </summary>
        private void Awake()
        {
            InitSignalListeners();
            InitRealTimeItems();
            InitContinuables();
        }

        private void InitSignalListeners()
        {
            // Each Add reads a lazy property, so this is where ChallengeController,
            // TimeScaleController, AverageScoreController, VipStoreController and their
            // dependencies are first constructed. Listeners added later would not be subscribed
            // until the next OnEnable.
            signalListeners.Add(ChallengeController);
            signalListeners.Add(TimeScaleController);
            signalListeners.Add(AverageScoreController);
            signalListeners.Add(VipStoreController);
        }

        private void InitRealTimeItems()
        {
            // ChallengeController already exists from InitSignalListeners, so only InputController
            // is newly built here.
            realTimeItems.Add(ChallengeController);
            realTimeItems.Add(InputController);
        }

        private void InitContinuables()
        {
            // Reuses the PlayerHealthController that ChallengeController already pulled in during
            // InitSignalListeners.
            continuables.Add(PlayerHealthController);
        }

        private void OnEnable()
        {
            // Runs on every enable, pairing with OnDisable so each listener sees one Subscribe for
            // each Unsubscribe.
            SubscribeListeners();
        }

        private void SubscribeListeners()
        {
            foreach (var listener in signalListeners)
                listener.Subscribe();
        }

        private void OnDisable()
        {
            // Unsubscribes the same list that OnEnable subscribed, so a disabled context leaves
            // its listeners detached from signals.
            UnsubscribeListeners();
        }

        private void UnsubscribeListeners()
        {
            foreach (var listener in signalListeners)
                listener.Unsubscribe();
        }

        private void Update()
        {
            // While paused, nothing in realTimeItems receives an update for that frame; skipped
            // frames are not made up once the pause ends.
            if (PauseController.Paused == false)
                UpdateItems();
        }

        private void UpdateItems()
        {
            foreach (var updateable in realTimeItems)
                updateable.Update(Time.unscaledDeltaTime);
        }

        /// <summary>
        /// Forwards to each continue-aware item in insertion order; with the current list that is
        /// only PlayerHealthController.
        /// </summary>
        public void InitForContinue()
        {
            foreach (var continueAware in continuables)
                continueAware.InitForContinue();
        }
    }
}
