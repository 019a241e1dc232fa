using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// セーブデータマネージャー
	/// </summary>
	public class SaveDataManager : object
	{
		/// <summary>インスタンス </summary>
		private static SaveDataManager instance = null;

		/// <summary>プレフィックス </summary>
		private string prefix = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SaveDataManager()
		{
		}

		/// <summary>インスタンスを取得する </summary>
		public static SaveDataManager Instance
		{
			get
			{
				// Created on first access, with no locking.
				if(instance == null)
				{
					instance = new SaveDataManager();
				}
				return instance;
			}
		}

		/// <summary>
		/// 判別子を取得する
		/// </summary>
		/// <typeparam name="T">取得するデータの型</typeparam>
		/// <returns>判別子</returns>
		private string GetIdentifier<T>()
		{
			var type = typeof(T);
			// The key is the prefix plus the short type name, e.g. prefix "A" and UserData give
			// "AUserData"; two types with the same name in different namespaces share one key.
			return this.prefix + type.Name;
		}

		/// <summary>
		/// セーブする
		/// </summary>
		/// <param name="data">セーブするデータ</param>
		/// <typeparam name="T">セーブするデータの型</typeparam>
		public void Save<T>(T data) where T : ISaveData
		{
			// JsonUtility writes only public fields and [SerializeField] private fields, so
			// private flags such as initialized are not part of the stored text.
			var json = JsonUtility.ToJson(data);
			ES2.Save<string>(json, this.GetIdentifier<T>());
		}

		/// <summary>
		/// ロードする
		/// </summary>
		/// <typeparam name="T">ロードするデータの型</typeparam>
		/// <returns>ロードしたデータ</returns>
		public T Load<T>() where T: ISaveData, new()
		{
			// 保存されていなければ初期データを作成して返す
			if(!ES2.Exists(this.GetIdentifier<T>()))
			{
				// For a class type, default(T) is null, so a new instance is always built here.
				var initData = default(T);
				if(initData == null)
				{
					initData = new T();
				}
				// Initialize runs only on this first-load path; loaded data gets Expand instead.
				initData.Initialize();
				return initData;
			}

			var json = ES2.Load<string>(this.GetIdentifier<T>());
			var data = JsonUtility.FromJson<T>(json);
			data.Expand();
			return data;
		}

		/// <summary>
		/// プレフィックスをセットする
		/// </summary>
		/// <param name="value">プレフィックス</param>
		public void SetPrefix(string value)
		{
			// Later saves, loads and deletes all use the new key set; data under the old prefix
			// stays where it is.
			this.prefix = value;
		}

		/// <summary>
		/// 削除する
		/// </summary>
		/// <typeparam name="T">削除するデータの型</typeparam>
		public void Delete<T>()
		{
			ES2.Delete(this.GetIdentifier<T>());
		}
	}
}
