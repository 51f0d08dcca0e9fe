/*
 * Walking enemy that acts only while within a block of the visible area. Player contact kills it
 * when the player has fire, a star or a stomp; otherwise it reports one point of damage through
 * the player's DamageHandler.
 */
using System;
namespace mylib {
	/// <summary>
	/// 歩く敵の基本。画面外では止まる。
	/// </summary>
	class Chubo : MCharacter {
		public Chubo(StageManager E, double xx, double yy, int code, int option)
			: base(E, xx, yy, code, option) {
			mind = Mind.Enemy;
		}
		public override bool Action() {
			if (alive < 0) { return false; }
			// Returning false also skips drawing this frame, so an enemy off screen neither moves
			// nor shows.
			if (manager.CheckScreen(this) < 0) { return false; }//画面外では休む
			innerTimer++;
			basicMove();
			if (dropKillCheck()) {
				Kill(KillMode.Drop);
				return false;
			}
			return true;
		}
		public override bool OnCollision(MCharacter m) {
			if (alive < 0) { return false; }
			if (m.Mind == Mind.Fire) {
				Kill(KillMode.Fire);
				m.GetScore(100);	//撃った球に得点
				return true;
			}
			if (m.Mind != Mind.Player) { return false; }
			Player p = (Player)m;
			if (p.Star) {
				Kill(KillMode.Star);
				return true;
			}
			//上から踏まれた
			if (registPress == 0 && p.YMove > 0 && p.Y + p.Height < y + charBodyHeight / 2) {
				Kill(KillMode.Press);
				return true;
			}
			// Any other player contact, including a failed stomp, ends up in GameStage.onDamage,
			// which the GameStage constructor installs as this handler.
			if (p.DamageHandler != null) { p.DamageHandler(1, this); }
			return true;
		}
	}
}
