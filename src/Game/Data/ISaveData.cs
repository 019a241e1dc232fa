namespace Game.Data
{
	/// <summary>
	/// セーブデータインターフェース
	/// </summary>
	public interface ISaveData
	{
		/// <summary>
		/// 初期化
		/// </summary>
		void Initialize();

		/// <summary>
		/// 展開する
		/// </summary>
		void Expand();
	}
}
