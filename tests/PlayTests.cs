/*
 * Drives stages through key presses to check walking, jumping, wall stops, coins, goals, holes,
 * lives and the game-over path.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
namespace mylib {
	public class PlayTests {
		[Fact]
		public void PlayerWalksJumpsAndStopsAtWalls() {
			Game t = new Game("stage1-1.txt");
			t.Run(5);
			double x0 = t.P.X, y0 = t.P.Y;
			t.Hold(Keys.Right, 20);
			Assert.True(t.P.X > x0 + 30);
			Assert.Equal(y0, t.P.Y);
			// X is held as jump: within 8 frames the player is over 40 pixels up, and back at y0
			// 30 frames after release.
			t.Env.GetGamePad().KeyDown(Keys.X);
			t.Run(8);
			Assert.True(t.P.Y < y0 - 40);
			t.Env.GetGamePad().KeyUp(Keys.X);
			t.Run(30);
			Assert.Equal(y0, t.P.Y);
			Point pipe = t.Find('[');
			t.Stand(pipe.X - 3, 11);
			t.Hold(Keys.Right, 40);
			// The player stops flush against the pipe's left side, with the camera centred on the
			// body.
			Assert.Equal(pipe.X * 32 - t.P.Width, t.P.X);
			Assert.Equal(t.P.X + t.P.Width / 2 - 256, t.Env.ScrollLeft);
		}

		[Fact]
		public void CoinsAndCoinBlockGiveCoins() {
			Game t = new Game("stage1-1.txt");
			Point c = t.Find('o');
			t.Stand(c.X, c.Y);
			t.Run(1);
			Assert.Equal(1, t.P.Coin);
			Assert.Equal(' ', t.Env.GetXYBlockObject(c.X, c.Y));
			Point q = t.Find('?');
			t.Stand(q.X, 11);
			t.Run(1);
			t.Hold(Keys.X, 15);
			Assert.Equal(2, t.P.Coin);
			Assert.Equal('U', t.Env.GetXYBlockObject(q.X, q.Y));
		}

		[Fact]
		public void GoalLoadsNextAreaOrNextWorld() {
			// The 3-4 case checks that the last area of a world leads to the next world's first
			// area.
			string[,] cases = { { "stage1-1.txt", "1-2" }, { "stage3-4.txt", "4-1" } };
			for (int i = 0; i < 2; i++) {
				Game t = new Game(cases[i, 0]);
				Point g = t.Find('G');
				t.Stand(g.X, 11);
				t.Run(1);
				Assert.Equal(1, t.Env.Mode);
				Assert.Equal(cases[i, 1], t.Area);
			}
		}

		[Fact]
		public void HoleCostsLifeAndLastLifeEndsInGameOverThenTitle() {
			Game t = new Game("stage1-1.txt");
			double x0 = t.P.X;
			// Column 19 is over a hole; 30 frames is enough to fall past StageHeight.
			t.Stand(19, 11);	//穴の上
			t.Run(30);
			Assert.Equal(2, t.P.Life);
			Assert.Equal(1, t.Env.Mode);
			t.Run(90);
			Assert.Equal(0, t.Env.Mode);
			Assert.Equal(x0, t.P.X);
			t.P.Life = 1;
			t.P.Score = 500;
			t.Stand(19, 11);
			t.Run(30);
			Assert.Equal(0, t.P.Life);
			Assert.Equal(1, t.Env.Mode);
			// The last life ends with the score kept as HiScore and, 150 frames later, the title.
			Assert.Equal(500, t.Env.HiScore);
			t.Run(150);
			Assert.Equal(2, t.Env.Mode);	//タイトル
		}
	}
}
