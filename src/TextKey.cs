/// <summary>
/// テキストテーブルキー
/// </summary>
public class TextKey
{
	/// <summary>
	/// Each constant's value repeats its name and is used as the key into the text table that
	/// TextManager loads. The value must match a key in that sheet exactly; a key with no match
	/// logs an error and shows an empty string.
	/// </summary>
	public const string LABEL_CLOSE = "LABEL_CLOSE";
	public const string LABEL_YES = "LABEL_YES";
	public const string LABEL_NO = "LABEL_NO";
	/// <summary>
	/// NOTICE
	/// </summary>
	public const string LABEL_NOTICE = "LABEL_NOTICE";
	public const string LABEL_REWARD = "LABEL_REWARD";

	public const string LABEL_NEXT = "LABEL_NEXT";

	/// <summary>
	/// Like every key here, these two resolve independently, so a missing sheet row blanks only the
	/// Text bound to that key.
	/// </summary>
	public const string LABEL_RECOMMEND_GAMES = "LABEL_RECOMMEND_GAMES";
	public const string LABEL_OUR_GAMES = "LABEL_OUR_GAMES";

	/// <summary>
	/// 討伐数：{0}
	/// </summary>
	public const string HEADER_KILLCOUNT_FORMAT = "HEADER_KILLCOUNT_FORMAT";
	/// <summary>
	/// 最大ダメージ：{0}
	/// </summary>
	public const string HEADER_MAX_DAMAGE_FORMAT = "HEADER_MAX_DAMAGE_FORMAT";
    /// <summary>
    /// {0}階
    /// </summary>
    public const string HEADER_BOSS_LEVEL_FORMAT = "HEADER_BOSS_LEVEL_FORMAT";

    /// <summary>
    /// フッターのお金
    /// </summary>
    public const string FOOTER_MONEY_FORMAT = "FOOTER_MONEY_FORMAT";
    /// <summary>
    /// 攻撃力がお馬鹿な数に到達したフィーバータイム
    /// FEVERTIME:{0}%
    /// </summary>
    public const string FOOTER_FEVER_TIME_FORMAT = "FOOTER_FEVER_TIME_FORMAT";
    /// <summary>
    /// 攻撃力がお馬鹿な数に到達したフィーバータイムの残り時間
    /// RESTTIME:{0}s
    /// </summary>
    public const string FOOTER_FEVER_REMAINING_TIME_FORMAT = "FOOTER_FEVER_REMAINING_TIME_FORMAT";
	/// <summary>
	/// Any table text may contain literal \n sequences, which TextManager turns into real line
	/// breaks when the table loads.
	/// </summary>
	public const string FOOTER_FEVER_READY = "FOOTER_FEVER_READY";

    public const string SHOP_BUTTON = "SHOP_BUTTON";
    public const string COLLECTION_ITEM_BUTTON = "COLLECTION_ITEM_BUTTON";
	/// <summary>
	/// 所持金{0}
	/// </summary>
	public const string SHOP_HEADER_MONEY_FORMAT = "SHOP_HEADER_MONEY_FORMAT";
	/// <summary>
	/// 攻撃力 Lv.{0}
	/// </summary>
	public const string SHOP_ATTACK_LEVEL_FORMAT = "SHOP_ATTACK_LEVEL_FORMAT";
    /// <summary>
	/// パワー上限 Lv.{0}
	/// </summary>
    public const string SHOP_POWER_LIMIT_LEVEL_FORMAT = "SHOP_POWER_LIMIT_LEVEL_FORMAT";
	/// <summary>
	/// フィーバー時間 Lv.{0}
	/// </summary>
    public const string SHOP_FEVER_TIME_LEVEL_FORMAT = "SHOP_FEVER_TIME_LEVEL_FORMAT";
	/// <summary>
	/// 自動収入 Lv.{0}
	/// </summary>
    public const string SHOP_INCOME_LEVEL_FORMAT = "SHOP_INCOME_LEVEL_FORMAT";
	/// <summary>
	/// パワー上限 +{0}
	/// </summary>
    public const string SHOP_POWER_LIMIT_FORMAT = "SHOP_POWER_LIMIT_FORMAT";
	/// <summary>
	/// The _FORMAT suffix does nothing in code. Whether string.Format is applied depends on the
	/// format flag of the TextInitializer entry or on the caller.
	/// </summary>
	public const string SHOP_FEVER_TIME_LIMIT_FORMAT = "SHOP_FEVER_TIME_LIMIT_FORMAT";
	/// <summary>
	/// ストアによる価格{0}
	/// </summary>
	public const string SHOP_STORE_PRICE_FORMAT = "SHOP_STORE_PRICE_FORMAT";

