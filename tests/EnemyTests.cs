/*
 * Checks enemy movement alone by running only the enemy group, and that touching an enemy costs
 * fire first and a life only after the muteki time.
 */
using Xunit;
namespace mylib {
	public class EnemyTests {
		[Fact]
		public void TogeTurnsAtWallAndFallsOffLedge() {
			Game t = new Game("stage1-1.txt");
			t.Env.ScrollLeft = 300;
			MCharacter wall = t.Env.CreateEnemy(0x1001, 24 * 32, 11 * 32, 0);	//右の土管へ
			wall.XMove = 1;
			MCharacter hole = t.Env.CreateEnemy(0x1001, 22 * 32, 11 * 32, 0);	//左の穴へ
			for (int i = 0; i < 120; i++) { t.Env.Enemies.Action(); }
			Assert.True(wall.XMove < 0);
			Assert.Equal(-1, wall.HFace);
			Assert.Equal(11 * 32, wall.Y);
			Assert.True(hole.Alive < 0);
		}

		[Fact]
		public void TouchCostsLifeOrFire() {
			Game t = new Game("stage1-1.txt");
			t.Run(1);
			t.P.GetItem(2);
			MCharacter m = t.Toge(16);
			t.Run(1);
			Assert.False(t.P.Fire);
			Assert.Equal(3, t.P.Life);
			t.Run(30);	//しばらくは無敵
			Assert.Equal(0, t.Env.Mode);
			m.X = t.P.X + 16;
			// These 31 frames plus the earlier 31 pass the 60 frames of muteki, so this touch
			// costs a life.
			t.Run(31);
			Assert.Equal(2, t.P.Life);
			Assert.Equal(1, t.Env.Mode);
		}
	}
}
