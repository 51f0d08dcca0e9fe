namespace mylib {
	/// <summary>
	/// 所属
	/// </summary>
	public enum Mind {
		/// <summary>
		/// プレイヤの一味
		/// </summary>
		Player = 0,

		/// <summary>
		/// 敵側の諸君
		/// </summary>
		Enemy = 1,

		/// <summary>
		/// アイテム
		/// </summary>
		Item = 2,

		/// <summary>
		/// 下からの突き上げ
		/// </summary>
		Upper = 3,

		/// <summary>
		/// 蹴り
		/// </summary>
		Kick = 4,

		/// <summary>
		/// 炎
		/// </summary>
		Fire = 5,
		
		/// <summary>
		/// その他
		/// </summary>
		Other = 6,
        /// <summary>
        /// Value outside the regular range, below Player.
        /// </summary>
        Dummy = -1,
    }
}
