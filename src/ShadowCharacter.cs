/*
 * Produces a fading copy of a master character. SetMaster copies the master's image, facing, size
 * and position, places the copy 0.1 behind it and sets half opacity. Action then moves it back
 * another 0.1 each frame and kills it once its timer passes 10 frames.
 */
using System;
using System.Drawing.Imaging;
namespace mylib {
  public class ShadowCharacter : EffectObject {
    public ShadowCharacter(StageManager E,double xx,double yy,int code,int option) : base(E,xx,yy,code,option){
    } 
    /// <summary>
    /// Empty: nothing is set until SetMaster.
    /// </summary>
    protected override void init(double xx,double yy,int option) {
    }
    public override void SetMaster(MCharacter m){//init from master 
      master = m;
      Face = master.Face;
      HFace   = master.HFace;
      VFace   = master.VFace;
      charBodyWidth  = master.Width;
      charBodyHeight = master.Height;
      charSpriteWidth = master.SpriteWidth;
      charSpriteHeight = master.SpriteHeight;
      x = master.X;
      y = master.Y;
      z = master.Z-0.1;
      actionCnt = 10 ;
      sprite.Opacity = 0.5;
    }
    public override bool Action() {
      if(alive<0){return false;}
      innerTimer++;
      if( innerTimer > actionCnt ){
				Kill(KillMode.Other);
      }
      z -= 0.1;
      return true;
    } //action 
  } //ShadowCharacter 
}
