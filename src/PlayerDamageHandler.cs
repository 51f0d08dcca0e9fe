using System;
namespace mylib {
	/// <summary>
	/// プレーヤダメージイベントデリゲート
	/// </summary>
	/// <remarks>GameStage.Action()で対応</remarks>
	/// <param name="damage">ダメージ値</param>
	/// <param name="m">敵オブジェクト</param>
	public delegate void PlayerDamageHandler(int damage, MCharacter m);
}
