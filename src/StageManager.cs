using System;
using System.Drawing;
namespace mylib {
	/// <summary>
	/// ステージ情報管理クラス。
	/// </summary>
	public interface StageManager : ScreenManager, ConsoleDebugger {
		/// <summary>
		/// ゲームタイマー
		/// </summary>
		int GameTimer { get; set; }

        /// <summary>
        /// ステージを座標で取得
        /// </summary>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
		/// <returns>ブロックID</returns>
		int GetXYPointObject(double x, double y);

        /// <summary>
        /// ステージをブロックインデックスで取得
        /// </summary>
        /// <param name="x">Xインデックス</param>
        /// <param name="y">Yインデックス</param>
        /// <returns>ブロックID</returns>
        int GetXYBlockObject(int x, int y);

        /// <summary>
        /// ステージを座標でセット
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="code">ブロックID</param>
        /// <param name="flag">書き込み対象</param>
        /// <returns></returns>
        int SetXYPointObject(double x, double y, int code, WriteMode flag);

        /// <summary>
        /// ステージをブロックインデックスでセット
        /// </summary>
        /// <param name="x">Xブロックインデックス</param>
        /// <param name="y">Yブロックインデックス</param>
        /// <param name="code">ブロックID</param>
        /// <param name="flag">書き込み対象</param>
        /// <returns></returns>
        int SetXYBlockObject(int x, int y, int code, WriteMode flag);

        /// <summary>
        /// ステージを座標でセット
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="code">ブロックID</param>
        /// <returns></returns>
        int SetXYPointObject(double x, double y, int code);

        /// <summary>
        /// ステージをブロックインデックスでセット
        /// </summary>
        /// <param name="x">Xブロックインデックス</param>
        /// <param name="y">Yブロックインデックス</param>
        /// <param name="code">ブロックID</param>
        /// <returns></returns>
        int SetXYBlockObject(int x, int y, int code);

		/// <summary>
		/// ワールド番号
		/// </summary>
		/// <returns></returns>
		/// <remarks>ステージリストから参照されるものです
		/// 例)world4-1ならば、「４」を戻します</remarks>
		int GetWorldNumber();

		/// <summary>
		/// エリア番号
		/// </summary>
		/// <returns></returns>
		/// <remarks>ステージリストから参照されるものです
		/// 例)world4-1ならば、「１」を戻します</remarks>
		int GetAreaNumber();

        /// <summary>
        /// ステージ = play?
        /// </summary>
        /// <returns></returns>
        int GetStageMode();

        /// <summary>
        /// 壁ブロックチェック
        /// </summary>
        /// <param name="n">ブロックID</param>
        /// <returns></returns>
		int CheckWallBlock(int n);
        /// <summary>
        /// 床ブロックチェック
        /// </summary>
        /// <param name="n">ブロックID</param>
        /// <returns></returns>
        int CheckFloorBlock(int n);
        /// <summary>
        /// Returns whether a block reacts to being hit from below.
        /// </summary>
        int CheckUpperBlock(int n);
        /// <summary>
        /// Returns whether a block ID is a coin.
        /// </summary>
        int CheckCoin(int n);
        /// <summary>
        /// Returns whether a block ID triggers a stage event.
        /// </summary>
        int CheckEventBlock(int n);
        /// <summary>
        /// Returns whether a block ID is a water stream.
        /// </summary>
        int CheckWaterStream(int n);

        /// <summary>
        /// プレーヤオブジェクトの取得
        /// </summary>
        /// <returns></returns>
        Player GetPlayerObject();

        /// <summary>
        /// Overload that selects a player by index.
        /// </summary>
        Player GetPlayerObject(int n);

        /// <summary>
        /// ブロックイメージ識別子の取得
        /// </summary>
        /// <param name="n">ブロックＩＤ</param>
        /// <returns></returns>
        String GetBlockImageName(int n);

        /// <summary>
        /// Bossキャラの取得
        /// </summary>
        /// <returns></returns>
        MCharacter GetBoss();

        /// <summary>
        /// Bossキャラのセット
        /// </summary>
        /// <param name="m"></param>
        void SetBoss(MCharacter m);

        /// <summary>
        /// Bossキャラの破棄
        /// </summary>
        void KillBoss();

		/// <summary>
		/// ゴールデンアックスの取得
		/// </summary>
		/// <returns></returns>
		MCharacter GetGoldenAxe();

		/// <summary>
		/// ゴールデンアックスのセット
		/// </summary>
		/// <param name="m"></param>
		void SetGoldenAxe(MCharacter m);

		/// <summary>
		/// ゴールデンアックスの破棄
		/// </summary>
		void KillGoldenAxe();

        /// <summary>
        /// GoalFlagキャラの取得
        /// </summary>
        /// <returns></returns>
        MCharacter GetGoalFlagObject();

        /// <summary>
        /// GoalFlagキャラのセット
        /// </summary>
        /// <param name="xx"></param>
        /// <param name="yy"></param>
        void SetGoalFlag(double xx, double yy, bool v);

