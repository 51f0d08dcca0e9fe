/*
 * Drives the full-screen interludes shown between play: a logo card, a stage info card and a
 * game-over card. A Set…Mode call picks the card, its time limit, its starting mosaic and the mode
 * to hand over to. After that, the owner calls Action once per frame and Draw to paint. Action
 * returns the next mode when A or B is pressed or the timer runs out; otherwise it returns the
 * manager's current mode. Mozaic exposes the current mosaic strength for the owner to apply.
 */
using System;
using System.Drawing;
namespace mylib {
	/**
	 * フェードイン・アウトなどを行います。
	 */
	internal class WaitScreen {
		private EnvManager manager = null;
		private Font infoFont = null;
		private Font logoFont = null;
		private int innerTimer = 0;
		private int mode = 0;
		/// <summary>
		/// Mode that Action returns when the card ends: Info after the logo and after game over, 0
		/// after the info card.
		/// </summary>
		private int nextMode = 0;
		public const int Logo = 1;
		public const int Info = 2;
		public const int Gameover = 3;
		public const int Title = 100;
		private int waitTimer = 0;
		/// <summary>
		/// Current mosaic strength, rewritten by each Set…Mode call, by moz and by a button press.
		/// </summary>
		private int mozaic = 30;

		/**
		 * 現在のモザイク値を返却。
		 */
		public int Mozaic { get { return mozaic; } }

        /// <summary>
        /// Chooses the game-over background: 1 gives blue, any other value red.
        /// </summary>
        private int gameoverFlag = 0;
		/**
		 * コンストラクタ
		 */
		public WaitScreen(EnvManager E) {
			manager = E;
			nextMode = 0;
		}

		private void initFont() {
			double h = manager.ScreenHeight;
			// Font sizes follow the screen height; for a height of 480 the info font is 24 and the
			// logo font is 32.
			infoFont = new Font("ＭＳ ゴシック", (float)h / 20.0f, FontStyle.Bold);
			logoFont = new Font("ＭＳ ゴシック", (float)h / 15.0f, FontStyle.Bold);
		}

		/**
		 * 画面を表示。
		 */
		public int Action()
		{
			int actRes = 0;//次モードに移行するか否か。
			innerTimer++;
			// waitTimer is decremented before the card logic runs, so moz and the timeout check
			// below see this frame's remaining count.
			waitTimer--;
			switch (mode) {
				case Logo: actRes = actLogo(); break;
				case Info: actRes = actInfo(); break;
				case Gameover: actRes = actGameover(); break;
				// Without an active card there is nothing to time, so it returns 0 without
				// checking waitTimer.
				default: return 0;
			}
			//ロジック側からリクエスト：終わったときだ(actRes)
			//時間切れですよ(waitTimer)

			if (actRes != 0) { return nextMode; }
			if (waitTimer <= 0) { return nextMode; }
			return manager.Mode;
		}

		/**
		 * 画面描画
		 */
		public void Draw(Graphics g) {
			switch (mode) {
				case Logo: drawLogo(g); break;
				case Info: drawInfo(g); break;
				case Gameover: drawGameover(g); break;
			}
		}

		/**
		 * ロゴモードに遷移
		 */
		public void SetLogoMode(Graphics g, int tm)
		{
			// Fonts are created lazily on the first card, because their size depends on the screen
			// height.
			if (infoFont == null) { initFont(); }
			manager.ClsFlag = true;
			// The pad is reset so that a button still held from play does not end the new card on
			// its first frame.
			manager.GetGamePad().Reset();

			mode = Logo;
			manager.Mode = 1;
			waitTimer = tm;
			mozaic = 0;
			nextMode = Info;
		}
		private int actLogo() {
			if (padCheck())
			{
				mozaic = 0;
				return 1;
			}
			return 0;
		}

		private int drawLogo(Graphics g)
		{
			g.Clear(Color.White);

			String s = "スーパーマリョーワールド(仮)";
			float h = logoFont.Height;
			float w = g.MeasureString(s, logoFont).Width;

			g.DrawString(s, logoFont, Brushes.Blue,
				(float) (manager.ScreenWidth  - w) / 2,
				(float) (manager.ScreenHeight - h) / 2);

			return 0;
		}

