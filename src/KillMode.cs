namespace mylib {
	/**
	 * 殺し方。
	 */
	public enum KillMode {
		/// <summary>
		/// 落下死
		/// </summary>
		Drop = 0,

		/// <summary>
		/// スターアクション
		/// </summary>
		Star = 1,

		/// <summary>
		/// 下からリアクション
		/// </summary>
		Upper = 2,

		/// <summary>
		/// ファイアボールアクション
		/// </summary>
		Fire = 3,

		/// <summary>
		/// 蹴り殺し
		/// </summary>
		Kick = 4,

		/// <summary>
		/// プレスによって潰し殺す
		/// </summary>
		Press = 5,

		/// <summary>
		/// ？？？
		/// </summary>
		Other = -1,
	}
}
