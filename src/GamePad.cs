/*
 * Tracks keyboard state for a frame loop: window events feed KeyDown and KeyUp, the button
 * properties read the current state, and NextFrame ends each frame. A tap shorter than a frame
 * stays down until NextFrame, so it is seen at least once. Reset marks held keys false, and
 * KeyDown will not re-enable them until a KeyUp removes them.
 */
using System.Collections;
using System.Windows.Forms;
namespace mylib {
	/// <summary>
	/// ゲームパッド（キーボード）
	/// </summary>
	/// <remarks>
	/// 矢印 → X,Y（下が+1）、X/Shift/Space → A（ジャンプ）、C/Z/Ctrl → B（ダッシュ＆ファイアー）
	/// </remarks>
	public class GamePad {
		/// <summary>
		/// 押されているキー。Reset前から押しっぱなしのものはfalse（離すまで無効）
		/// </summary>
		private Hashtable keys = new Hashtable();
		/// <summary>
		/// このフレームで押されたキーと、その中で離されたキー。短い押しも１フレームは効かせる
		/// </summary>
		private ArrayList pressed = new ArrayList();
		private ArrayList released = new ArrayList();
		public int ButtonA { get { return on(Keys.X, Keys.ShiftKey, Keys.Space); } }
		public int ButtonB { get { return on(Keys.C, Keys.Z, Keys.ControlKey); } }
		public int X { get { return on(Keys.Right) - on(Keys.Left); } }
		public int Y { get { return on(Keys.Down) - on(Keys.Up); } }

		public void KeyDown(Keys k) {
			released.Remove(k);
			//キーリピートは無視
			if (!keys.ContainsKey(k)) {
				keys[k] = true;
				pressed.Add(k);
			}
		}
		public void KeyUp(Keys k) {
			// A key pressed in an earlier frame is dropped at once; a key pressed this frame is
			// queued in released, so NextFrame drops it.
			if (!pressed.Contains(k)) {
				keys.Remove(k);
			} else if (!released.Contains(k)) {
				released.Add(k);
			}
		}
		/// <summary>
		/// フレームの終わり。押してすぐ離されたキーをここで消す
		/// </summary>
		public void NextFrame() {
			foreach (object k in released) { keys.Remove(k); }
			released.Clear();
			pressed.Clear();
		}
		/// <summary>
		/// 入力をクリア。押したままのキーは一度離すまで効かない
		/// </summary>
		public void Reset() {
			foreach (object k in new ArrayList(keys.Keys)) { keys[k] = false; }
		}
		private int on(params Keys[] list) {
			foreach (Keys k in list) {
				if (keys.ContainsKey(k) && (bool)keys[k]) { return 1; }
			}
			return 0;
		}
	}
}
