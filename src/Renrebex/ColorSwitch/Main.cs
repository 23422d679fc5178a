/*
 * Builds the game's shared services once at startup and makes them reachable from one place. Awake
 * registers this object and the scene components with Manager<T>, then constructs the plain
 * managers, giving each the others it depends on through object initializers and, for some,
 * calling Init or Load. A single EventBus, BigQueryTracker and GridManager are passed to many of
 * them. Start then refreshes the grid, sets whether the gender question must be asked and starts
 * the scene-state machine, and Update drives MainGameLogic every frame.
 */
using Renrebex.Analytics.BigQuery;
using Renrebex.Audio;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.Hrle;
using Renrebex.ColorSwitch.Messaging;
using Renrebex.ColorSwitch.Rewards.Video;
using Renrebex.ColorSwitch.Social;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Bee7;
using Renrebex.Grid.Iap.Purchase;
using Renrebex.Promo.News.Manual;
using Renrebex.Social.Network;
using Renrebex.Threading;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.Pool;
using Renrebex.UI;
using Renrebex.Grid.Iap;
using Renrebex.Event;
using Renrebex.Grid;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// The start: the component the engine creates first. It registers the game's managers, loads
    /// what the player has saved, and starts the scene-state machine at its first states once the
    /// remote configuration has been asked for.
    /// </summary>
    public class Main : MonoBehaviour
    {
        /// <summary>
        /// These components are placed in the scene and assigned in the inspector; Awake registers
        /// four of them with Manager&lt;T&gt;, while CSVideoPlaybackManager, Executor, Ui and
        /// ObjectPools are exposed through the read-only properties below.
        /// </summary>
        [SerializeField]
        private SceneStateManager SceneStateManager;
        [SerializeField]
        private MessageEventManager MessageEventManager;
        [SerializeField]
        private GameAudioManager GameAudioManager;
        [SerializeField]
        private AudioEventManager AudioEventManager;
        [SerializeField]
        private CSVideoPlaybackManager CSVideoPlaybackManager;
        [SerializeField]
        private MainExecutor Executor;
        [SerializeField]
        private GameManager GameManager;
        [SerializeField]
        private UiManager Ui;
        [SerializeField]
        private Pools ObjectPools;

        /// <summary>
        /// Each is set once in Awake and read by other code through Manager&lt;Main&gt;.Instance,
        /// as BoosterData.Amount does with CurrencyManager.
        /// </summary>
        public CSUniverseData Universe { get; private set; }

        public EventBus EventBus { get; private set; }

        public BigQueryTracker BqTracker { get; private set; }

        public GridManager GridManager { get; private set; }

        public CSVideoPlaybackManager VideoPlaybackManager => CSVideoPlaybackManager;

        public MainExecutor MainExecutor => Executor;

        public UiManager UiManager => Ui;

        public Pools Pools => ObjectPools;

        public AppSession AppSession { get; private set; }

        public HrleEngine HrleEngine { get; private set; }

        public SaveMeHelper SaveMeHelper { get; private set; }

        public LevelManager LevelManager { get; private set; }

        public MainGameLogic MainGameLogic { get; private set; }

        public CSCurrencyManager CurrencyManager { get; private set; }

        public BoosterManager BoosterManager { get; private set; }

        public GridIapPackManager GridIapPackManager { get; private set; }

        public PurchaseHelper PurchaseHelper { get; private set; }

        public UserStateRestoreHelper UserStateRestoreHelper { get; private set; }

        public PurchaseManager PurchaseManager { get; private set; }

        public GridPurchasingHelper GridPurchasingHelper { get; private set; }

        public SocialNetwork SocialNetwork { get; private set; }

        public CsSocialUserManager SocialUserManager { get; private set; }

        public FacebookHelper FacebookHelper { get; private set; }

        public FacebookLoginPopupManager FacebookLoginPopupManager { get; private set; }

        public CsMessagingManager MessagingManager { get; private set; }

        public VideoRewardManager VideoRewardManager { get; private set; }

        public VideoOffersBqEventHelper VideoOffersBqEventHelper { get; private set; }

        public PublisherHelper PublisherHelper { get; private set; }

        public CSAutoNewsManager AutoNewsManager { get; private set; }

        public CSManualNewsManager ManualNewsManager { get; private set; }

        public ManualNewsInteraction ManualNewsInteraction { get; private set; }

        public PushManager PushManager { get; private set; }

        private void Awake()
        {
            // This object is registered before anything below is built, so code that reads
            // Manager<Main>.Instance during Awake sees only the properties assigned so far, in the
            // order written.
            Manager<Main>.Instance = this;
            Manager<SceneStateManager>.Instance = SceneStateManager;
            Manager<MessageEventManager>.Instance = MessageEventManager;
            Manager<GameAudioManager>.Instance = GameAudioManager;
            Manager<AudioEventManager>.Instance = AudioEventManager;
            Manager<StartUpManager>.Instance = new StartUpManager();

            Universe = CSUniverseData.Load();
            // The same EventBus, BigQueryTracker and GridManager instances go to the managers
            // below, so they share one event stream, one tracker and one grid.
            EventBus = new EventBus();
            BqTracker = new BigQueryTracker();
            GridManager = new GridManager { EventBus = EventBus };

            AppSession = new AppSession();
            AppSession.Init();
            // The handler is kept only inside HrleWorker, which posts its download results and
            // errors back to the main thread through this same executor.
            var hrleConfigHandler = new HrleConfigHandler { MainExecutor = Executor };
            hrleConfigHandler.Init();
            HrleEngine = new HrleEngine
            {
                EventBus = EventBus,
                GridManager = GridManager,
                BqTracker = BqTracker,
                HrleWorker = new HrleWorker { ConfigHandler = hrleConfigHandler, MainExecutor = Executor }
            };
            // Init runs after the initializer has set all four dependencies, and SaveMeHelper and
            // LevelManager are then given this initialised engine.
            HrleEngine.Init();
            SaveMeHelper = new SaveMeHelper { HrleEngine = HrleEngine };
            SaveMeHelper.Init();

            LevelManager = new LevelManager { HrleEngine = HrleEngine };
            LevelManager.Init();
            MainGameLogic = new MainGameLogic();
            MainGameLogic.Init();
            CurrencyManager = new CSCurrencyManager { EventBus = EventBus, BqTracker = BqTracker };
            CurrencyManager.Init(new CSCurrencyStateStore());
            BoosterManager = new BoosterManager { LevelManager = LevelManager, CurrencyManager = CurrencyManager };
            GridIapPackManager = new GridIapPackManager();
            // The packs are loaded before PurchaseHelper is given this manager and
            // CreateValidPurchasePack builds the refill-lives option below.
            GridIapPackManager.Load();
            PurchaseHelper = new PurchaseHelper { GridIapPackManager = GridIapPackManager, CurrencyManager = CurrencyManager, MainGameLogic = MainGameLogic };
            // By this point MainGameLogic.Init has run and PurchaseHelper has all three
            // dependencies set.
            MainGameLogic.LifePurchaseOptions.Add(PurchaseHelper.CreateValidPurchasePack(IapPacks.RefillLives));
            UserStateRestoreHelper = new UserStateRestoreHelper { LevelManager = LevelManager };
            PurchaseManager = new PurchaseManager();
            GridPurchasingHelper = new GridPurchasingHelper { EventBus = EventBus };
            GridPurchasingHelper.Init();

            SocialNetwork = new SocialNetwork();
            SocialUserManager = new CsSocialUserManager { EventBus = EventBus };
            FacebookHelper = new FacebookHelper { SocialNetwork = SocialNetwork, GridPurchasingHelper = GridPurchasingHelper, SocialUserManager = SocialUserManager,
                CurrencyManager = CurrencyManager, GridIapPackManager = GridIapPackManager };
            FacebookLoginPopupManager = new FacebookLoginPopupManager { SocialNetwork = SocialNetwork, SocialUserManager = SocialUserManager, LevelManager = LevelManager };
            MessagingManager = new CsMessagingManager
            {
                EventBus = EventBus, GridManager = GridManager, MainGameLogic = MainGameLogic,
                SocialUserManager = SocialUserManager, SocialNetwork = SocialNetwork, BqTracker = BqTracker
            };
            // FacebookHelper was constructed above, but its Init is called only after
            // MessagingManager.Init.
            MessagingManager.Init();
            FacebookHelper.Init();

            VideoRewardManager = new VideoRewardManager { EventBus = EventBus, CurrencyManager = CurrencyManager };
            VideoOffersBqEventHelper = new VideoOffersBqEventHelper { BqTracker = BqTracker };
            PublisherHelper = new PublisherHelper { BqTracker = BqTracker };
            AutoNewsManager = new CSAutoNewsManager();
            ManualNewsManager = new CSManualNewsManager();
            ManualNewsInteraction = new ManualNewsInteraction();
            PushManager = new PushManager { LevelManager = LevelManager, EventBus = EventBus };
            PushManager.Init();
            Manager<TutorialManager>.Instance = new TutorialManager();

            // This is a scene component, so its dependencies are assigned here rather than by an
            // initializer, and Init is called after both are set.
            CSVideoPlaybackManager.EventBus = EventBus;
            CSVideoPlaybackManager.BqTracker = BqTracker;
            CSVideoPlaybackManager.Init();
        }

        private void Start()
        {
            // Start runs after every Awake in the scene, so all managers above exist when the grid
            // is refreshed and the machine starts.
            GridManager.Refresh();
            // MustAskGender is true while the start-up manager records the gender gate as not yet
            // asked; it is set before StartMachine, so the value is in place when the machine
            // starts.
            SceneStateManager.SetBoolParameter(SceneSM.Parameters.MustAskGender, !Manager<StartUpManager>.Instance.IsGenderGateAsked);
            SceneStateManager.StartMachine();
        }

        private void Update()
        {
            // Unity calls this every frame while the component is enabled, and in this class it is
            // the only per-frame driver of MainGameLogic.
            MainGameLogic.Update();
        }
    }
}
