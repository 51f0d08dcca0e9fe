/*
 * Ordered list of characters that act, draw and collide as a unit. Action runs each member's
 * Action, draws those that return true, then drops the dead. GroupCollision tests strict box
 * overlap, so touching edges do not count.
 */
using System.Collections;
namespace mylib {
	/// <summary>
	/// キャラクタのグループ（敵、その他、エフェクト）
	/// </summary>
	public class ObjGroup {
		private ArrayList members = new ArrayList();

		public void Add(MCharacter m) {
			members.Add(m);
		}
		public void Clear() {
			members.Clear();
		}
		/// <summary>
		/// 全員行動。trueを返したものを描画登録、死んだものは外す
		/// </summary>
		public bool Action() {
			//行動中に増えたものも回す
			for (int i = 0; i < members.Count; i++) {
				MCharacter m = (MCharacter)members[i];
				if (m.Action()) { m.DrawEntry(); }
			}
			// Removal runs backwards after the pass, so indices stay valid and members killed
			// during the pass are still dropped.
			for (int i = members.Count - 1; i >= 0; i--) {
				if (((MCharacter)members[i]).Alive < 0) { members.RemoveAt(i); }
			}
			return true;
		}
		/// <summary>
		/// mと重なる全員にOnCollision(m)、重なったもののリストを返す
		/// </summary>
		public ArrayList GroupCollision(MCharacter m) {
			ArrayList hit = new ArrayList();
			for (int i = 0; i < members.Count; i++) {
				MCharacter o = (MCharacter)members[i];
				if (o.Alive < 0) { continue; }
				if (o.X < m.X + m.Width && m.X < o.X + o.Width &&
					o.Y < m.Y + m.Height && m.Y < o.Y + o.Height) {
					o.OnCollision(m);
					hit.Add(o);
				}
			}
			return hit;
		}
	}
}
