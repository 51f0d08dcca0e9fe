/*
 * Runs EnvManager without a window by drawing every frame into one static bitmap, with helpers to
 * press keys, find map cells and place the player or an enemy. Parallel runs are off, so the
 * shared bitmap and other static state serve one test at a time.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace mylib {
	/// <summary>
	/// テスト用：EnvManagerを窓なしで回す
	/// </summary>
	class Game {
		public EnvManager Env = new EnvManager(640, 480);
		static Bitmap screen = new Bitmap(640, 480);	//Graphicsより先に回収されないように
		Graphics g = Graphics.FromImage(screen);

		/// <summary>
		/// ステージを読んでプレイ（Mode 0）から
		/// </summary>
		public Game(string stage) {
			Env.LoadStage(stage);
			Env.SetVirtualScreenSize(512, 424);
			Env.CreateStageObjects();
			Env.Mode = 0;
		}
		/// <summary>
		/// Loads no stage; tests use this to start from the logo and title screens.
		/// </summary>
		public Game() {
		}
		public Player P { get { return Env.GetPlayerObject(); } }
		/// <summary>
		/// 読んでいるステージ（"1-1"など）
		/// </summary>
		public string Area { get { return Env.GetWorldNumber() + "-" + Env.GetAreaNumber(); } }
		public void Run(int frames) {
			for (int i = 0; i < frames; i++) { Env.Action(g); }
		}
		/// <summary>
		/// キーを押したまま数フレーム
		/// </summary>
		public void Hold(Keys k, int frames) {
			Env.GetGamePad().KeyDown(k);
			Run(frames);
			Env.GetGamePad().KeyUp(k);
			// One more frame so the release is seen.
			Run(1);
		}
		/// <summary>
		/// マップで最初に見つかった文字のブロック
		/// </summary>
		public Point Find(char c) {
			// Scans column by column, so the leftmost match wins; (-1,-1) means none in 1000
			// columns by 14 rows.
			for (int ix = 0; ix < 1000; ix++) {
				for (int iy = 0; iy < 14; iy++) {
					if (Env.GetXYBlockObject(ix, iy) == c) { return new Point(ix, iy); }
				}
			}
			return new Point(-1, -1);
		}
		/// <summary>
		/// プレーヤからdx先の地面（11段目）にトゲ
		/// </summary>
		public MCharacter Toge(double dx) {
			return Env.CreateEnemy(0x1001, P.X + dx, 11 * 32, 0);
		}
		/// <summary>
		/// プレーヤをブロック(ix,iy)の床に立たせる
		/// </summary>
		public void Stand(int ix, int iy) {
			// The +4 centres the 24-wide body in a 32-pixel cell; y puts the feet at (iy+1)*32.
			P.X = ix * 32 + 4;
			P.Y = iy * 32 + 32 - P.Height;
			P.XMove = 0;
			P.YMove = 0;
		}
	}
}
