namespace mylib {
	/// <summary>
	/// 敵キャラ共通のパラメータ
	/// </summary>
	public class EnemyParameter {
		/// <summary>
		/// CallEnemyで呼ばれて生きている敵の数
		/// </summary>
		public static int LiveCannonCnt = 0;
	}
}
