/*
 * Short-lived characters that never collide: image effects chosen by code in init, or text
 * messages. Each frame they move by xMove and yMove, with yMove growing by yAccel, and they kill
 * themselves once innerTimer passes actionCnt.
 */
using System;
using System.Drawing;
namespace mylib {
	/// <summary>
	/// 当たり判定のない短命な絵や文字（エフェクト、飛び出すコイン、メッセージ）
	/// </summary>
	public class EffectObject : MCharacter {
		public EffectObject(StageManager E, double xx, double yy, int code, int option)
			: base(E, xx, yy, code, option) {
		}
		/// <summary>
		/// 文字のメッセージ。showtimeフレームで消える
		/// </summary>
		public EffectObject(StageManager E, double xx, double yy, string str, Font font, int showtime)
			: base(E, xx, yy, 0, 0) {
			sprite.Text = str;
			sprite.Font = font;
			// The base constructor has already run init, which set actionCnt to 8, so this line
			// replaces that with the message's lifetime.
			actionCnt = showtime;
			z = 200;	//文字はいちばん手前
		}
		protected override void init(double xx, double yy, int option) {
			xMove = 0;
			yMove = 0;
			yAccel = 0;
			actionCnt = 8;
			switch (charCode) {
				case 0x4004: imgWalk = getImageID("img/burst.gif"); break;
				case 0x4008: imgWalk = getImageID("img/blockhit.gif"); break;
				case 0x2000: //ブロックから飛び出すコイン
					imgWalk = getImageID("img/coinA.gif");
					yMove = -12;
					yAccel = 1.5;
					actionCnt = 16;
					break;
			}
			if (imgWalk != 0) { Face = imgWalk; }
			SetSize();
		}
		public override bool Action() {
			if (alive < 0) { return false; }
			innerTimer++;
			// With actionCnt 8 the object moves on calls 1 to 8 and is killed on the ninth.
			if (innerTimer > actionCnt) {
				Kill(KillMode.Other);
				return false;
			}
			x += xMove;
			y += yMove;
			yMove += yAccel;
			return true;
		}
	}
}
