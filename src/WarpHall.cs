using System;
namespace mylib {
	/// <summary>
	/// ワープ：ドア
	/// </summary>
	/// <remarks>
	/// ２個用意しといて入館／退館と無限
	/// </remarks>
	class WarpHall : MCharacter {
		/// <summary>
		/// ワープＩＤ
		/// </summary>
		private int warpID;
		/// <summary>
		/// ワープＩＤへのアクセサ
		/// </summary>
		public int WarpID { get { return warpID; } }
		/// <summary>
		/// ワープＩＤカウンタ
		/// </summary>
		private static int warpIDcnt = 0;

		/// <summary>
		/// ワープモード
		/// </summary>
		/// <remarks>
		/// キャラクタ＆コードだけども。
		/// </remarks>
		private int mode=242;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="E"></param>
		/// <param name="xx"></param>
		/// <param name="yy"></param>
		/// <param name="code"></param>
		/// <param name="option"></param>
		public WarpHall(StageManager E,
			double xx, double yy, int code, int option)
			: base(E, xx, yy, code, option) {
		}

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="xx"></param>
        /// <param name="yy"></param>
        /// <param name="option"></param>
        protected override void init(double xx, double yy, int option)
        {
			// Snaps the spawn point to the block grid, e.g. xx=37 with 16-wide blocks gives 32.
			x = Math.Floor(xx / manager.BlockWidth) * manager.BlockWidth;
			y = Math.Floor(yy / manager.BlockHeight) * manager.BlockHeight;
			charBodyWidth = 16;
			charBodyHeight = 16;
			charSpriteWidth = 16;
			charSpriteHeight = 16;
			// The character code chooses both the placement and the direction the player must
			// push.
			mode = charCode;

			switch (mode) {
				case 241:

					hFace = 0;
					vFace = -1;
					x += manager.BlockWidth - charBodyWidth / 2;
					y -= charBodyHeight / 2;
					break;
				case 20485:
					hFace = 0;
					vFace = -1;
					x += charBodyWidth / 2;
					// Keeps this warp from starting above the top of the stage.
					if (y < 0) { y = 0; }
					break;
				case 242:
					hFace = 0;
					vFace = 1;
					x += manager.BlockWidth - charBodyWidth / 2;
					y += manager.BlockHeight - charBodyHeight * 0.2;
					break;
				case 243:
					vFace = 0;
					hFace = -1;
					x -= charBodyWidth / 2;
					y += manager.BlockHeight - charBodyHeight - 6 + 2;
					break;
				case 244:
					vFace = 0;
					hFace = 1;
					x += manager.BlockWidth - charBodyWidth / 2 - 2;
					y += manager.BlockHeight - charBodyHeight - 6;
					break;
			}
			MoveTo(x, y);
			// IDs come from a shared counter in creation order, so matching warps depend on the
			// order they are spawned.
			warpID = warpIDcnt++;

			// The warp is an invisible trigger area with no bitmap.
			Visible = false;
			sprite.BitmapID = 0;
			SetSize();
		} //end function

		/// <summary>
		/// リセット
		/// </summary>
		public static void Reset()
		{
			// Restarts ID numbering at 0, so IDs repeat after each call.
			warpIDcnt = 0;
		}

        /// <summary>
        /// その他のオブジェクト用
        /// </summary>
        /// <returns>自身が消滅するならfalse、しなければtrue</returns>
		public override bool Action() {
			innerTimer++;
			return true;
		} //end function

		/// <summary>
		/// 衝突判定
		/// </summary>
		/// <param name="m"></param>
		/// <returns>常にfalse</returns>
		public override bool OnCollision(MCharacter m) {
			// Only player-side characters can use a warp.
			if (m.Mind != Mind.Player) { return false; }
			Player p = (Player) m;
			// The pad must point along the warp's face; a product of 0 or less on both axes means
			// no matching press.
			if (p.GamePad.X * hFace <= 0 && p.GamePad.Y * vFace <= 0) { return false; }
			if (vFace == 0) {
				// Side warp: lines the player's feet up with the bottom of the warp, with a small
				// upward drift.
				p.Y = y + charBodyHeight - p.Height;
				p.YMove = -0.01;
			} else if (hFace == 0) {
				p.XMove = 0;
				// Vertical warp: stops horizontal motion and clamps the player inside the warp's
				// width.
				if (p.X > x) {
					p.X = x;
				} else if (p.X + p.Width < x + charBodyWidth) {
					p.X = x + charBodyWidth - p.Width;
				}
			}
			p.DokanWarp(mode, warpID);
			return false;
		} //end function
	} //end class
} //end namespace