		/**
		 * インフォモードに遷移
		 */
		public void SetInfoMode(Graphics g, int tm) {

			if (infoFont == null) { initFont(); }
			manager.ClsFlag = true;
			manager.GetGamePad().Reset();

			mode = Info;
			manager.Mode = 1;
			waitTimer = tm;
			mozaic = 30;
			nextMode = 0;
		}
		private int actInfo() {
			moz(30);
			if (padCheck())
			{
				mozaic = 30;
				return 1;
			}
			return 0;
		}
		private int drawInfo(Graphics g)
		{
			g.Clear(Color.Black);

			Player p = manager.GetPlayerObject();
			String s;
			float w, h;

			s = "WORLD " + manager.GetWorldNumber() + " - " + manager.GetAreaNumber();
			h = infoFont.Height;
			w = g.MeasureString(s, infoFont).Width;
			g.DrawString(s, infoFont, Brushes.White,
				(float) ((manager.ScreenWidth - w) / 2),
				(float) (manager.ScreenHeight * 0.4));
			//プレーヤー1とその残機
			String ls = p.Life > 15 ? "人大杉" : "" + p.Life;
			s = "   x   " + ls;
			float lw = g.MeasureString(s, infoFont).Width;
			// Right-aligns the lives text to the right edge of the world line: start (ScreenWidth
			// − w)/2 plus w minus the width of this text.
			g.DrawString(s, infoFont, Brushes.White,
				(float)((manager.ScreenWidth - w) / 2 + w - lw),
				(float)(manager.ScreenHeight * 0.6 + h / 2));

			// The player image sits at the left edge of the world line and is scaled by the sprite
			// size times DrawX/DrawY.
			g.DrawImage(
				manager.GetImageData(manager.GetImageID("img/PLstandR.gif")), 
				(float)( (manager.ScreenWidth - w) / 2),
				(float)( (manager.ScreenHeight * 0.6 + p.SpriteHeight * manager.DrawY * 0.5)),
				(float)(p.SpriteWidth * manager.DrawX),
				(float)(p.SpriteHeight * manager.DrawY));

			//需要なしロード
			s = "NOW LOADING...";
			lw = g.MeasureString(s, infoFont).Width;
			g.DrawString(s, infoFont, Brushes.White,
				(float)manager.ScreenWidth - lw,
				(float)manager.ScreenHeight - h);



			//タイトル表示
			s = manager.GameStage.InfoText1;
			w = g.MeasureString(s, infoFont).Width;
			g.DrawString(s, infoFont, Brushes.Cyan,
				(float)((manager.ScreenWidth - w) / 2),
				(float)(manager.ScreenHeight * 0.2));
		//タイトル表示
			s = manager.GameStage.InfoText2;
			w = g.MeasureString(s, infoFont).Width;
			g.DrawString(s, infoFont, Brushes.Cyan,
				(float)(manager.ScreenWidth - w) / 2,
				(float)(manager.ScreenHeight * 0.8));
			return 0;
		}

		/**
		 * ゲームオーバ・モードに遷移
		 */
		public void SetGameoverMode(Graphics g, int tm,int flag) {
			if (infoFont == null) { initFont(); }
			gameoverFlag = flag;


			manager.ClsFlag = true;
			manager.GetGamePad().Reset();

			mode = Gameover;
			manager.Mode = 1;
			waitTimer = tm;
			mozaic = 5;
			nextMode = Info;
		}
		private int actGameover () {
			moz(30);
			if (padCheck())
			{
				manager.ClsFlag = true;
				mozaic = 30;
				return 1;
			}
			return 0;
		}

		private int drawGameover(Graphics g) {
            if (gameoverFlag == 1)
            {
                g.Clear(Color.Blue);
            }
            else
            {
                g.Clear(Color.Red);
            }
			Player p = manager.GetPlayerObject();
			String s;
			float w, h;

			s = "  *  G A M E    O V E R  *  ";
			h = infoFont.Height;
			w = g.MeasureString(s, infoFont).Width;
			g.DrawString(s, infoFont, Brushes.White,
				(float) ((manager.ScreenWidth - w) / 2),
				(float) (manager.ScreenHeight * 0.4));

			//スコア
			String ss = "" + p.Score;
			float hsw = g.MeasureString(ss, infoFont).Width;
			g.DrawString("SCORE", infoFont, Brushes.White,
				(float)((manager.ScreenWidth - w) / 2),
				(float)(manager.ScreenHeight * 0.6));
			// The score is right-aligned to the banner width w, so it lines up under the right end
			// of the game-over text.
			g.DrawString(ss, infoFont, Brushes.White,
				(float)((manager.ScreenWidth - w) / 2 + w - hsw),
				(float)(manager.ScreenHeight * 0.6));

			//ハイスコア
			String hs = "" + manager.HiScore;
			hsw = g.MeasureString(hs, infoFont).Width;
			g.DrawString("HI SCORE", infoFont, Brushes.White,
				(float)((manager.ScreenWidth - w) / 2),
				(float)(manager.ScreenHeight * 0.6 + h*2));
			g.DrawString(hs, infoFont, Brushes.White,
				(float)((manager.ScreenWidth - w) / 2 + w - hsw),
				(float)(manager.ScreenHeight * 0.6 + h*2));

			return 0;
		}

		/**
		 * モザイク処理を実行。
		 */
		void moz(int m) {
			// As the timer runs out, the mosaic grows: with m = 30 and waitTimer 10 it is 20, and
			// it reaches 30 at 0. Before that point it shrinks by 2 per frame and stops once it is
			// zero or below.
			if (waitTimer < m) {
				mozaic = m - waitTimer;
			} else {
				if (mozaic > 0) { mozaic -= 2; }
			}
		}

		/**
		 * A/Bボタンのチェック
		 */
		private bool padCheck()
		{
			GamePad p = manager.GetGamePad();
			// Any nonzero value on A or B counts as a press; only these two buttons end a card
			// early.
			if (p.ButtonA != 0 || p.ButtonB != 0) { return true; }
			return false;
		}
	}
}
