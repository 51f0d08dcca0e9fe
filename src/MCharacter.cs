/*
 * Base class for every character: position, velocity, facing and a Sprite, with virtual Action,
 * OnCollision and Kill for subclasses. Movement helpers read the block map through the manager.
 * basicMove walks along xMove, turns at walls, falls under yAccel capped at ySpeedMax and stops on
 * floors. DrawEntry moves the sprite to the body position plus the image offset from SetSize.
 */
using System;
namespace mylib {
	/// <summary>
	/// キャラクタの基本クラス
	/// </summary>
	/// <remarks>
	/// x,yは当たり判定（ボディ）の左上。画像は右向き（…R.gif）で、HFaceが負なら反転して描く。
	/// </remarks>
	public abstract class MCharacter {
		/// <summary>
		/// 画像の縦位置合わせ（Bottomは足元合わせ）
		/// </summary>
		public enum Valign { Bottom, Middle };

		protected StageManager manager;
		protected MCharacter master;
		protected Sprite sprite;
		protected double x, y, z;
		protected double oldX, oldY;
		protected double xMove, yMove;
		protected double xAccel = 1;
		protected double yAccel = 1;	//重力加速度
		protected double yJump = 0;
		protected double ySpeedMax = 10;
		protected Mind mind = Mind.Other;
		protected int charCode;
		/// <summary>
		/// A negative alive marks a dead character: ObjGroup skips it in collisions and removes it
		/// after its pass.
		/// </summary>
		protected int alive = 1;
		protected int innerTimer = 0;
		protected int actionCnt = 0;
		protected int hFace = 1;
		protected int vFace = 0;
		protected int charBodyWidth = 32;
		protected int charBodyHeight = 32;
		protected int charSpriteWidth = 32;
		protected int charSpriteHeight = 32;
		/// <summary>
		/// ボディから見た画像のずれ
		/// </summary>
		protected double cSprX, cSprY;
		protected Valign verticalAlign = Valign.Bottom;
		protected int imgWalk, imgDie;
		/// <summary>
		/// A nonzero registPress keeps Chubo from being killed by a stomp.
		/// </summary>
		protected int registUpper, registPress;
		protected double yBounce;

		public MCharacter(StageManager m, double xx, double yy) : this(m, xx, yy, 0, 0) {
		}
		public MCharacter(StageManager m, double xx, double yy, int code, int option) {
			manager = m;
			x = xx;
			y = yy;
			charCode = code;
			// xMove starts at -xAccel, so -1 (leftward), before init runs, so init can override
			// it, as EffectObject does with 0.
			xMove = -xAccel;	//デフォルトは左へ
			sprite = new Sprite(m, xx, yy);
			sprite.Visible = true;
			// init is a virtual call made here, so a subclass override runs after the subclass
			// field initialisers but before its constructor body, which can then overwrite what
			// init set.
			init(xx, yy, option);
		}
		protected virtual void init(double xx, double yy, int option) {
		}

		public double X { get { return x; } set { x = value; } }
		public double Y { get { return y; } set { y = value; } }
		public double Z { get { return z; } set { z = value; } }
		public double XMove { get { return xMove; } set { xMove = value; } }
		public double YMove { get { return yMove; } set { yMove = value; } }
		public int Face { get { return sprite.BitmapID; } set { sprite.BitmapID = value; } }
		public int HFace { get { return hFace; } set { hFace = value; } }
		public int VFace { get { return vFace; } set { vFace = value; } }
		public int Width { get { return charBodyWidth; } }
		public int Height { get { return charBodyHeight; } }
		public int SpriteWidth { get { return charSpriteWidth; } }
		public int SpriteHeight { get { return charSpriteHeight; } }
		public Mind Mind { get { return mind; } }
		public bool Visible { get { return sprite.Visible; } set { sprite.Visible = value; } }
		public int Alive { get { return alive; } }

