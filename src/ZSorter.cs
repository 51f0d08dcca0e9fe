using System.Drawing;
namespace mylib {
	/// <summary>
	/// Sprite（および子クラス）をソートして描画
	/// </summary>
	/// <remarks>
	/// MCharacter, Playerの派生クラスはzの取得のため。
	/// </remarks>
	public class ZSorter {
		/// <summary>
		/// Has 100 spare slots beyond max.
		/// </summary>
		private Sprite[] sortBuffer;
		private bool sorted = false;
		private int cnt = 0;
		private int max = 1024;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ZSorter() {
			sortBuffer = new Sprite[max+100];
		}

		/// <summary>
		/// 追加エントリ
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public bool Entry(Sprite s) {
			// Because the check is cnt > max, up to max+1 entries (1025) are accepted.
			if (cnt > max) { return false; }
			sortBuffer[cnt++] = s;
			// Any new entry marks the buffer unsorted so the next Draw sorts again.
			sorted = false;

			return true;
		} //end function

		/// <summary>
		/// ソート
		/// </summary>
		/// <remarks>
		/// バブルソートが糞であることは知ってます。仕様です><。<br/>
		/// ゲームプログラミングに速度以外の優先順位なんて不要ですよ><</remarks>
		public void Sort() {
			// Bubble sort into descending Z; cost grows with the square of the entry count.
			for (int n = 0; n < cnt; n++) {
				for (int m = cnt - 1; m > n; m--) {
					if (sortBuffer[m].Z > sortBuffer[m - 1].Z) {
						Sprite temp = sortBuffer[m];
						sortBuffer[m] = sortBuffer[m - 1];
						sortBuffer[m - 1] = temp;
					} //end if
				} //end while(2)
			} //end while(1)
			sorted = true;
		} //end function

		/// <summary>
		/// バッファフラッシュ
		/// </summary> 
		public void Flush() {
			for (int n = 0; n < cnt; n++) {
				// Clears references so drawn sprites are not kept alive by the buffer.
				sortBuffer[n] = null;
			} //end while
			sorted = false;
			cnt = 0;
		} //end function

		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		public void Draw(Graphics g, double from, double to) {
			Draw(g, from, to, false);
		} //end function

		/// <summary>
		/// 描画とバッファフラッシュ
		/// </summary>
		/// <param name="g"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="clflag"></param>
		public void Draw(Graphics g, double from, double to, bool clflag) {
			if (!sorted) { Sort(); }
			// Walks from lowest Z to highest so sprites with larger Z are drawn last and end up on
			// top.
			for (int n = cnt - 1; n >= 0; n--) {
				if (sortBuffer[n].Z < from) { continue; }
				// Z only rises from here on, so the first sprite above 'to' ends the loop.
				if (sortBuffer[n].Z > to) { break; }
				sortBuffer[n].Draw(g);
			} //end while

			// Without clflag the entries stay and are drawn again on the next call.
			if (clflag) { Flush(); } //flush

		} //end function
	} //end class
} //end namespace
