/*
 * Runs the whole game: the off-screen bitmap, the image cache, the loaded stage, the three
 * character groups and the mode switch between play (0), wait screen (1) and title (2). Action
 * handles one frame per call. It dispatches on mode, lets the pad drop this frame's short taps,
 * then copies the bitmap to the caller's Graphics, pixelating it while mozaic is positive. A stage
 * starts with LoadStage, then CreateStageObjects, then the info wait screen. The map queries,
 * character factories and random helpers serve the character and stage classes through
 * StageManager.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text.RegularExpressions;
namespace mylib {
	/// <summary>
	/// ゲーム全体の環境（画面、画像、ステージ、オブジェクト、モード）
	/// </summary>
	/// <remarks>
	/// Mode：0 プレイ、1 WaitScreen（ロゴ、インフォ、ゲームオーバ）、2 タイトル（デモ）
	/// </remarks>
	public class EnvManager : StageManager {
		private int screenWidth;
		private int screenHeight;
		/// <summary>
		/// Size of the visible world area in world units. DrawX and DrawY scale it to the real
		/// pixel size.
		/// </summary>
		private double virtualWidth = 256;
		private double virtualHeight = 216;
		private double scrollTop = 0;
		private double scrollLeft = 0;
		private bool scrollLock = false;
		private int mode = -1;	//まだロゴを出していない
		/// <summary>
		/// Pixelation level: 0 draws the bitmap as it is, and n above 0 shrinks it by n+1 before
		/// stretching it back.
		/// </summary>
		private int mozaic = 0;
		/// <summary>
		/// When set, the next Action clears the off-screen bitmap to black before anything is
		/// drawn.
		/// </summary>
		private bool clsFlag = false;
		private int hiScore = 0;
		private int gameTimer = 0;
		private string codeBase = AppDomain.CurrentDomain.BaseDirectory;
		private string stageName = "";
		private GamePad pad = new GamePad();
		private Player player;
		private GameStage gameStage;
		private ObjGroup enemies = new ObjGroup();
		private ObjGroup others = new ObjGroup();
		private ObjGroup effects = new ObjGroup();
		private ZSorter zSorter = new ZSorter();
		private WaitScreen wait;
		private TitleScreen title;
		private ScoreBoard scoreBoard;
		/// <summary>
		/// The scoreboard is initialised on the first play frame, only once.
		/// </summary>
		private bool scoreBoardInit = false;
		/// <summary>
		/// 裏画面。モザイクをかけてからフレームメソッドのGraphicsへ写す
		/// </summary>
		private Bitmap screen;
		private Graphics screenG;
		private Random random = new Random();
		/// <summary>
		/// images and imageNames are parallel lists indexed by image ID, and slot 0 holds null so
		/// that ID 0 means no image. imageIDs maps a path to its ID, including 0 for a missing
		/// file, so each path touches the disk at most once.
		/// </summary>
		private ArrayList images = new ArrayList();
		private ArrayList imageNames = new ArrayList();
		private Hashtable imageIDs = new Hashtable();
		private MCharacter boss;
		private MCharacter goldenAxe;
		private MCharacter princess;
		/// <summary>
		/// 固いブロック（壁、床、天井）
		/// </summary>
		private const string solidBlocks = "#BU?TFS[]{}";

		public EnvManager(int w, int h) {
			screenWidth = w;
			screenHeight = h;
			screen = new Bitmap(w, h);
			screenG = Graphics.FromImage(screen);
			// Nearest-neighbour sampling with half-pixel offset keeps block and sprite pixels
			// hard-edged when scaled.
			screenG.InterpolationMode = InterpolationMode.NearestNeighbor;
			screenG.PixelOffsetMode = PixelOffsetMode.Half;
			images.Add(null);	//ID 0は画像なし
			imageNames.Add(null);
			// Sprite.Manager is set through the type, so every Sprite uses the EnvManager built
			// last.
			Sprite.Manager = this;
			// One Player object lasts the whole run; stages move it, and each GameStage rebinds
			// its DamageHandler.
			player = new Player(this, 0, 0, pad);
			wait = new WaitScreen(this);
			title = new TitleScreen(this, pad);
			scoreBoard = new ScoreBoard(this);
		}

		/// <summary>
		/// １フレーム。gに描く
		/// </summary>
		public void Action(Graphics g) {
			// On the first call mode is still -1, so the logo wait screen is set up before the
			// switch.
			if (mode < 0) { wait.SetLogoMode(g, 150); }
			if (clsFlag) {
				screenG.Clear(Color.Black);
				clsFlag = false;
			}
			switch (mode) {
				case 0: actPlay(g); break;
				case 1:
					// The wait screen's return value becomes the mode only after it has drawn, so
					// this frame still shows the wait screen.
					int next = wait.Action();
					mozaic = wait.Mozaic;
					wait.Draw(screenG);
					zSorter.Flush();
					mode = next;
					break;
				case 2:
					// A 0 from the title starts a new game; the stage is drawn on every title
					// frame either way.
					if (title.Action(g) == 0) {
						newGame(g);
					}
					drawStage();
					break;
			}
			// Must run after every input read of the frame, so a key pressed and released within
			// one frame is seen for exactly this frame.
			pad.NextFrame();
			//モザイク
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			// Example: a 640x480 screen with mozaic 3 is shrunk to 160x120 and stretched back,
			// giving 4x4 blocks; Math.Max keeps at least 1 pixel.
			if (mozaic > 0) {
				//縮めて、引き伸ばす
				int w = Math.Max(1, screenWidth / (mozaic + 1));
				int h = Math.Max(1, screenHeight / (mozaic + 1));
				using (Bitmap small = new Bitmap(w, h)) {
					using (Graphics sg = Graphics.FromImage(small)) {
						sg.DrawImage(screen, 0, 0, w, h);
					}
					g.DrawImage(small, 0, 0, screenWidth, screenHeight);
				}
			} else {
				g.DrawImage(screen, 0, 0, screenWidth, screenHeight);
			}
		}
		private void actPlay(Graphics g) {
			// The stage frame runs first, and its result is acted on only after the frame has been
			// drawn and the scoreboard updated.
			int r = gameStage.Action();
			if (player.Score > hiScore) { hiScore = player.Score; }
			// Pixelation left over from the wait screen fades by 2 levels per play frame.
			if (mozaic > 0) { mozaic = Math.Max(0, mozaic - 2); }
			drawStage();
			if (!scoreBoardInit) {
				// The font height is a thirtieth of the screen height, for example 16 for a
				// 480-pixel screen.
				scoreBoard.Init(screenG, new Font("ＭＳ ゴシック", screenHeight / 30f, FontStyle.Bold), Brushes.White);
				scoreBoardInit = true;
			}
			scoreBoard.Draw(screenG, player, hiScore);
			switch (r) {
				case GameStage.Miss:
					// EventDie has already taken the life, so a miss with lives left restarts the
					// same stage.
					if (player.Life > 0) {
						startStage(g, stageName);
					} else {
						wait.SetGameoverMode(g, 150, 0);
					}
					break;
				case GameStage.Goal: startStage(g, nextStageName()); break;
				case GameStage.Clear: wait.SetGameoverMode(g, 150, 1); break;
			}
		}
		private void newGame(Graphics g) {
			// The player's run state is reset before the first stage loads.
			player.Life = 3;
			player.Score = 0;
			player.Coin = 0;
			player.Fire = false;
			startStage(g, "stage1-1.txt");
		}
		/// <summary>
		/// ステージを読み直してインフォ画面へ
		/// </summary>
		private void startStage(Graphics g, string name) {
			// The groups are emptied before loading so nothing from the old stage remains;
			// CreateStageObjects then refills them from the new map.
			enemies.Clear();
			others.Clear();
			effects.Clear();
			LoadStage(name);
			CreateStageObjects();
			wait.SetInfoMode(g, 90);
		}
		/// <summary>
		/// 次のエリア、なければ次のワールドの１
		/// </summary>
		private string nextStageName() {
			// Example: in stage2-3.txt this checks stage/stage2-4.txt, and if that is absent it
			// returns stage3-1.txt without checking that file.
			string s = "stage" + GetWorldNumber() + "-" + (GetAreaNumber() + 1) + ".txt";
			if (File.Exists(Path.Combine(codeBase, "stage/" + s))) { return s; }
			return "stage" + (GetWorldNumber() + 1) + "-1.txt";
		}
		/// <summary>
		/// 空、マップより奥のスプライト、マップ(z=100)、手前のスプライト
		/// </summary>
		private void drawStage() {
			screenG.Clear(Color.SkyBlue);
			zSorter.Draw(screenG, double.MinValue, 100);
			int[,] map = gameStage.Map;
			// Only the cells overlapping the view are drawn. With scrollLeft 40 and width 256 that
			// is columns 1 to 9, clamped to the map.
			int x0 = Math.Max(0, (int)(scrollLeft / BlockWidth));
			int x1 = Math.Min(map.GetLength(0) - 1, (int)((scrollLeft + virtualWidth) / BlockWidth));
			int y0 = Math.Max(0, (int)(scrollTop / BlockHeight));
			int y1 = Math.Min(map.GetLength(1) - 1, (int)((scrollTop + virtualHeight) / BlockHeight));
			for (int iy = y0; iy <= y1; iy++) {
				for (int ix = x0; ix <= x1; ix++) {
					Image img = GetImage(GetBlockImageName(map[ix, iy]));
					if (img == null) { continue; }
					// Both edges of a block are scaled and rounded separately, so neighbouring
					// blocks share an edge with no gap when DrawX is fractional.
					int sx = (int)Math.Round((ix * BlockWidth - scrollLeft) * DrawX);
					int sy = (int)Math.Round((iy * BlockHeight - scrollTop) * DrawY);
					int ex = (int)Math.Round(((ix + 1) * BlockWidth - scrollLeft) * DrawX);
					int ey = (int)Math.Round(((iy + 1) * BlockHeight - scrollTop) * DrawY);
					screenG.DrawImage(img, sx, sy, ex - sx, ey - sy);
				}
			}
			zSorter.Draw(screenG, 100.001, double.MaxValue, true);
		}

		public int ScreenWidth { get { return screenWidth; } }
		public int ScreenHeight { get { return screenHeight; } }
		/// <summary>
		/// The ScreenManager members return the same pixel sizes as doubles.
		/// </summary>
		double ScreenManager.ScreenWidth { get { return screenWidth; } }
		double ScreenManager.ScreenHeight { get { return screenHeight; } }
		public int Mode { get { return mode; } set { mode = value; } }
		public bool ClsFlag { get { return clsFlag; } set { clsFlag = value; } }
		public int Mozaic { get { return mozaic; } set { mozaic = value; } }
		public int HiScore { get { return hiScore; } }
		public GamePad GetGamePad() { return pad; }
		/// <summary>
		/// Pixels per world unit, for example 512 / 256 = 2.
		/// </summary>
		public double DrawX { get { return screenWidth / virtualWidth; } }
		public double DrawY { get { return screenHeight / virtualHeight; } }
		public double VirtualWidth { get { return virtualWidth; } }
		public double VirtualHeight { get { return virtualHeight; } }
		public void SetVirtualScreenSize(double w, double h) {
			virtualWidth = w;
			virtualHeight = h;
		}
		public double ScrollTop { get { return scrollTop; } set { scrollTop = value; } }
		public double ScrollLeft { get { return scrollLeft; } set { scrollLeft = value; } }
		public double StageWidth { get { return gameStage.Map.GetLength(0) * BlockWidth; } }
		public double StageHeight { get { return gameStage.Map.GetLength(1) * BlockHeight; } }
		public double ScrollXmax { get { return StageWidth - virtualWidth; } }
		public double ScrollYmax { get { return StageHeight - virtualHeight; } }
		public double ScrollXmin { get { return 0; } }
		public double ScrollYmin { get { return 0; } }
		public bool ScrollLock { get { return scrollLock; } set { scrollLock = value; } }
		/// <summary>
		/// Blocks are a fixed 32x32 world units, the cell size used by every point-to-block
		/// conversion.
		/// </summary>
		public double BlockWidth { get { return 32; } }
		public double BlockHeight { get { return 32; } }
		public string CodeBase { get { return codeBase; } set { codeBase = value; } }
		public int GameTimer { get { return gameTimer; } set { gameTimer = value; } }
		public GameStage GameStage { get { return gameStage; } }
		public ObjGroup Enemies { get { return enemies; } }
		public ObjGroup Others { get { return others; } }
		public ObjGroup Effects { get { return effects; } }

		public void DBG(string str) { Console.Write(str); }
		public void DBGn(string str) { Console.WriteLine(str); }

		//---------------------------------------------------
		// 画像。img/…を一度だけ読む

		public int GetImageID(string str) {
			if (imageIDs.ContainsKey(str)) { return (int)imageIDs[str]; }
			int n = 0;
			string path = Path.Combine(codeBase, str);
			// A missing file is cached as ID 0, so later lookups return 0 without checking the
			// disk again.
			if (File.Exists(path)) {
				images.Add(Image.FromFile(path));
				imageNames.Add(str);
				n = images.Count - 1;
			}
			imageIDs[str] = n;
			return n;
		}
		public Image GetImageData(int n) {
			// ID 0 and IDs out of range give null.
			return (n > 0 && n < images.Count) ? (Image)images[n] : null;
		}
		public string GetImageName(int n) {
			return (n > 0 && n < imageNames.Count) ? (string)imageNames[n] : null;
		}
		public Image GetImage(string str) {
			return GetImageData(GetImageID(str));
		}
		public string GetBlockImageName(int n) {
			// A block code maps to an image path by its number, for example 66 gives
			// img/block66.gif. Codes with no file give a null image, which drawStage skips.
			return "img/block" + n + ".gif";
		}
		public bool DrawEntry(Sprite s) {
			return zSorter.Entry(s);
		}
		public int CheckScreen(MCharacter m) {
			return CheckScreen(m.X, m.Y, m.Width, m.Height);
		}
		public int CheckScreen(Sprite s) {
			return CheckScreen(s.X, s.Y, s.Width, s.Height);
		}
		/// <summary>
		/// 画面（周りに１ブロックの余裕）に少しでも入っていれば1、外なら-1
		/// </summary>
		public int CheckScreen(double x, double y, double w, double h) {
			// The view is widened by one block on each side. With scrollLeft 0, a 32-wide object
			// at x -60 still counts (its right edge -28 is not below -32); at x -70 it is off.
			if (x + w < scrollLeft - BlockWidth || x > scrollLeft + virtualWidth + BlockWidth) { return -1; }
			if (y + h < scrollTop - BlockHeight || y > scrollTop + virtualHeight + BlockHeight) { return -1; }
			return 1;
		}

		//---------------------------------------------------
		// ステージ

		/// <summary>
		/// stage/nameを読む。呼んだ敵の数も数え直し
		/// </summary>
		public void LoadStage(string name) {
			stageName = name;
			// The GameStage constructor reads the file and rebinds the player's DamageHandler.
			gameStage = new GameStage(this, Path.Combine(codeBase, "stage/" + name));
			gameTimer = gameStage.TimeLimit;
			// The count of called enemies restarts with each stage.
			EnemyParameter.LiveCannonCnt = 0;
		}
		/// <summary>
		/// マップのオブジェクト文字からキャラクタを作り、そのブロックを空ける
		/// </summary>
		public void CreateStageObjects() {
			WarpHall.Reset();
			int[,] map = gameStage.Map;
			for (int ix = 0; ix < map.GetLength(0); ix++) {
				for (int iy = 0; iy < map.GetLength(1); iy++) {
					double xx = ix * BlockWidth;
					double yy = iy * BlockHeight;
					// The warp characters ^ v < > D map by index to codes 241-244 and 20485. Warps
					// are found column by column from the left, top to bottom within a column, and
					// that order sets their index in Warps, which EventWarp pairs 0 with 1, 2 with
					// 3.
					int warp = "^v<>D".IndexOf((char)map[ix, iy]);
					if (warp >= 0) {
						CreateObject(new int[] { 241, 242, 243, 244, 20485 }[warp], xx, yy, 0);
						gameStage.Warps.Add(new Point(ix, iy));
					} else if (map[ix, iy] == 't') {
						CreateEnemy(0x1001, xx, yy, 0);
					} else if (map[ix, iy] == 'P') {
						// The player is centred in the P cell with its feet on the cell's bottom
						// edge. For example, a 24x28 player at cell (3,5) goes to x 100, y 164.
						player.MoveTo(xx + (BlockWidth - player.Width) / 2, yy + BlockHeight - player.Height);
						player.XMove = 0;
						player.YMove = 0;
					} else {
						// Ordinary blocks keep their code; only object cells reach the clearing
						// below.
						continue;
					}
					// The cell is cleared to a space so the object character is no longer drawn or
					// treated as a block.
					map[ix, iy] = ' ';
				}
			}
		}
		public int GetWorldNumber() {
			return stageNumber(1);
		}
		public int GetAreaNumber() {
			return stageNumber(2);
		}
		/// <summary>
		/// ステージファイル名 stage<ワールド>-<エリア>.txt の番号
		/// </summary>
		private int stageNumber(int n) {
			// Takes the first digits-dash-digits run in the name, so stage2-3.txt gives world 2
			// and area 3; int.Parse throws when there is no such run.
			return int.Parse(Regex.Match(stageName, @"(\d+)-(\d+)").Groups[n].Value);
		}
		public int GetStageMode() {
			return mode;
		}
		public int GetXYPointObject(double x, double y) {
			// Math.Floor sends negative coordinates to negative cells, so x -1 gives column -1
			// rather than 0, and the rules for points outside the map apply.
			return GetXYBlockObject((int)Math.Floor(x / BlockWidth), (int)Math.Floor(y / BlockHeight));
		}
		/// <summary>
		/// 左右の外は壁、上下の外は空
		/// </summary>
		public int GetXYBlockObject(int x, int y) {
			int[,] map = gameStage.Map;
			// Left and right of the map read as '#', which is in solidBlocks, so hitWall stops
			// characters at the sides. Above and below read as empty space, so nothing holds a
			// character there.
			if (x < 0 || x >= map.GetLength(0)) { return '#'; }
			if (y < 0 || y >= map.GetLength(1)) { return ' '; }
			return map[x, y];
		}
		public int SetXYPointObject(double x, double y, int code, WriteMode flag) {
			return SetXYBlockObject((int)Math.Floor(x / BlockWidth), (int)Math.Floor(y / BlockHeight), code, flag);
		}
		public int SetXYBlockObject(int x, int y, int code, WriteMode flag) {
			int[,] map = gameStage.Map;
			// Writes outside the map change nothing and return -1; otherwise the new code is
			// returned.
			if (x < 0 || x >= map.GetLength(0) || y < 0 || y >= map.GetLength(1)) { return -1; }
			map[x, y] = code;
			return code;
		}
		public int SetXYPointObject(double x, double y, int code) {
			return SetXYPointObject(x, y, code, WriteMode.All);
		}
		public int SetXYBlockObject(int x, int y, int code) {
			return SetXYBlockObject(x, y, code, WriteMode.All);
		}
		public int CheckWallBlock(int n) {
			// Floor and ceiling checks reuse this one, so the same blocks act as walls, floors and
			// ceilings.
			return solidBlocks.IndexOf((char)n) >= 0 ? 1 : 0;
		}
		public int CheckFloorBlock(int n) {
			return CheckWallBlock(n);
		}
		public int CheckUpperBlock(int n) {
			return CheckWallBlock(n);
		}
		public int CheckCoin(int n) {
			return (n == 'o') ? 1 : 0;
		}
		public int CheckEventBlock(int n) {
			return (n == 'G' || n == 'Q') ? 1 : 0;
		}
		public int CheckWaterStream(int n) {
			return 0;
		}

		//---------------------------------------------------
		// キャラクタ

		public Player GetPlayerObject() { return player; }
		public Player GetPlayerObject(int n) { return player; }
		public MCharacter GetBoss() { return boss; }
		public void SetBoss(MCharacter m) { boss = m; }
		public void KillBoss() {
			// The boss is killed before its reference is dropped; with no boss this only clears
			// the field.
			if (boss != null) { boss.Kill(); }
			boss = null;
		}
		public MCharacter GetGoldenAxe() { return goldenAxe; }
		public void SetGoldenAxe(MCharacter m) { goldenAxe = m; }
		public void KillGoldenAxe() {
			if (goldenAxe != null) { goldenAxe.Kill(); }
			goldenAxe = null;
		}
		public MCharacter GetGoalFlagObject() { return null; }
		public void SetGoalFlag(double xx, double yy, bool v) { }
		public MCharacter GetCastleFlagObject() { return null; }
		public void SetCastleFlag(double xx, double yy, bool v) { }
		public void SetPrincess(MCharacter m) { princess = m; }
		public MCharacter GetPrincess() { return princess; }
		/// <summary>
		/// 姫を助けた：ゲームクリア
		/// </summary>
		public void RescuePrincess() {
			// Setting Result directly makes GameStage.Action return Clear at the end of this
			// frame, and actPlay then starts the game-over wait screen with 1.
			gameStage.Result = GameStage.Clear;
		}

		public MCharacter CreateXYBlockObject(int code, double x, double y, int option) {
			// The position snaps down to the containing block's top-left corner, for example (70,
			// 40) becomes (64, 32).
			return CreateObject(code, Math.Floor(x / BlockWidth) * BlockWidth, Math.Floor(y / BlockHeight) * BlockHeight, option);
		}
		public MCharacter CreateObject(int code, double x, double y, int option) {
			return CreateObject(code, x, y, option, others);
		}
		/// <summary>
		/// コードからキャラクタを作ってgroupに入れる
		/// </summary>
		public MCharacter CreateObject(int code, double x, double y, int option, ObjGroup group) {
			MCharacter m;
			// Any unlisted code becomes an EffectObject, whose init picks an image only for
			// 0x2000, 0x4004 and 0x4008.
			switch (code) {
				case 0x1001: m = new Toge(this, x, y, code, option); break;
				case 0x3000: m = new TenCoinBlock(this, x, y, code, option); break;
				case 0x4010: m = new ShadowCharacter(this, x, y, code, option); break;
				case 241: case 242: case 243: case 244: case 20485:
					m = new WarpHall(this, x, y, code, option); break;
				default: m = new EffectObject(this, x, y, code, option); break;	//0x2000,0x4004,0x4008
			}
			// ObjGroup.Action loops up to the current count, so a member added to a group while
			// that group is acting still acts in the same pass.
			group.Add(m);
			return m;
		}
		public MCharacter CreateXYBlockEnemy(int code, double x, double y, int option) {
			return CreateEnemy(code, Math.Floor(x / BlockWidth) * BlockWidth, Math.Floor(y / BlockHeight) * BlockHeight, option);
		}
		public MCharacter CreateEnemy(int code, double x, double y, int option) {
			return CreateObject(code, x, y, option, enemies);
		}
		public MCharacter CreateEnemy(int code, double x, double y, int option, ObjGroup group) {
			return CreateObject(code, x, y, option, group);
		}
		public MCharacter CreateEffect(int code, double x, double y, int option) {
			return CreateObject(code, x, y, option, effects);
		}
		public MCharacter CreateEffect(int code, double x, double y, int option, ObjGroup group) {
			return CreateObject(code, x, y, option, group);
		}
		/// <summary>
		/// (x,y)から昇って消える文字
		/// </summary>
		public MCharacter CreateMessage(string str, double x, double y) {
			// Code 0 leaves yAccel at 0 in init, so the text rises a steady 1 unit per frame for
			// 20 frames.
			MCharacter m = new EffectObject(this, x, y, str, null, 20);
			m.YMove = -1;
			effects.Add(m);
			return m;
		}
		public MCharacter CenterMessage(string str, double y) {
			return CenterMessage(str, y, 60);
		}
		public MCharacter CenterMessage(string str, double y, int showtime) {
			return CenterMessage(str, y, showtime, null);
		}
		/// <summary>
		/// 画面の横中央、上からyに文字
		/// </summary>
		public MCharacter CenterMessage(string str, double y, int showtime, Font font) {
			// The measured pixel width is divided by DrawX to get world units. For example, 128
			// pixels at DrawX 2 is 64 units, placed at scrollLeft + 96 in a 256-wide view.
			double w = screenG.MeasureString(str, (font != null) ? font : Sprite.DefaultFont).Width / DrawX;
			MCharacter m = new EffectObject(this, scrollLeft + (virtualWidth - w) / 2, scrollTop + y, str, font, showtime);
			effects.Add(m);
			return m;
		}
		/// <summary>
		/// ステージが呼ぶ敵を、ときどき、少しだけ
		/// </summary>
		public void CallEnemy() {
			// An enemy is called only when the stage has an enemy code, fewer than 3 are counted
			// alive, and M(60) returns 0.
			if (gameStage.EnemyCode == 0) { return; }
			if (EnemyParameter.LiveCannonCnt >= 3) { return; }
			if (M(60) != 0) { return; }
			CallEnemy(gameStage.EnemyCode);
		}
		/// <summary>
		/// プレーヤ付近、画面の上に敵（タマゴから）
		/// </summary>
		public MCharacter CallEnemy(int code) {
			// The x offset comes in block steps around the player: with a 256 view, M(128.0) is
			// M(4) times 32, added to player.X - 64. The result is then clamped so a block-wide
			// enemy stays inside the view.
			double xx = player.X - virtualWidth / 4 + M(virtualWidth / 2);
			xx = Math.Max(scrollLeft, Math.Min(scrollLeft + virtualWidth - BlockWidth, xx));
			return CreateEnemy(code, xx, scrollTop, -1);
		}
		public int M(int x) {
			// A non-positive x returns 0 without using random.
			return (x > 0) ? random.M % x : 0;
		}
		/// <summary>
		/// xより小さい、ブロック幅の倍数
		/// </summary>
		public int M(double x) {
			// Example: M(100.0) is M(3) times 32, because 100 / 32 truncates to 3.
			return M((int)(x / BlockWidth)) * (int)BlockWidth;
		}
	}
}
