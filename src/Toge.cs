/*
 * Defines a Chubo variant with its own images, bounce, registUpper and registPress values. A
 * negative option marks it with tamagoFlag: it turns toward the player, is counted in
 * EnemyParameter.LiveCannonCnt, and that count drops again when it dies.
 */
using System;
namespace mylib {
	class Toge : Chubo {
		bool tamagoFlag = false;
    public Toge(StageManager E,double xx,double yy,int code,int option) 
      : base(E,xx,yy,code,option) {
    }
    protected override void init(double xx,double yy,int option) {
      imgWalk  = getImageID("img/togeR.gif");
      imgDie  = getImageID("img/togeR.gif");
      Face = imgWalk;
      registUpper 	= 1 ;
      registPress 	= 1 ;
      yBounce = 25.1;
      charSpriteHeight=38; 
      if(option<0){
       	Player pl = manager.GetPlayerObject(0); //HFaceセット
       	// Turns right only when the player is to the right; otherwise the inherited direction
       	// stays.
       	if(pl.X > x){ HFace=1;xMove=Math.Abs(xMove);}
       	inc();
       	tamagoFlag = true;
       }     
      SetSize();
    }
     void inc(){
    	EnemyParameter.LiveCannonCnt ++;
     }
     void dec(){
     	if(EnemyParameter.LiveCannonCnt>0){EnemyParameter.LiveCannonCnt--;}
     }
    public override bool Action() {
      if(alive<0){return false;}
      // Off screen, a tamagoFlag one dies, while any other just pauses until it is back in view.
      if(manager.CheckScreen(this) <0){//画面外に出たら視界から消し、行動を止める。
      	if(tamagoFlag){
						Kill(KillMode.Drop);
						return false;
      	}
		return false;
      }
      innerTimer ++;
      basicMove();
           
      if(dropKillCheck()){
      	Kill(KillMode.Drop);
				return false;
      }
      return true; //Alive
    } //action 
      public override int Kill(){//死亡対応の準備
              return Kill(KillMode.Other);
      }

         public override int Kill(KillMode kmode){//死亡対応の準備
         if(alive<0){return -1;}
		 // The alive guard above keeps a repeated kill from decrementing twice, and dec never lets
		 // the count go below 0.
		 if(tamagoFlag){dec();}//残り1	
         return base.Kill(kmode);
		}

  } //Toge 
}
