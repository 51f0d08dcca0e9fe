/*
 * Places a temporary block on the grid cell containing the given point, drawn with the block image
 * for its option, and keeps it for 120 frames. While it lives, a player who hits it from below
 * gets item 1, spawns an object carrying the block's code and is pushed back down. Killing the
 * block rewrites its map cell before the base kill runs.
 */
using System;
namespace mylib {
	class TenCoinBlock : MCharacter {
    int blockCode = 1;//カバーブロック
    int maxcnt    = 120;
    public TenCoinBlock(StageManager E,double xx,double yy,int code,int option) : base (E,xx,yy,code,option) {
    }
    protected override void init(double xx,double yy,int option) {
      // Snaps to the grid: with BlockWidth 32, xx 75 becomes 64.
      x = Math.Floor(xx/manager.BlockWidth) * manager.BlockWidth;
      y = Math.Floor(yy/manager.BlockHeight)* manager.BlockHeight;
      Z = 101;
      xMove = 0;
      // Action never applies these speeds; it only counts frames.
      yMove = -8;//いったん上昇するのだ。。。
      xAccel = 0;
      yAccel =2;
      charBodyWidth = (int)Math.Floor(manager.BlockWidth);
      charBodyHeight = (int)Math.Floor(manager.BlockHeight);
      charSpriteWidth =(int)Math.Floor(manager.BlockWidth);
      charSpriteHeight = (int)Math.Floor(manager.BlockHeight)-1;
      verticalAlign =MCharacter.Valign.Middle; 
      SetSize();
      Visible =true;
      x+= cSprX ;
      blockCode = option;
           string face = manager.GetBlockImageName(option); 
      imgWalk  = getImageID(face);
      Face = imgWalk;
     }
    public override bool Action() {
      innerTimer ++;
      if(innerTimer > maxcnt){
		Kill();
		return false;
      }
      return true;
    }
	 public override bool OnCollision(MCharacter m) {
      if(alive<0){return false;}
      if(m.Mind != Mind.Player){ return false;}//forMaryo
      //マリオ下
      if(m.YMove <0 && m.Y > y){ //ぶつかったら下撃
      	((Player)m).GetItem(1);
      	MCharacter item = manager.CreateObject(0x2000,x,y,blockCode);
      	item.SetMaster(m);
         manager.CreateEffect(0x4008,x,y,0);				//送らず死亡 
         // Moves the player to just under the block and cancels the jump.
         m.Y=y+charBodyHeight; //押し出し
         m.YMove = 0.1;//衝突時はジャンプをキャンセル。。勢いを殺すのだ。。
      }
      return true;
	 } //onCollision();
       public override int Kill(){//死亡対応の準備
              return Kill(KillMode.Other);
      }

         public override int Kill(KillMode kmode){//死亡対応の準備
        // The guard stops a second kill from writing the cell again.
        if(alive<0){return -1;}
        manager.SetXYPointObject(x,y,32,WriteMode.All);//彼自身のブロック座標をなくす。よって衝突判定は無くなる
         return base.Kill(kmode);
		}
  } //TenCoinBlock 
}
