/*
 * Plays stage1-1 without a window to check that the ten-coin block pays per hit and then empties,
 * and that paired warps connect both ways.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
namespace mylib {
	public class BlockWarpTests {
		[Fact]
		public void TenCoinBlockGivesCoinEachHitThenEmpties() {
			Game t = new Game("stage1-1.txt");
			t.Env.Enemies.Clear();
			Point b = t.Find('T');
			t.Stand(b.X, 11);
			t.Run(1);
			// Three 25-frame jumps, each hitting the block once from below.
			for (int i = 0; i < 3; i++) { t.Hold(Keys.X, 25); }
			Assert.Equal(3, t.P.Coin);
			Assert.Equal('U', t.Env.GetXYBlockObject(b.X, b.Y));
			t.Run(120);
			Assert.Equal(' ', t.Env.GetXYBlockObject(b.X, b.Y));
		}

		[Fact]
		public void WarpsLeadToPartnerAndBack() {
			Game t = new Game("stage1-1.txt");
			Point[] w = new Point[4];
			for (int i = 0; i < 4; i++) { w[i] = (Point)t.Env.GameStage.Warps[i]; }
			t.Stand(w[0].X, w[0].Y);	//土管の上
			t.Run(1);
			t.Hold(Keys.Down, 5);
			Assert.Equal(w[1].X, (int)(t.P.X / 32));
			Assert.Equal((w[1].Y + 1) * 32, t.P.Y + t.P.Height);
			Assert.Equal(t.P.X + t.P.Width / 2 - 256, t.Env.ScrollLeft);
			t.Hold(Keys.Up, 5);
			Assert.Equal(w[0].X, (int)(t.P.X / 32));
			t.Stand(w[2].X, w[2].Y);	//ドア：押したままでは戻らない
			// Up is held the whole time, so warpWait keeps the player at w[3] instead of returning
			// to w[2].
			t.Hold(Keys.Up, 10);
			Assert.Equal(w[3].X, (int)(t.P.X / 32));
		}
	}
}