        /// <summary>
        /// CastleFlagキャラの取得
        /// </summary>
        /// <returns></returns>
        MCharacter GetCastleFlagObject();

        /// <summary>
        /// CastleFlagキャラのセット
        /// </summary>
        /// <param name="xx"></param>
        /// <param name="yy"></param>
        void SetCastleFlag(double xx, double yy, bool v);

        /// <summary>
        /// Princessキャラのセット
        /// </summary>
        /// <param name="m"></param>
        void SetPrincess(MCharacter m);

        /// <summary>
        /// Princessキャラの取得
        /// </summary>
        /// <returns></returns>
        MCharacter GetPrincess();

        /// <summary>
        /// Princessの救出
        /// </summary>
        void RescuePrincess();


		//---------------------------------------------------
		// 以下、所有オブジェクトの生成

        /// <summary>
        /// オブジェクトを座標で生成
        /// </summary>
        /// <param name="code">オブジェクトＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <returns></returns>
		MCharacter CreateXYBlockObject(int code, double x, double y, int option);

        /// <summary>
        /// キャラクタを生成
        /// </summary>
        /// <param name="code">キャラクターＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <returns>キャラクタ（オブジェクト）</returns>
        MCharacter CreateObject(int code, double x, double y, int option);

        /// <summary>
        /// キャラクタを生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <param name="group">オブジェクトグループ</param>
        /// <returns>キャラクタ（オブジェクト）</returns>
        MCharacter CreateObject(int code, double x, double y, int option,
            ObjGroup group);

        /// <summary>
        /// 敵キャラを座標で生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <returns>生成キャラクタ（オブジェクト）</returns>
        MCharacter CreateXYBlockEnemy(int code, double x, double y, int option);

        /// <summary>
        /// 敵キャラを座標で生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <returns>生成キャラクタ（オブジェクト）</returns>
        MCharacter CreateEnemy(int code, double x, double y, int option);

        /// <summary>
        /// 敵キャラを座標で生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <param name="group">オブジェクトグループ</param>
        /// <returns>生成キャラクタ（オブジェクト）</returns>
        MCharacter CreateEnemy(int code, double x, double y, int option,
			ObjGroup group);

        /// <summary>
        /// エフェクトクラスを座標で生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <returns>生成キャラクタ（オブジェクト）</returns>
        MCharacter CreateEffect(int code, double x, double y, int option);

        /// <summary>
        /// エフェクトクラスを座標で生成
        /// </summary>
        /// <param name="code">キャラクタＩＤ</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="option">オプション</param>
        /// <param name="group">オブジェクトグループ</param>
        /// <returns>生成キャラクタ（オブジェクト）</returns>
        MCharacter CreateEffect(int code, double x, double y, int option,
			ObjGroup group);

        /// <summary>
        /// テロップ表示ダミークラスを座標で生成
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <returns>テロップクラス（ダミー）</returns>
        MCharacter CreateMessage(String str, double x, double y);

        /// <summary>
        /// 文字列を画面中央に表示
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="y">表示Ｙ座標</param>
        /// <returns>テロップクラス（ダミー）</returns>
        MCharacter CenterMessage(String str, double y);

        /// <summary>
        /// 文字列を画面中央に表示
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="y">表示Ｙ座標</param>
        /// <param name="showtime">表示時間</param>
        /// <returns>テロップクラス（ダミー）</returns>
        MCharacter CenterMessage(String str, double y, int showtime);

        /// <summary>
        /// 文字列を画面中央に表示
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="y">表示Ｙ座標</param>
        /// <param name="showtime">表示時間</param>
        /// <param name="font">文字のフォント</param>
        /// <returns>テロップクラス（ダミー）</returns>
        MCharacter CenterMessage(String str, double y, int showtime, Font font);

        /// <summary>
        /// Spawns an enemy; the overload with a code returns the one created.
        /// </summary>
        void CallEnemy();
        MCharacter CallEnemy(int code);

        /// <summary>
        /// Object groups that the Create methods with a group argument add to.
        /// </summary>
        ObjGroup Enemies { get; }
        ObjGroup Others { get; }
        ObjGroup Effects { get; }

        /// <summary>
        /// ゲームステージをいじる
        /// </summary>
        GameStage GameStage { get; }

		/// <summary>
		/// マージシステムをサポートしていないゲームへのおまじない
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		int M(int x);

		/// <summary>
		/// ブロックサイズ(横)倍ひいて
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		int M(double x);
	} //end class

	/// <summary>
	/// 世界に影響を残す方法
	/// </summary>
	public enum WriteMode {
		/// <summary>
		/// 画面（VRAM）書き込み
		/// </summary>
		Vram = 0x1,

		/// <summary>
		/// ステージファイル書き込み
		/// </summary>
		Ram = 0x2,

		/// <summary>
		/// Allなら3の値になります。（素直にいいましょう)
		/// </summary>
		All = 0x1 + 0x2,
	}
} //end namespace