	/// <summary>
	/// Each hero message is a separate key, one per upgrade kind plus a default, so each needs its
	/// own row in the sheet.
	/// </summary>
	public const string SHOP_HERO_MESSAGE_DEFAULT = "SHOP_HERO_MESSAGE_DEFAULT";
	public const string SHOP_HERO_MESSAGE_ATTACK_LEVEL_UP = "SHOP_HERO_MESSAGE_ATTACK_LEVEL_UP";
	public const string SHOP_HERO_MESSAGE_POWER_LIMIT_LEVEL_UP = "SHOP_HERO_MESSAGE_POWER_LIMIT_LEVEL_UP";
	public const string SHOP_HERO_MESSAGE_INCOME_LEVEL_UP = "SHOP_HERO_MESSAGE_INCOME_LEVEL_UP";
	public const string SHOP_HERO_MESSAGE_FEVER_TIME_LEVEL_UP = "SHOP_HERO_MESSAGE_FEVER_TIME_LEVEL_UP";
	public const string SHOP_HERO_MESSAGE_FEVER_MAX = "SHOP_HERO_MESSAGE_FEVER_MAX";

	/// <summary>
	/// {0}
	/// </summary>
	public const string COLLECTION_ITEM_WINDOW_TITLE_FORMAT = "COLLECTION_ITEM_WINDOW_TITLE_FORMAT";
	public const string COLLECTION_MESSAGE_BOSS_LIST = "COLLECTION_MESSAGE_BOSS_LIST";
	public const string COLLECTION_MESSAGE_ITEM_LIST = "COLLECTION_MESSAGE_ITEM_LIST";
	public const string COLLECTION_ITEM_DETAIL_ATTACK_FORMAT = "COLLECTION_ITEM_DETAIL_ATTACK_FORMAT";
	public const string COLLECTION_ITEM_DETAIL_COUNT_FORMAT = "COLLECTION_ITEM_DETAIL_COUNT_FORMAT";

	/// <summary>
	/// When filled through SetFormatText, a template that refers to more arguments than were passed
	/// makes string.Format throw. That is logged and the Text is left as it was.
	/// </summary>
	public const string MOVIE_REWARD_REMAINING_TIME_FORMAT = "MOVIE_REWARD_REMAINING_TIME_FORMAT";

	public const string TWITTER_HASHTAG = "TWITTER_HASHTAG";
	public const string TWITTER_POST_SUCCESS = "TWITTER_POST_SUCCESS";
	public const string TWITTER_POST_FAILED = "TWITTER_POST_FAILED";
	public const string TWITTER_STAGE_COMPLETE_FORMAT = "TWITTER_STAGE_COMPLETE_FORMAT";
	public const string TWITTER_IN_BATTLE_FORMAT = "TWITTER_IN_BATTLE_FORMAT";
	public const string TWITTER_COLLECTION_ITEM_FORMAT = "TWITTER_COLLECTION_ITEM_FORMAT"; 

	public const string LINE_STAGE_COMPLETE_FORMAT = "LINE_STAGE_COMPLETE_FORMAT";
	public const string LINE_IN_BATTLE_FORMAT = "LINE_IN_BATTLE_FORMAT";
	public const string LINE_COLLECTION_ITEM_FORMAT = "LINE_COLLECTION_ITEM_FORMAT";

	public const string NOTICE_FEVER_READY = "NOTICE_FEVER_READY";

	/// <summary>
	/// 顧客のみんな～\nいやぁ、この前はゲーム楽しかったねw\nまた、遊びたかったら復活してくれー\n3日後にはアプデしちゃおっかなー(チラッ
	/// </summary>
	public const string NOTICE_24HOURS_AFTER = "NOTICE_24HOURS_AFTER";
	/// <summary>
	/// The notice texts are separate keys, one per delay named in the constant, so each notice can
	/// read differently.
	/// </summary>
	public const string NOTICE_72HOURS_AFTER = "NOTICE_72HOURS_AFTER";
	public const string NOTICE_120HOURS_AFTER = "NOTICE_120HOURS_AFTER";

