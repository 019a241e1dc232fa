/*
 * Writes localized text from TextManager into UI Text components, using the key pairs set in the
 * inspector. Initialize walks the pairs once. Plain pairs get their text at once. Pairs marked as
 * format have their raw table text cached and are only written when SetFormatText supplies the
 * arguments. Initialize must run before SetFormatText, because both lookup tables are created
 * there. SetAllText rewrites every pair with its raw table text, format pairs included.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// テキスト初期化処理を行う
/// </summary>
public class TextInitializer : MonoBehaviour, IInitialize
{
    /// <summary>
    /// One inspector entry: the table key, the target Text, and whether the table text is a
    /// template to be filled in later.
    /// </summary>
    [Serializable]
    public class KeyTextPair
    {
        public string key;
        public Text text;
        public bool format;
    }

    [SerializeField]
    private List<KeyTextPair> keyTextPairList;

    /// <summary>
    /// Holds only the format pairs, by key. A key listed twice keeps its last pair.
    /// </summary>
    private Dictionary<string, KeyTextPair> formatTextTable;
    /// <summary>
    /// Raw template text per format key, read once in Initialize so that later fills need no new
    /// table lookup.
    /// </summary>
    private Dictionary<string, string> formatCache;

    public void Initialize()
    {
        this.formatTextTable = new Dictionary<string, KeyTextPair>();
        this.formatCache = new Dictionary<string, string>();

        foreach (var pair in this.keyTextPairList)
        {
            var text = TextManager.Instance.Get(pair.key);
            // Format pairs are not written here, so their Text keeps its scene content until
            // SetFormatText is called.
            if (pair.format)
            {
                this.formatCache[pair.key] = text;
                this.formatTextTable[pair.key] = pair;
            }
            else
            {
                // Plain pairs without a Text are skipped with an error log, and the loop moves on
                // to the other pairs.
                if (pair.text == null)
                {
                    Debug.LogError("text is null. key=" + pair.key);
                    continue;
                }
                pair.text.text = text;
            }
        }
    }

    /// <summary>
    /// 全て書き換える
    /// </summary>
    public void SetAllText()
    {
        foreach (var pair in this.keyTextPairList)
        {
            // Format pairs also get their raw template here, so placeholders such as {0} appear
            // unfilled until SetFormatText runs again.
            pair.text.text = TextManager.Instance.Get(pair.key);
        }
    }

    /// <summary>
    /// 整形テキスト
    /// </summary>
    public void SetFormatText(string key, params object[] args)
    {
        if (!this.formatTextTable.ContainsKey(key))
        {
            Debug.LogError("キーが存在しない key=" + key);
            return;
        }

        var pair = this.formatTextTable[key];
        if (!pair.format || !this.formatCache.ContainsKey(key))
        {
            return;
        }

        // string.Format throws when the template refers to more arguments than were passed, e.g.
        // {1} with one argument. That case is logged and the Text keeps its previous content.
        try
        {
            pair.text.text = string.Format(this.formatCache[key], args);
        }
        catch (Exception e)
        {
            Debug.LogError("フォーマット異常 key=" + key + " fomat=" + this.formatCache[key] + " message=" + e.Message + " args.Length=" + args.Length);
        }
    }
}
