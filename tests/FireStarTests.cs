/*
 * Checks fireball kills and scoring, the group's shot limit before and after Add, and contact
 * kills during the star.
 */
using System.Windows.Forms;
using Xunit;
namespace mylib {
	public class FireStarTests {
		[Fact]
		public void FireballKillsTogeAndScores() {
			Game t = new Game("stage1-1.txt");
			t.Run(1);
			t.P.GetItem(2);
			MCharacter m = t.Toge(120);
			t.Hold(Keys.C, 1);
			t.Run(20);
			Assert.True(m.Alive < 0);
			Assert.Equal(100, t.P.Score);
		}

		[Fact]
		public void TwoShotsAtOnceUntilAdd() {
			Game t = new Game("stage1-1.txt");
			FireballGroup f = new FireballGroup(t.P, t.Env);
			f.Enemy = t.Env.Enemies;
			Assert.NotNull(f.Call());
			Assert.NotNull(f.Call());
			// A fresh group allows two shots at once; Add raises that to three.
			Assert.Null(f.Call());
			f.Add();
			Assert.NotNull(f.Call());
		}

		[Fact]
		public void StarTouchKillsToge() {
			Game t = new Game("stage1-1.txt");
			t.Run(1);
			t.P.GetItem(3);
			MCharacter m = t.Toge(16);
			t.Run(1);
			Assert.True(m.Alive < 0);
			Assert.Equal(3, t.P.Life);
			// 300 frames use up the timer that GetItem(3) set.
			t.Run(300);
			Assert.False(t.P.Star);
		}
	}
}
