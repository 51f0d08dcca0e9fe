/*
 * Loads a stage file into a map of character codes plus the info texts, time limit and enemy code,
 * and runs each play frame. A frame runs in order: the player acts and is drawn, the enemy, other
 * and effect groups act, queued damage and the timer apply, and the manager may call an enemy.
 * Characters call the Event methods to change Result, which moves from Play to Miss or Goal only
 * once; the manager sets Clear. The constructor rebinds the player's DamageHandler, so damage
 * reported during a frame is summed and handled in that frame's Action.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
namespace mylib {
	/// <summary>
	/// 読み込んだステージとプレイ画面の１フレーム
	/// </summary>
	/// <remarks>
	/// ステージファイル：１行目InfoText1、２行目InfoText2、３行目「制限時間 呼ぶ敵のコード」、
	/// 以下マップ（１文字１ブロック、文字コードがブロックID）
	/// </remarks>
	public class GameStage : GameEventManager {
		/// <summary>
		/// Action()の結果
		/// </summary>
		public const int Play = 0;
		public const int Miss = 1;
		public const int Goal = 2;
		public const int Clear = 3;

		private StageManager manager;
		private int[,] map;
		private string infoText1;
		private string infoText2;
		private int timeLimit;
		private int enemyCode;
		private int damage = 0;
		private int frame = 0;
		/// <summary>
		/// ワープのブロック位置（Point）。添字がワープＩＤ
		/// </summary>
		public ArrayList Warps = new ArrayList();
		public int Result = Play;

		public GameStage(StageManager E, string file) {
			manager = E;
			string[] lines = File.ReadAllLines(file, Encoding.UTF8);
			infoText1 = lines[0];
			infoText2 = lines[1];
			// The third line is split on spaces and tabs into the time limit and the enemy code;
			// int.Parse throws on a missing or non-numeric field.
			string[] p = lines[2].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			timeLimit = int.Parse(p[0]);
			enemyCode = int.Parse(p[1]);
			int w = 0;
			for (int i = 3; i < lines.Length; i++) { w = Math.Max(w, lines[i].Length); }
			// The map is indexed [column, row], and shorter lines are padded with spaces. For
			// example, lines of 10 and 14 characters give a 14-wide map.
			map = new int[w, lines.Length - 3];
			for (int iy = 0; iy < lines.Length - 3; iy++) {
				string s = lines[iy + 3].PadRight(w);
				for (int ix = 0; ix < w; ix++) { map[ix, iy] = s[ix]; }
			}
			manager.GetPlayerObject().DamageHandler = new PlayerDamageHandler(onDamage);
		}
		public string InfoText1 { get { return infoText1; } }
		public string InfoText2 { get { return infoText2; } }
		public int TimeLimit { get { return timeLimit; } }
		public int EnemyCode { get { return enemyCode; } }
		public int[,] Map { get { return map; } }

		private void onDamage(int d, MCharacter m) {
			damage += d;
		}
		/// <summary>
		/// プレイの１フレーム
		/// </summary>
		/// <returns>Play、Miss、Goal、Clear</returns>
		public int Action() {
			Player p = manager.GetPlayerObject();
			p.Action();
			p.DrawEntry();
			manager.Enemies.Action();
			manager.Others.Action();
			manager.Effects.Action();
			//ダメージ：ファイアーを失うか、死ぬ
			if (damage > 0) {
				damage = 0;
				// Any positive total counts once per frame, whatever its size. An invincible
				// player ignores it, a player with fire only loses fire, and any other player
				// dies.
				if (p.Muteki) {
				} else if (p.Fire) {
					p.Fire = false;
				} else {
					EventDie(p);
				}
			}
			// The timer drops once every 12 frames, so a limit of 300 runs out after 3600 frames
			// and kills the player.
			if (++frame % 12 == 0 && manager.GameTimer > 0) {
				manager.GameTimer--;
				if (manager.GameTimer == 0) { EventDie(p); }
			}
			manager.CallEnemy();
			return Result;
		}

		public int EventDrop(Player p) {
			return EventDie(p);
		}
		public int EventDie(Player p) {
			// Only the first death while in Play takes a life, so a timeout and damage in the same
			// frame remove just one.
			if (Result == Play) {
				p.Life--;
				Result = Miss;
			}
			return p.Life;
		}
		public int EventWarp(Player p) {
			return 0;
		}
		/// <summary>
		/// 相方のワープ（0⇔1、2⇔3…）のブロックに立たせる
		/// </summary>
		public int EventWarp(Player p, int id) {
			// XOR pairs neighbours: 4 goes to 5 and 5 goes to 4. A last warp with no partner
			// returns -1 and leaves the player where it is.
			int to = id ^ 1;
			if (to >= Warps.Count) { return -1; }
			Point c = (Point)Warps[to];
			p.X = c.X * manager.BlockWidth + (manager.BlockWidth - p.Width) / 2;
			// The player is centred in the target cell with its feet on that cell's bottom edge.
			p.Y = (c.Y + 1) * manager.BlockHeight - p.Height;
			p.XMove = 0;
			p.YMove = 0;
			return to;
		}
		public int EventEventBlock(Player p, int block) {
			switch (block) {
				case 'G': return EventGoalBlock(p, block);
				case 'Q': return EventPrincess(p);
			}
			return 0;
		}
		public int EventGoalBlock(Player p, int block) {
			if (Result == Play) { Result = Goal; }
			return Result;
		}
		public int EventPrincess(Player p) {
			manager.RescuePrincess();
			return Result;
		}
		/// <summary>
		/// 下からブロックを突いた
		/// </summary>
		public int EventUpper(Player p, int block, double x, double y) {
			double bx = Math.Floor(x / manager.BlockWidth) * manager.BlockWidth;
			double by = Math.Floor(y / manager.BlockHeight) * manager.BlockHeight;
			switch (block) {
				case '?':
					p.GetItem(1);
					manager.CreateObject(0x2000, bx, by, block).SetMaster(p);
					manager.CreateEffect(0x4008, bx, by, 0);
					break;
				case 'T':
					//10コインブロックを被せ、今回の一撃もそれで受ける
					manager.SetXYPointObject(x, y, 'U');
					manager.CreateObject(0x3000, x, y, block).OnCollision(p);
					return block;
				case 'F': p.GetItem(2); break;
				case 'S': p.GetItem(3); break;
				default: return 0;
			}
			// Each handled block except T becomes U after the hit; unknown blocks return 0 and
			// stay unchanged.
			manager.SetXYPointObject(x, y, 'U');
			return block;
		}
	}
}
