/*
 * A lazily created singleton that caches one instance of each master table, building and
 * initializing a table the first time it is requested.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using UnityEngine;
	using Generic.Events;
	
	public class MasterDataManager : EventDispatcher
	{
		// MasterData table.
		Dictionary<string, BaseMasterData> table;

		// Instance.
		private static MasterDataManager instance;

		private bool initialized;

	    public MasterDataManager()
	    {
	    }

		public static MasterDataManager Instance {
			get {
				if (instance == null) {
					instance = new MasterDataManager();
					instance.Initialize();
				}
				return instance;
			}
		}

		public override void Initialize() {
			if (initialized) return;

			table = new Dictionary<string, BaseMasterData>();

			initialized = true;
		}
		
		/// <summary>
		/// Keyed by simple type name, so the first Get&lt;MasterBoss&gt;() loads its asset and
		/// later calls reuse it. The table must already exist, which Instance ensures by calling
		/// Initialize.
		/// </summary>
		public T Get<T>() where T : BaseMasterData, new()
		{
			var type = typeof(T);
			var name = type.Name;
			if (table.ContainsKey(name) == false) {
				var temp = new T();
				temp.Initialize();
				table[name] = temp;
			}
			return table[name] as T;
		}
	}
}