		protected int getImageID(string name) {
			return manager.GetImageID(name);
		}
		/// <summary>
		/// 画像サイズとずれを決める
		/// </summary>
		public void SetSize() {
			// Example: a 32x32 body with a 48x48 Bottom-aligned image gives cSprX -8 and cSprY
			// -16, so the image overhangs the sides and rises above the body.
			cSprX = (charBodyWidth - charSpriteWidth) / 2.0;
			cSprY = (verticalAlign == Valign.Middle) ?
				(charBodyHeight - charSpriteHeight) / 2.0 : charBodyHeight - charSpriteHeight;
			sprite.SetSize(charSpriteWidth, charSpriteHeight);
		}
		public void MoveTo(double xx, double yy) {
			x = xx;
			y = yy;
		}
		/// <summary>
		/// 描画登録
		/// </summary>
		public bool DrawEntry() {
			SetSize();	//仮想画面サイズが変わっても追従
			sprite.MoveTo(x + cSprX, y + cSprY, z);
			sprite.FlipH = hFace < 0;
			return sprite.DrawEntry();
		}
		public virtual void SetMaster(MCharacter m) {
			master = m;
		}
		/// <summary>
		/// 行動。falseなら描画しない
		/// </summary>
		public virtual bool Action() {
			return true;
		}
		public virtual bool OnCollision(MCharacter m) {
			return false;
		}
		public virtual int Kill() {
			return Kill(KillMode.Other);
		}
		public virtual int Kill(KillMode kmode) {
			alive = -1;
			Visible = false;
			return -1;
		}
		/// <summary>
		/// 得点はmasterへ送る
		/// </summary>
		public virtual int GetScore(int n) {
			// Points pass up the master chain; with no master the base returns n unchanged.
			if (master != null) { return master.GetScore(n); }
			return n;
		}

		/// <summary>
		/// 進行方向の端exが、上か下で壁ブロックに当たるか
		/// </summary>
		protected bool hitWall(double ex) {
			// Samples one unit inside the top and bottom of the body, so resting on a floor or
			// touching a ceiling does not count as a wall.
			return manager.CheckWallBlock(manager.GetXYPointObject(ex, y + 1)) > 0
				|| manager.CheckWallBlock(manager.GetXYPointObject(ex, y + charBodyHeight - 1)) > 0;
		}
		/// <summary>
		/// 横移動。壁に当たったら壁際で止めてtrue
		/// </summary>
		protected bool moveX() {
			double nx = x + xMove;
			double bw = manager.BlockWidth;
			// The -0.01 keeps a body ending exactly on a block edge from sampling the next block.
			// On a hit the right edge snaps to the wall: width 32 with nx 68.01 samples 100, so x
			// becomes 96 - 32 = 64.
			if (xMove > 0 && hitWall(nx + charBodyWidth - 0.01)) {
				x = Math.Floor((nx + charBodyWidth - 0.01) / bw) * bw - charBodyWidth;
				return true;
			}
			if (xMove < 0 && hitWall(nx)) {
				// On a hit the left edge snaps to the wall block's right side, for example nx 70
				// becomes floor(70/32 + 1) * 32 = 96.
				x = Math.Floor(nx / bw + 1) * bw;
				return true;
			}
			x = nx;
			return false;
		}
		/// <summary>
		/// 落下中なら床で止める。着地したらtrue
		/// </summary>
		protected bool landCheck() {
			double by = y + charBodyHeight;
			// A rising character is never stopped here.
			if (yMove < 0) { return false; }
			if (manager.CheckFloorBlock(manager.GetXYPointObject(x + 1, by)) > 0
				|| manager.CheckFloorBlock(manager.GetXYPointObject(x + charBodyWidth - 1, by)) > 0) {
				// The feet snap to the top of the floor block, for example height 32 with by 105
				// gives y = 96 - 32 = 64.
				y = Math.Floor(by / manager.BlockHeight) * manager.BlockHeight - charBodyHeight;
				yMove = 0;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 基本の歩き：xMoveで歩き、壁で振り返り、重力で落ちて床に立つ
		/// </summary>
		protected void basicMove() {
			// A wall hit reverses xMove, and facing follows the new direction; a zero xMove keeps
			// the old facing.
			if (moveX()) { xMove = -xMove; }
			if (xMove != 0) { hFace = (xMove > 0) ? 1 : -1; }
			yMove += yAccel;
			if (yMove > ySpeedMax) { yMove = ySpeedMax; }
			y += yMove;
			landCheck();
		}
		/// <summary>
		/// ステージの下に落ちたか
		/// </summary>
		protected bool dropKillCheck() {
			// True once the top edge passes the stage bottom. Cells below the map read as empty,
			// so nothing stops the fall before that.
			return y > manager.StageHeight;
		}
	}
}
