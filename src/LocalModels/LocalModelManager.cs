/*
 * Creates each config table's model on first request and keeps it in this singleton, so every
 * caller of a getter shares one instance. Callers such as PlayerInfo, MainView and MergeItemModule
 * reach a table through LocalModelManager.GetSingleton() and then that table's getter. Nothing
 * here clears a field, so a model, once created, stays for the life of the manager.
 */
using LocalModels.Model;
using LocalModels.ModelImpl;

namespace LocalModels
{
    /// <summary>
    /// Holds one model a table, each loading its rows on first use; a table's facade is handed out
    /// where LocalModels.Model has one.
    /// </summary>
    public class LocalModelManager : SingletonSelf<LocalModelManager>
    {
        /// <summary>
        /// Every field starts null and is set only by its own getter below, on that getter's first
        /// call.
        /// </summary>
        private Item_AwardModelImpl item_AwardModel;
        private MergeItem_ItemModelImpl mergeItem_ItemModel;
        private Player_ItemModelImpl player_ItemModel;
        private Quests_ItemModelImpl quests_ItemModel;
        private BuyUpLevelConfig_ItemModelImpl buyUpLevelConfig_ItemModel;
        private AdditionProp_ItemModelImpl additionProp_ItemModel;
        private DiscountPopup_ItemModelImpl discountPopup_ItemModel;
        private GoldenDragonEggGiftConfig_ItemModelImpl goldenDragonEggGiftConfig_ItemModel;
        /// <summary>
        /// From here the fields hold the ...Model types instead of ...ModelImpl types; their
        /// getters build them in the same way.
        /// </summary>
        private Scene_OpenModel scene_OpenModel;
        private Shop_ItemModel shop_ItemModel;
        private Shop_ConfigModel shop_ConfigModel;
        private Shop_PointModel shop_PointModel;
        private Rank_ItemModel rank_ItemModel;
        private TreasureGiftConfig_ItemModel treasureGiftConfig_ItemModel;
        private TurntableConfig_ItemModel turntableConfig_ItemModel;

        /// <summary>
        /// The null check makes the first call construct the model; every later call returns that
        /// same object.
        /// </summary>
        public Item_AwardModelImpl GetItem_AwardModelInstance()
        {
            if (item_AwardModel == null)
                item_AwardModel = new Item_AwardModelImpl();
            return item_AwardModel;
        }

        /// <summary>
        /// MergeItemModule's constructor reads every dragon level row through this model's
        /// GetAllElement.
        /// </summary>
        public MergeItem_ItemModelImpl GetMergeItem_ItemModelInstance()
        {
            if (mergeItem_ItemModel == null)
                mergeItem_ItemModel = new MergeItem_ItemModelImpl();
            return mergeItem_ItemModel;
        }

        /// <summary>
        /// PlayerInfo.GetDataByLevel and listPlayerTemp both read the level rows through this
        /// model.
        /// </summary>
        public Player_ItemModelImpl GetPlayer_ItemModelInstance()
        {
            if (player_ItemModel == null)
                player_ItemModel = new Player_ItemModelImpl();
            return player_ItemModel;
        }

        public Quests_ItemModelImpl GetQuests_ItemModelInstance()
        {
            if (quests_ItemModel == null)
                quests_ItemModel = new Quests_ItemModelImpl();
            return quests_ItemModel;
        }

        public BuyUpLevelConfig_ItemModelImpl GetBuyUpLevelConfig_ItemModelInstance()
        {
            if (buyUpLevelConfig_ItemModel == null)
                buyUpLevelConfig_ItemModel = new BuyUpLevelConfig_ItemModelImpl();
            return buyUpLevelConfig_ItemModel;
        }

        public AdditionProp_ItemModelImpl GetAdditionProp_ItemModelInstance()
        {
            if (additionProp_ItemModel == null)
                additionProp_ItemModel = new AdditionProp_ItemModelImpl();
            return additionProp_ItemModel;
        }

        public DiscountPopup_ItemModelImpl GetDiscountPopup_ItemModelInstance()
        {
            if (discountPopup_ItemModel == null)
                discountPopup_ItemModel = new DiscountPopup_ItemModelImpl();
            return discountPopup_ItemModel;
        }

        /// <summary>
        /// MainView.OpenGoldenDragonTween looks up its egg row here, keyed by
        /// PlayerInfo.UnLockMaxItemLevel.
        /// </summary>
        public GoldenDragonEggGiftConfig_ItemModelImpl GetGoldenDragonEggGiftConfig_ItemModelInstance()
        {
            if (goldenDragonEggGiftConfig_ItemModel == null)
                goldenDragonEggGiftConfig_ItemModel = new GoldenDragonEggGiftConfig_ItemModelImpl();
            return goldenDragonEggGiftConfig_ItemModel;
        }

        public Scene_OpenModel GetScene_OpenModelInstance()
        {
            if (scene_OpenModel == null)
                scene_OpenModel = new Scene_OpenModel();
            return scene_OpenModel;
        }

        public Shop_ItemModel GetShop_ItemModelInstance()
        {
            if (shop_ItemModel == null)
                shop_ItemModel = new Shop_ItemModel();
            return shop_ItemModel;
        }

        public Shop_ConfigModel GetShop_ConfigModelInstance()
        {
            if (shop_ConfigModel == null)
                shop_ConfigModel = new Shop_ConfigModel();
            return shop_ConfigModel;
        }

        public Shop_PointModel GetShop_PointModelInstance()
        {
            if (shop_PointModel == null)
                shop_PointModel = new Shop_PointModel();
            return shop_PointModel;
        }

        /// <summary>
        /// PlayerInfo.InitMyRankData walks this model's GetAllElements list to place the player
        /// among its rows.
        /// </summary>
        public Rank_ItemModel GetRank_ItemModelInstance()
        {
            if (rank_ItemModel == null)
                rank_ItemModel = new Rank_ItemModel();
            return rank_ItemModel;
        }

        public TreasureGiftConfig_ItemModel GetTreasureGiftConfig_ItemModelInstance()
        {
            if (treasureGiftConfig_ItemModel == null)
                treasureGiftConfig_ItemModel = new TreasureGiftConfig_ItemModel();
            return treasureGiftConfig_ItemModel;
        }

        public TurntableConfig_ItemModel GetTurntableConfig_ItemModelInstance()
        {
            if (turntableConfig_ItemModel == null)
                turntableConfig_ItemModel = new TurntableConfig_ItemModel();
            return turntableConfig_ItemModel;
        }
    }
}
