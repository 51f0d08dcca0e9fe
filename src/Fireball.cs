/*
 * Runs a fireball shot by a master character. The constructor only builds it; Call launches it
 * from the master's position in the master's facing direction, with a group of targets. Action
 * then moves it each frame while it is active: it falls under gravity, bounces off floor blocks
 * and stops rising under ceilings. It dies with an effect when it hits a wall or any member of the
 * target group, and dies silently when it leaves the visible area.
 */
using System;
using System.Collections;
namespace mylib {
	class Fireball : MCharacter{//ファイアーマリオの撃った球 
    /// <summary>
    /// Set on each Call; Action tests collisions only against this group.
    /// </summary>
    ObjGroup enemy; //処理する相手 
    public bool Active{get{return active;}}
    bool active = false;
    public Fireball(StageManager m,double xx,double yy) : base(m,xx,yy) {
    }
    protected override void init(double xx,double yy,int option) { //色々な初期化 
      xAccel = 15;
      yAccel =2.5;   //重力加速度 
      yJump = 11.7;
      xMove = 0;
      yMove = 0;
      ySpeedMax = 10;
      mind = Mind.Fire;
      charBodyWidth = 16;
      charBodyHeight = 10;//16 -6 ->10  
      charSpriteWidth =16;
      charSpriteHeight =16;
      verticalAlign =MCharacter.Valign.Middle;
      imgWalk  = getImageID("img/fireball.gif");
      Face = imgWalk;  
      Z = 101 ;
      SetSize();
    }
    public MCharacter Call(ObjGroup grp){//Callback from master
      MoveTo(master.X+master.Width/2,master.Y+master.Height/4);
      // HFace gives the direction: with HFace -1, xMove is -15, and a zero HFace falls back to
      // firing right at 15.
      xMove = xAccel * master.HFace;
      if(xMove == 0){xMove=xAccel;}
      x += xMove;
      active = true;
      // The shot starts moving downward at 7 before gravity is added.
      yMove = 7;
      alive =1;
        Visible = true ;
      enemy = grp;
      Face = imgWalk;  
      DrawEntry();
      SetSize();
      return this;
    }
    public override bool Action() {
      if(!active){return false;}
      // Leaving the right, left or bottom edge of the view ends the ball without an effect; the
      // top edge is not checked.
      if(x > manager.ScrollLeft + manager.VirtualWidth || x < manager.ScrollLeft || y>  manager.ScrollTop + manager.VirtualHeight){
      	Kill(0);
      	return false;
      }
      oldX = x;
      oldY = y;
      //カメの甲羅との衝突判定 
      ArrayList  otherObjs=enemy.GroupCollision(this);
      // Any hit in the target group ends the ball with the effect, before it moves this frame.
      if(otherObjs.Count>0){
					Kill(1);
					return false;
      }
		// Gravity adds 2.5 per frame, up to 10.
		yMove += yAccel;
		if(yMove > ySpeedMax){yMove = ySpeedMax ;} 
		double jX = x + charBodyWidth/2; //衝突判定用の座標
		//角の部分..... X、横は半分まで
		int lt =  manager.GetXYPointObject(jX , y + charBodyHeight*0.5);
		if(manager.CheckWallBlock( lt  ) > 0){ //左で衝突したら...
			Kill(1);
			return false;
		}
		//角の部分
		int rt =  manager.GetXYPointObject(jX , y - 1 );
		int b2 =  manager.GetXYPointObject(jX , y + manager.BlockHeight  ); //check for floor..
	   //角の部分..... 下接触 
		if((yMove > 0 ) && manager.CheckFloorBlock( b2 ) > 0 && (y+yMove)%manager.BlockHeight > manager.BlockHeight-charBodyHeight){
       		// Reached when falling onto a floor block with the next position deep in its cell. If
       		// BlockHeight were 32, the 10-high body gives a threshold of 22, so y 115 with yMove
       		// 10 (125 mod 32 = 29) bounces: y snaps to 4×32−5−1 = 122 and the speed flips to
       		// −11.7.
       		y= Math.Floor(y/manager.BlockHeight + 1 ) * manager.BlockHeight - charBodyHeight/2 -1;
       		yMove = -yJump;
		}
		// A block above stops the ball only when it is rising or nearly still (yMove below 2.5); y
		// snaps to the block boundary and a small downward speed restarts the fall.
		if(yMove < yAccel && manager.CheckUpperBlock( rt ) > 0 ){
	   	//１つ以上上は安全。。
	   	y = Math.Floor( (y-1)/manager.BlockHeight + 1 ) * manager.BlockHeight ; //高さの半分までは安全。
	   	yMove = 0.1;
		}
		x+= xMove;
		y+= yMove;
       return true;      
    } 
      public override int Kill(){
              return Kill(0);
      }
    public  int Kill(int eflag){
        active = false;
        alive = -1;
        // A positive flag adds the burst effect offset up and left by 8; zero just hides the ball.
        if(eflag>0){
        	manager.CreateEffect(0x4004,x-8,y-8,0); //送らず死亡 	
        }
        Visible = false;
        return -1;
    }
    public override int GetScore(int n){
         manager.CreateMessage(""+n,x,y); //score アップ画面表示 
         return base.GetScore(n);
    }     
  } //Fireball
}
