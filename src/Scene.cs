using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン切り換え引数
/// サブクラスでメンバ変数定義して、コンストラクタで値を代入してください
/// Validate()をオーバーライドすればバリデーション処理作れます
/// </summary>
public class BaseSceneParameter : IValidator
{
	/// <summary>
	/// 検証処理
	/// </summary>
	public virtual void Validate()
	{} 
}

/// <summary>
/// シーン管理
/// </summary>
public class Scene
{

    /// <summary>
    /// Holds the parameter of the latest Change, or null if none was passed.
    /// </summary>
    public static BaseSceneParameter Parameter
	{
		get
		{
            return parameter;
		}
	}

	static private bool initialized = false;
	static private string sceneName;
    static private List<string> history = new List<string>();
    static private bool add = false;
    static private BaseSceneParameter parameter;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Initialize()
    {
        // Only the first call records the starting scene in the history.
        if (initialized)
        {
            return;
        }

        sceneName = SceneManager.GetActiveScene().name;
        history.Add(sceneName);
        initialized = true;
    }

    /// <summary>
    /// 切り替え
    /// </summary>
    public static void Change(string name, BaseSceneParameter value = null, bool add = false)
    {
        // Validate runs before any state changes, so a failing parameter is only logged and the
        // scene stays as it is.
        try
        {
            if (value != null)
            {
                value.Validate();
            }

            sceneName = name;
            parameter = value;
            Scene.add = add;

            Transition();
        }
        catch (System.Exception e)
        {
            Debug.LogError("Scene.Change message=" + e.Message);
        }
    }

    private static void Transition()
    {
        // Additive keeps the scenes that are already loaded; Single replaces them.
        LoadSceneMode mode = add ? LoadSceneMode.Additive : LoadSceneMode.Single;
        SceneManager.LoadScene(sceneName, mode);

        // Appends only when the scene is not already the last entry (an empty history has none), so
        // switching to the same scene again adds no duplicate.
        if (history.Count == 0 || history.LastIndexOf(sceneName) != history.Count - 1)
        {
            // historyのlastとは違うので追加する
            history.Add(sceneName);
        }
    }

	/// <summary>
	/// 戻る
	/// </summary>
	public static void Return()
    {
        if (history.Count <= 0)
        {
            // 一つもシーンの履歴がない異常状態
            return;
        }

        // 最後のシーンを取得
        int last = history.Count - 1;
        string sceneName = history[last];

        // 最後のシーンが現在のシーンと一緒だったら、その下のシーンを選択する。
        if (sceneName == SceneManager.GetActiveScene().name)
        {
            history.RemoveAt(last);

            last -= 1;
            if (last < 0)
            {
                // 戻れないよ
                return;
            }
        }
        sceneName = history[last];

        // Loads in Single mode with no parameter; the target is already last in the history, so
        // Transition does not add it again.
        Change(sceneName);
    }

    /// <summary>
    /// シーンの移動履歴を初期状態にする
    /// </summary>
	public static void ClearHistory()
	{
		history.Clear();
	}

	/// <summary>
	/// シーン履歴の数
	/// </summary>
	public static int HistoryCount
	{
		get
		{
			return history.Count;
		}
	}

	public static string SceneName
    {
        set { sceneName = value; }
    }
}

/// <summary>
/// シーン名
/// ※シーン切り替え処理実行中判定用シーンを指定するのに使用する
/// </summary>
public class SceneName
{
    public const string TITLE = "Title";        // タイトル
    public const string HOME = "Home";          // ホーム
}
