/*
 * Compares the loaded stage with its text file, and checks the count and cap on enemies called in.
 */
using System.Drawing;
using System.IO;
using Xunit;
namespace mylib {
	public class StageTests {
		[Fact]
		public void StageFilePutsBlocksAndObjectsWhereItSays() {
			Game t = new Game("stage1-1.txt");
			string[] lines = File.ReadAllLines(Path.Combine(t.Env.CodeBase, "stage/stage1-1.txt"));
			Assert.Equal("はじまりの草原", t.Env.GameStage.InfoText1);
			Assert.Equal(300, t.Env.GameTimer);
			for (int iy = 0; iy < 14; iy++) {
				// Map rows start after three header lines and are padded with spaces to 88
				// columns.
				string row = lines[iy + 3].PadRight(88);
				for (int ix = 0; ix < row.Length; ix++) {
					char c = row[ix];
					// These characters place a character instead of a block and leave the cell
					// blank; any other character is stored as is.
					if ("Pt^v<>D".IndexOf(c) < 0) {
						Assert.Equal(c, t.Env.GetXYBlockObject(ix, iy));
						continue;
					}
					Assert.Equal(' ', t.Env.GetXYBlockObject(ix, iy));
					if (c == 'P') {
						Assert.Equal(ix, (int)(t.P.X / 32));
						Assert.Equal((iy + 1) * 32, t.P.Y + t.P.Height);
					} else {
						//そのブロックにいるキャラクタ
						MCharacter probe = t.Env.CreateEffect(0x4008, ix * 32, iy * 32, 0);
						ObjGroup g = (c == 't') ? t.Env.Enemies : t.Env.Others;
						// The probe at the cell must collide with exactly one object: an enemy for
						// 't', the Others group for the rest.
						Assert.Single(g.GroupCollision(probe));
					}
				}
			}
		}

		[Fact]
		public void CalledTogesAreCountedAndCapped() {
			Game t = new Game("stage1-2.txt");
			MCharacter m = t.Env.CallEnemy(0x1001);
			Assert.Equal(1, EnemyParameter.LiveCannonCnt);
			Assert.Equal(t.Env.ScrollTop, m.Y);
			t.Env.ScrollLeft += 2000;	//画面外で消える
			t.Env.Enemies.Action();
			Assert.True(m.Alive < 0);
			Assert.Equal(0, EnemyParameter.LiveCannonCnt);
			m.Kill();
			// A second Kill does not decrement the count again.
			Assert.Equal(0, EnemyParameter.LiveCannonCnt);
			for (int i = 0; i < 1000; i++) { t.Env.CallEnemy(); }
			// 1000 calls leave the count at 3, and loading the stage resets it to 0.
			Assert.Equal(3, EnemyParameter.LiveCannonCnt);
			t.Env.LoadStage("stage1-2.txt");
			Assert.Equal(0, EnemyParameter.LiveCannonCnt);
		}
	}
}
