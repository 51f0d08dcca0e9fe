/*
 * Manages a fixed pool of 40 fireballs, built up front for one master, and reuses them. Call
 * launches the first idle ball within the current limit, and Action and DrawEntry drive only
 * active balls within that limit. The limit is normally 2, but it covers the whole pool while
 * Unlimited is set.
 */
using System;
namespace mylib {
	class FireballGroup { //ファイアーボールをまとめて管理 
		private MCharacter master;
		private ObjGroup enemy;
		private StageManager manager;
		public ObjGroup Enemy{set{enemy = value;}}
		private int maxFireballs=2;
		private int maxFireballsMax=40;
		private int defaultFireballs=2;
		public bool Unlimited{
			// Only a real change acts; turning Unlimited off kills every ball and restores the
			// limit of 2.
			set{if(unlimited != value){
					unlimited = value;
					if(!unlimited){Reset();}
				}
			}
		}
      private Fireball[] fire = new Fireball[40];
		private bool unlimited = false;
		public FireballGroup(MCharacter m, StageManager E){ //Create by Master
			manager = E;
			master = m;
			for(int i=0; i<maxFireballsMax; i++){
				fire[i] = new Fireball( manager, 0, 0);
				fire[i].SetMaster(m);
			}
		}
		public MCharacter Call(){
			// Returns null when every slot up to the limit is in flight.
			int max = (unlimited)? maxFireballsMax : maxFireballs;
			for(int i=0; i <max; i++){
				if(!fire[i].Active){
					MCharacter m = fire[i].Call(enemy);
					// Unlimited shots get a varied vertical speed: manager.M(2000) scaled by 0.01
					// and lowered by 10.
					if(unlimited){ m.YMove=manager.M(2000)*0.01-10;}
					return m;
				}
			}
			return null;
		}
		public bool DrawEntry(){
			int max = (unlimited)? maxFireballsMax : maxFireballs;
			for(int i=0; i <max; i++){
				if(fire[i].Active){
					fire[i].DrawEntry();
				}
			}
			return true;
		}
		public bool Action(){
			int max = (unlimited)? maxFireballsMax : maxFireballs;
			for(int i=0; i <max; i++){
				if(fire[i].Active){
					fire[i].Action();
				}
			}
			return true;
		}
		public bool Kill(){//全て殺す 
			// Scans the whole pool, not just the current limit, so balls left over from unlimited
			// mode also die.
			for(int i=0; i<maxFireballsMax; i++){
				if(fire[i].Active){
					fire[i].Kill(0);
				}
			}
			return true;
		}
		public int SetMaxFireballs(int n){
			// The accepted range is 1 to 39. Anything else leaves the limit unchanged and returns
			// it, so Add stops at 39.
			if(n > 0 && n < maxFireballsMax){maxFireballs=n;}
			return maxFireballs;
		}
		public int GetMaxFireballs(){return maxFireballs;}
		public int Add(){return SetMaxFireballs(maxFireballs+1);}
		
		public int Reset(){//同時発射数をリセット
			Kill();
			return SetMaxFireballs(defaultFireballs);
		}
	}
}