	/// <summary>
	/// 復元に成功しました
	/// </summary>
	public const string MESSAGE_RESTORE_SUCCESS = "MESSAGE_RESTORE_SUCCESS";
	/// <summary>
	/// 復元に失敗しました
	/// </summary>
	public const string MESSAGE_RESTORE_FAILD = "MESSAGE_RESTORE_FAILD";
	/// <summary>
	/// データが見つかりませんでした
	/// </summary>
	public const string MESSAGE_RESTORE_NOT_FOUND = "MESSAGE_RESTORE_NOT_FOUND";

    /// <summary>
    /// 敵の体力を0にする回数が{0}回になりました。\nフィーバー状態になります。
    /// </summary>
    public const string MESSAGE_ENEMY_MAX_AND_FEVER = "MESSAGE_ENEMY_MAX_AND_FEVER";
    /// <summary>
    /// 敵の体力を0にする回数が{0}回になりました。\nフィーバー状態になります。\nフィーバータイムのみ貯蓄できる数が{1}回に上昇！
    /// </summary>
    public const string MESSAGE_ENEMY_MAX_AND_FEVER_LIMIT3 = "MESSAGE_ENEMY_MAX_AND_FEVER_LIMIT3";

	public const string MESSAGE_POST_FAILD = "MESSAGE_POST_FAILD";
	public const string MESSAGE_POST_SUCCESS = "MESSAGE_POST_SUCCESS";

    public const string MESSAGE_SERIAL_CODE_REWARD = "MESSAGE_SERIAL_CODE_REWARD";
	public const string MESSAGE_SERIAL_CODE_FAILD = "MESSAGE_SERIAL_CODE_FAILD";

	public const string MESSAGE_NOT_BUY_FEVER_READY = "MESSAGE_NOT_BUY_FEVER_READY";

	/// <summary>
	/// Tutorial message keys are numbered in sequence from 01 within each tutorial. Adding a step
	/// means adding a constant and a matching sheet row.
	/// </summary>
	public const string ATTACK_TUTORIAL_MESSAGE_01 = "ATTACK_TUTORIAL_MESSAGE_01";
	public const string ATTACK_TUTORIAL_MESSAGE_02 = "ATTACK_TUTORIAL_MESSAGE_02";

	public const string FINISHER_TUTORIAL_MESSAGE_01 = "FINISHER_TUTORIAL_MESSAGE_01";
	public const string FINISHER_TUTORIAL_MESSAGE_02 = "FINISHER_TUTORIAL_MESSAGE_02";
	public const string FINISHER_TUTORIAL_MESSAGE_03 = "FINISHER_TUTORIAL_MESSAGE_03";

	public const string FEVER_TUTORIAL_MESSAGE_01 = "FEVER_TUTORIAL_MESSAGE_01";
	public const string FEVER_TUTORIAL_MESSAGE_02 = "FEVER_TUTORIAL_MESSAGE_02";

	public const string SHOP_TUTORIAL_MESSAGE_01 = "SHOP_TUTORIAL_MESSAGE_01";

	public const string COLLECTION_ITEM_TUTORIAL_MESSAGE_01 = "COLLECTION_ITEM_TUTORIAL_MESSAGE_01";
	public const string COLLECTION_ITEM_TUTORIAL_MESSAGE_02 = "COLLECTION_ITEM_TUTORIAL_MESSAGE_02";

	public const string ENDLESS_TUTORIAL_MESSAGE_01 = "ENDLESS_TUTORIAL_MESSAGE_01";
	public const string ENDLESS_TUTORIAL_MESSAGE_02 = "ENDLESS_TUTORIAL_MESSAGE_02";

	/// <summary>
	/// The drop tutorial has only one message key.
	/// </summary>
	public const string DROP_COLLECTION_ITEM_TUTORIAL_MESSAGE_01 = "DROP_COLLECTION_ITEM_TUTORIAL_MESSAGE_01";

	/// <summary>
	/// Like the others, this key fails softly: if the row is missing, TextManager logs an error and
	/// returns an empty string.
	/// </summary>
	public const string APPLICATION_FINISH_CONFIRM = "APPLICATION_FINISH_CONFIRM";
}
