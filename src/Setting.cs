/*
 * Holds the saved sound, notice and language settings. Initialize loads them, resolves the
 * language entry and applies the mute flags. Each property setter applies its change at once and
 * saves. Initialize must run first, since the getters and the file-path methods read the loaded
 * data and language entry.
 */
using UnityEngine;
using Generic.Events;
using Game.Data;

/// <summary>
/// 設定管理
/// </summary>
public class Setting : EventDispatcher, IInitialize
{
	private static Setting instance;
	private UserSettingData data;
	private Sound currentBgm;
	private MasterLanguageDto languageDto;

	// Settingのシングルトンインスタンスを取得
	public static Setting Instance { get { if (instance == null) { instance = new Setting (); } return instance; } }

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void Initialize ()
	{
		data = SaveDataManager.Instance.Load<UserSettingData> ();

		var table = MasterDataManager.Instance.Get<MasterLanguage> ();
		SystemLanguage newLanguage = SystemLanguage.Japanese;
		// A saved language other than Japanese is replaced with the entry GetSystemLanguage
		// returns, and saved; otherwise the Japanese entry is looked up.
		if (data.systemLanguage != (int)newLanguage) {
			// ユーザーの言語が変わっていたら
			languageDto = table.GetSystemLanguage ();
			data.systemLanguage = languageDto.systemLanguage;
			Save ();
		} else {
			languageDto = table.GetFromSystemLanguage (newLanguage);
		}

		BGM.Mute = !data.bgmEnable;
		SE.Mute = !data.seEnable;
	}

	/// <summary>
	/// データを保存する
	/// </summary>
	public void Save ()
	{
		data.Save ();
	}

	/// <summary>
	/// BGMの音が有効かどうか
	/// </summary>
	public bool BGMEnable {
		get {
			return data.bgmEnable;
		}

		set {
			data.bgmEnable = value;
			BGM.Mute = !value;

			if (value) {
				// Only when no track has played since (muted): BGM.Mute has brought that one back.
				if (currentBgm != null && SoundManager.Instance.CurrentBgm == null) {
					BGM.Play (currentBgm, true, true);
				}
			} else {
				// Keeps the stopped track so that turning BGM back on can resume it.
				currentBgm = BGM.StopCurrentBGM (true);
			}

			Save ();
		}
	}

	/// <summary>
	/// SEの音が有効かどうか
	/// </summary>
	public bool SEEnable {
		get {
			return data.seEnable;
		}

		set {
			data.seEnable = value;
			SE.Mute = !value;

			Save ();
		}
	}

	/// <summary>
	/// 通知が有効かどうか
	/// </summary>
	public bool NoticeEnable {
		get {
			return data.noticeEnable;
		}

		set {
			// Stored before Create, because Create checks this same setting and would otherwise
			// schedule nothing.
			data.noticeEnable = value;

			if (value) {
				Notice.Instance.Create ();
			} else {
				Notice.Instance.Clear ();
			}

			Save ();
		}
	}

	/// <summary>
	/// クレジットファイルパスを取得
	/// </summary>
	/// <returns>The credit file path.</returns>
	public string GetCreditFilePath ()
	{
		// The language code is appended to the resource path.
		return string.Format ("Text/Credit{0}",  languageDto.code);
	}

	/// <summary>
	/// 利用規約ファイルパスを取得
	/// </summary>
	/// <returns>The TOS file path.</returns>
	public string GetTOSFilePath ()
	{
		return string.Format ("Text/TermsOfService{0}",  languageDto.code);
	}

	/// <summary>
	/// 特定商取引法ファイルパスを取得
	/// </summary>
	/// <returns>The SCT file path.</returns>
	public string GetSCTFilePath ()
	{
		return string.Format ("Text/SpecifiedCommercialTransactions{0}",  languageDto.code);
	}
}
