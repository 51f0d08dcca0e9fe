/*
 * Starts with no stage to follow the logo, title demo and game start, and checks that the demo
 * steps through every area in order.
 */
using System.Windows.Forms;
using Xunit;
namespace mylib {
	public class ScreenTests {
		[Fact]
		public void LogoLeadsToTitleDemo() {
			Game t = new Game();
			t.Run(1);
			Assert.Equal(1, t.Env.Mode);
			t.Run(150);
			Assert.Equal(2, t.Env.Mode);
			t.Run(1);
			Assert.Equal("1-1", t.Area);
		}

		[Fact]
		public void ButtonSkipsLogoThenStartsGameThroughInfoScreen() {
			Game t = new Game();
			t.Run(1);
			t.Hold(Keys.Space, 1);
			Assert.Equal(2, t.Env.Mode);
			t.Run(10);
			t.P.Life = 1;
			t.Hold(Keys.C, 1);
			Assert.Equal(1, t.Env.Mode);	//インフォ画面
			// Starting a game resets lives to 3 from the 1 set above.
			Assert.Equal(3, t.P.Life);
			Assert.Equal("1-1", t.Area);
			t.Run(90);
			Assert.Equal(0, t.Env.Mode);
		}

		[Fact]
		public void DemoMovesOnPastScrollLimitAndWraps() {
			Game t = new Game();
			t.Run(152);
			string[] order = { "1-2", "1-3", "1-4", "2-1", "2-2", "2-3", "2-4", "3-1", "3-2", "3-3", "3-4",
				"4-1", "4-2", "4-3", "1-1" };
			foreach (string next in order) {
				// Each demo area must scroll past 2048 pixels short of its ScrollXmax before the
				// next area loads; after 4-3 it wraps to 1-1.
				double limit = t.Env.ScrollXmax - 2048;
				string now = t.Area;
				double last = 0;
				while (t.Area == now) {
					Assert.Equal(2, t.Env.Mode);
					last = t.Env.ScrollLeft;
					t.Run(1);
				}
				Assert.True(last > limit && limit > 0);
				Assert.Equal(next, t.Area);
			}
		}
	}
}
