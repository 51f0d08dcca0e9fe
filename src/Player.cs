/*
 * Advances the player one frame per Action call. Horizontal speed ramps toward a cap, and a jump
 * starts only on a fresh A press while onFloor, left by the previous frame's landCheck, is set.
 * Gravity then moves y, and collisions run in a fixed order: the Others group, landCheck, the
 * ceiling only while rising, the four body corners, and the Enemies group. Fireballs, the star and
 * muteki timers and the scroll come last. oldA and oldB carry the last frame's buttons for edge
 * detection, and GetItem and the Fire setter both change what the fireball group allows.
 */
using System;
namespace mylib {
	/// <summary>
	/// プレーヤ（マリョー）
	/// </summary>
	/// <remarks>
	/// パッドで走り（Bでダッシュ）、Aでジャンプ。マップ、敵、その他との衝突はここで見る。
	/// </remarks>
	public class Player : MCharacter {
		private GamePad pad;
		private FireballGroup fireballs;
		private int life = 3;
		private int coin = 0;
		private int score = 0;
		private bool fire = false;
		private int starTimer = 0;
		/// <summary>
		/// ファイアーを失ったあとの無敵時間
		/// </summary>
		private int mutekiTimer = 0;
		private bool onFloor = false;
		private bool oldA = false;
		private bool oldB = false;
		/// <summary>
		/// ワープ直後。十字キーを離すまで次のワープはしない
		/// </summary>
		private bool warpWait = false;
		/// <summary>
		/// 敵に触れたときに呼ばれる（GameStageが登録）
		/// </summary>
		public PlayerDamageHandler DamageHandler;

		public Player(StageManager E, double xx, double yy, GamePad P)
			: base(E, xx, yy, 0, 0) {
			pad = P;
		}
		protected override void init(double xx, double yy, int option) {
			mind = Mind.Player;
			xMove = 0;
			xAccel = 0.5;
			yAccel = 1.5;
			yJump = 16;
			ySpeedMax = 12;
			charBodyWidth = 24;
			charBodyHeight = 30;
			imgWalk = getImageID("img/PLstandR.gif");
			Face = imgWalk;
			fireballs = new FireballGroup(this, manager);
			fireballs.Enemy = manager.Enemies;
			SetSize();
		}

		public GamePad GamePad { get { return pad; } }
		public int Life { get { return life; } set { life = value; } }
		public int Coin { get { return coin; } set { coin = value; } }
		public int Score { get { return score; } set { score = value; } }
		public bool Fire {
			get { return fire; }
			set {
				// Only a true-to-false change clears the fireballs and grants 60 frames of muteki;
				// setting false again does nothing more.
				if (fire && !value) {
					fireballs.Reset();
					mutekiTimer = 60;
				}
				fire = value;
			}
		}
		public bool Star { get { return starTimer > 0; } }
		public bool Muteki { get { return mutekiTimer > 0 || starTimer > 0; } }

