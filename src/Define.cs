/// <summary>
/// アプリケーション提供機能定義クラス
/// </summary>
/// <remarks>
/// コード、マジックナンバー・マジックストリング記述禁止
/// </remarks>
public static class Define
{
    /// <summary>
    /// 題材オブジェクトの種類
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// Zero is the default of any unset field or array slot, so an empty cell reads as NONE.
        /// </summary>
        NONE = 0, //存在しない場合

        /// <summary>
        /// Later values are implicit and rise by one, e.g. SIMPLE is 1 and
        /// BOOSTER_STRIPE_HORIZONTAL is 11; inserting or reordering a member renumbers every later
        /// kind.
        /// </summary>
        SIMPLE, //単色

        //Blocker
        BLOCKER_COCOS,          //ココ
        BLOCKER_BUSH,           //茂み
        BLOCKER_STONE,          //石
        BLOCKER_STONE_HEAD,     //平行石
        BLOCKER_DJEMBE_DRUM,    //太鼓
        /// <summary>
        /// Removing this would shift every later number down by one.
        /// </summary>
        BLOCKER_CHARGING_FLOWER,//動く植物（未使用）
        JELLY,                  //ジェリーエイジ
        SINKER_TURTLE,          //亀出現阻害
        SINKER_SNAIL,           //蝸牛停止
        //Booster
        BOOSTER_STRIPE_HORIZONTAL, //ロケット横
        BOOSTER_STRIPE_VERTICAL,   //ロケット縦
        BOOSTER_DIAGONALS,         //バズーカ
        BOOSTER_SQUARE,            //バタフライ
        BOOSTER_SUPER_COLOR,       //ガム
        BOOSTER_FLYER,             //UFO
        CHARGING_CRYSTAL, //クリスタル

        //ゲージの中に入っている画鋲
        CAGE,
        STEELCAGE,

        BEE, //ハチ
        BEE_HONEY, //蜂蜜（蜂の巣付きでのみ出現）
        COLOR_FLOWER, //花
        CLAM, //アサリ
        CLAM_PEARL, //真珠（アサリ付きでのみ出現）
        COLOR_CHANGING, //色が変わる
        SURPRISE_BOX, //何が出るか分からない箱
        ICE, //氷
        ICE_GENERATOR, // 氷作り
        EGG_NEST, //たまごの巣
        EGG, //卵
        CHEST, //宝箱
        KAKAPO, //カカポ
        KAKAPO_FEATHER, //羽
        TORCH, //たいまつ
        CALENDAR, //カレンダー
        BUBBLE_SPONGE, //泡スポンジ
        BUBBLE, //泡
        GEYSER, //間欠泉
        SPIDER, //くも
        SPIDER_PLANK, //くも
        SPREADING_GRASS, // 広がる草
        JELLY_CHAIN, // Jellyチェーン
        FRUIT_PLATE, //Fruit Plate
        STONE_ROCK, // 石
        PAPER_LANTERN_LAMP, //提灯
        BUTTERFLY, //蝶
        FIREFLY, //蛍
        FIREFLY_JAR, //火吹き瓶
        STEEL_PLATE, //鉄板
        BOOKSHELF, //本棚
        BOOK, //ブック
        SAFEBOX, //金庫
        /// <summary>
        /// Add new kinds after this one so existing numbers stay fixed.
        /// </summary>
        SAFEBOX_RING, //金庫リング
    }
}
