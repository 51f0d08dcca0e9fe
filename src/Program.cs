/*
 * Starts a fixed 640x480 window whose timer, every 33 ms, has EnvManager draw one frame into an
 * offscreen bitmap and then invalidates the form so OnPaint copies that bitmap to the screen; key
 * presses and releases go straight to EnvManager's game pad.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace mylib {
	static class Program {
		[STAThread]
		static void Main() {
			Application.Run(new GameForm());
		}
	}
	/// <summary>
	/// 640x480のウィンドウ。約30fpsでEnvManagerに１フレーム描かせて表示するだけ
	/// </summary>
	class GameForm : Form {
		private EnvManager env;
		private Bitmap buffer = new Bitmap(640, 480);
		private Timer timer = new Timer();

		public GameForm() {
			Text = "スーパーマリョーワールド(仮)";
			ClientSize = new Size(640, 480);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			DoubleBuffered = true;
			env = new EnvManager(640, 480);
			KeyDown += delegate(object s, KeyEventArgs e) { env.GetGamePad().KeyDown(e.KeyCode); };
			KeyUp += delegate(object s, KeyEventArgs e) { env.GetGamePad().KeyUp(e.KeyCode); };
			timer.Interval = 33;
			timer.Tick += delegate {
				// A new Graphics is made and disposed each tick, while the bitmap lives as long as
				// the form.
				using (Graphics g = Graphics.FromImage(buffer)) { env.Action(g); }
				Invalidate();
			};
			timer.Start();
		}
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.DrawImageUnscaled(buffer, 0, 0);
		}
		/// <summary>
		/// 矢印キーもKeyDownへ
		/// </summary>
		protected override bool IsInputKey(Keys keyData) {
			return true;
		}
	}
}
