using System;
using System.Drawing;

namespace mylib {
    /// <summary>
    /// プレーヤスクロールスクリーン管理インタフェース
    /// </summary>
    public interface ScreenManager : ConsoleDebugger  {
        /// <summary>
        /// 描画・横スケール情報
        /// </summary>
        double DrawX { get; }
        /// <summary>
        /// 描画・縦スケール情報
        /// </summary>
        double DrawY { get; }
        /// <summary>
        /// スクリーン（バッファ）の横幅
        /// </summary>
        double VirtualWidth { get; }
        /// <summary>
        /// スクリーン（バッファ）の縦幅
        /// </summary>
        double VirtualHeight { get; }
        /// <summary>
        /// プレーヤスクリーンの横幅
        /// </summary>
        double ScreenWidth { get; }
        /// <summary>
        /// プレーヤスクリーンの縦幅
        /// </summary>
        double ScreenHeight { get; }
        /// <summary>
        /// プレーヤスクリーンスクロール値・上
        /// </summary>
        double ScrollTop { get; set; }
        /// <summary>
        /// プレーヤスクリーンスクロール値・左
        /// </summary>
        double ScrollLeft { get; set; }
        /// <summary>
        /// ステージスクリーンの横幅
        /// </summary>
        double StageWidth { get; }
        /// <summary>
        /// ステージスクリーンの縦幅
        /// </summary>
        double StageHeight { get; }
        /// <summary>
        /// Upper scroll limits, the counterpart to ScrollXmin and ScrollYmin.
        /// </summary>
        double ScrollXmax { get; }
        double ScrollYmax { get; }
        /// <summary>
        /// プレーヤスクロールの横最小値
        /// </summary>
        double ScrollXmin { get; }
        /// <summary>
        /// プレーヤスクロールの縦最小値
        /// </summary>
        double ScrollYmin { get; }
        /// <summary>
        /// プレーヤスクロールの横スクロールの有無
        /// </summary>
        bool ScrollLock { get; set; }

        /// <summary>
        /// 静止画像・ブロック一個の横幅
        /// </summary>
        double BlockWidth { get; }
        /// <summary>
        /// 静止画像・ブロック一個の高さ
        /// </summary>
        double BlockHeight { get; }
        /// <summary>
        /// モザイク
        /// </summary>
        int Mozaic { get; set; }

        /// <summary>
        /// スクリーンの初期化済みフラグ（のようなもの）
        /// </summary>
        /// <returns></returns>
        bool ClsFlag { get; }

        /// <summary>
        /// 画像取得
        /// </summary>
        /// <param name="str">画像識別子</param>
        /// <returns></returns>
        Image GetImage(String str);
        /// <summary>
        /// 画像ＩＤの取得
        /// </summary>
        /// <param name="str">画像識別子</param>
        /// <returns></returns>
        int GetImageID(String str);
        /// <summary>
        /// 画像の取得
        /// </summary>
        /// <param name="n">画像ＩＤ</param>
        /// <returns>画像</returns>
        Image GetImageData(int n);
        /// <summary>
        /// 画像識別子の取得
        /// </summary>
        /// <param name="n">画像ＩＤ</param>
        /// <returns>識別子</returns>
        String GetImageName(int n);
        /// <summary>
        /// 画像描画登録
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        bool DrawEntry(Sprite s);
        /// <summary>
        /// 位置判定
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        int CheckScreen(MCharacter m);
        /// <summary>
        /// 位置判定
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        int CheckScreen(Sprite s);
        /// <summary>
        /// 位置判定
        /// </summary>
        /// <param name="x">x値</param>
        /// <param name="y">y値</param>
        /// <param name="w">x値の幅</param>
        /// <param name="h">y値の幅</param>
        /// <returns></returns>
        int CheckScreen(double x, double y, double w, double h);
        /// <summary>
        /// 実行場所
        /// </summary>
        /// <remarks>
        /// ゲームは、フォルダに全部呑み込まれます</remarks>
        String CodeBase { get; set; }

    } //end class
} //end namespace
