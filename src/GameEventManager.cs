/*
 * Declares the callbacks a listener implements for game events; each receives the player involved,
 * and some also get a block, warp id or position.
 */
namespace mylib {
	/**
	 * MVCのC。
	 * イベントリスナー用インタフェース。
	 * イベントディスパッチャに登録して、指定したイベントに参加する。
	 */
	public interface GameEventManager {
		int EventDrop(Player p);
		int EventDie(Player p);
		int EventWarp(Player p);
		int EventWarp(Player p, int id);
		int EventEventBlock(Player p, int block);
		int EventGoalBlock(Player p, int block);
		int EventUpper(Player p, int block, double x, double y);
		int EventPrincess(Player p);
	}
}
