/*
 * Holds the localized text table as a singleton created on first use. The first access to Instance
 * builds the manager and loads the table from a Resources asset whose path ends with a language
 * code. Get then reads from that table. LoadResource can be called again to rebuild the table with
 * the current code.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// テキスト管理
/// </summary>
public class TextManager
{
    private static TextManager instance;

    private bool initialized;
    private Dictionary<string, string> table;

    public static TextManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TextManager();
                instance.Initialize();
            }
            return instance;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    void Initialize()
    {
        // Makes sure the table is loaded at most once through Initialize. A direct call to
        // LoadResource still reloads it.
        if (initialized)
        {
            return;
        }

        LoadResource();
        this.initialized = true;
    }

	public void LoadResource()
	{
		this.table = new Dictionary<string, string>();

		// The path is "Text/TextTable" followed by the code returned by LanguageManager.GetCode.
		var filePath = string.Format(@"Text/TextTable{0}", LanguageManager.Instance.GetCode(SystemLanguage.Japanese));
		Debug.Log("text table file. path=" + filePath);

		// テーブルデータ読み込み
		TextTableEntity file = Resources.Load(filePath) as TextTableEntity;
		// Only the first sheet is read. Rows with a null or empty key are skipped.
		foreach (var param in file.sheets[0].list)
		{
			if (((param.key == null)) || (param.key == string.Empty))
			{
				continue;
			}
			// A literal backslash-n becomes a line break. Dictionary.Add throws on a repeated key,
			// which ends the load partway through.
			this.table.Add(param.key, param.value.Replace("\\n", "\n"));
		}	
	}

	/// <summary>
	/// テキスト取得
	/// </summary>
	public string Get(string key)
	{
		// A missing key logs an error and returns an empty string instead of throwing, so the UI
		// shows blank text.
		if (!this.table.ContainsKey(key))
		{
			Debug.LogError("テキストテーブルにテキストが存在しない key=" + key);
			return string.Empty;
		}

		return this.table[key];
	}
}