		public override bool Action() {
			innerTimer++;
			//横：走る、Bでダッシュ
			double max = (pad.ButtonB != 0) ? 6 : 3;
			if (pad.X != 0) {
				hFace = pad.X;
				// Speed is clamped to ±max: at 2.8 holding right with B up, 2.8+0.5 gives 3.
				xMove = Math.Max(-max, Math.Min(max, xMove + pad.X * xAccel));
			} else if (Math.Abs(xMove) <= xAccel) {
				xMove = 0;
			} else {
				xMove -= Math.Sign(xMove) * xAccel;
			}
			if (moveX()) { xMove = 0; }
			//縦：新しくAを押したらジャンプ
			bool a = pad.ButtonA != 0;
			if (a && !oldA && onFloor) { yMove = -yJump; }
			oldA = a;
			yMove += yAccel;
			if (yMove > ySpeedMax) { yMove = ySpeedMax; }
			y += yMove;
			manager.Others.GroupCollision(this);	//下から突く10コインブロック、ワープ
			onFloor = landCheck();
			if (yMove < 0) { upperCheck(); }
			touchCheck();
			manager.Enemies.GroupCollision(this);
			if (y > manager.StageHeight) { manager.GameStage.EventDrop(this); }
			//ファイアー：新しくBを押したら（スター中は押している間）撃つ
			bool b = pad.ButtonB != 0;
			if (fire && b && (!oldB || Star)) { fireballs.Call(); }
			oldB = b;
			fireballs.Action();
			fireballs.DrawEntry();
			if (starTimer > 0) {
				starTimer--;
				if (innerTimer % 3 == 0) {
					manager.CreateEffect(0x4010, x, y, 0).SetMaster(this);	//残像
				}
				if (starTimer == 0) { fireballs.Unlimited = false; }
			}
			if (mutekiTimer > 0) { mutekiTimer--; }
			// warpWait clears only when no direction is held, so holding Down or Up after a warp
			// cannot warp straight back.
			if (pad.X == 0 && pad.Y == 0) { warpWait = false; }
			//画面を追う
			if (!manager.ScrollLock) {
				manager.ScrollLeft = Math.Max(manager.ScrollXmin, Math.Min(manager.ScrollXmax,
					x + charBodyWidth / 2 - manager.VirtualWidth / 2));
			}
			manager.ScrollTop = Math.Max(manager.ScrollYmin, Math.Min(manager.ScrollYmax,
				y + charBodyHeight / 2 - manager.VirtualHeight / 2));
			return true;
		}
		/// <summary>
		/// 頭（中央、左右の順）が天井に当たったらEventUpper
		/// </summary>
		private void upperCheck() {
			// Head probes go centre, then left+1, then right-1; the first blocking point triggers
			// one EventUpper and ends the check.
			double[] px = { x + charBodyWidth / 2, x + 1, x + charBodyWidth - 1 };
			double hy = y;
			foreach (double hx in px) {
				int block = manager.GetXYPointObject(hx, hy);
				if (manager.CheckUpperBlock(block) > 0) {
					manager.GameStage.EventUpper(this, block, hx, hy);
					// Snaps the head to the bottom of the hit block: BlockHeight 32 and hy 100
					// give floor(4.125)*32 = 128.
					y = Math.Floor(hy / manager.BlockHeight + 1) * manager.BlockHeight;
					if (yMove < 0) { yMove = 0; }
					return;
				}
			}
		}
		/// <summary>
		/// 体の四隅でコインとイベントブロック
		/// </summary>
		private void touchCheck() {
			for (int i = 0; i < 4; i++) {
				// i from 0 to 3 gives top-left, top-right, bottom-left, bottom-right, each inset 1
				// pixel; a 24-wide body probes x+1 and x+23.
				double px = x + 1 + (i % 2) * (charBodyWidth - 2);
				double py = y + 1 + (i / 2) * (charBodyHeight - 2);
				int block = manager.GetXYPointObject(px, py);
				if (manager.CheckCoin(block) > 0) {
					// The coin cell is overwritten with 32 so it is not collected again.
					manager.SetXYPointObject(px, py, 32);
					GetItem(1);
				} else if (manager.CheckEventBlock(block) > 0) {
					manager.GameStage.EventEventBlock(this, block);
				}
			}
		}
		/// <summary>
		/// アイテム取得：1 コイン、2 ファイアー（二つ目からは同時発射数+1）、3 スター
		/// </summary>
		public int GetItem(int n) {
			switch (n) {
				case 1: coin++; break;
				case 2:
					// The first fire item only sets fire; each later one adds a simultaneous shot.
					// Any other n changes nothing and is returned as is.
					if (fire) { fireballs.Add(); }
					fire = true;
					break;
				case 3:
					starTimer = 300;
					fireballs.Unlimited = true;
					break;
			}
			return n;
		}
		public override int GetScore(int n) {
			score += n;
			return score;
		}
		/// <summary>
		/// 土管・ドアから相方のワープへ
		/// </summary>
		public int DokanWarp(int mode, int id) {
			// warpWait is set before EventWarp, so arriving at the partner warp does not send the
			// player straight back.
			if (warpWait) { return -1; }
			warpWait = true;
			return manager.GameStage.EventWarp(this, id);
		}
	}
}
