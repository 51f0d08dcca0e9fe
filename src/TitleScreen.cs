/*
 * Runs the attract screen. It loads each stage file in turn, scrolls it right by 3 per frame with
 * the enemy and effect groups running, and overlays a logo and scrolling help messages. Near the
 * end of a stage, the mosaic rises every frame until it passes 50; then the next stage loads and
 * the mosaic falls back to 0. Action returns 2 while waiting and 0 once button A or B is pressed,
 * clearing initFlag so the next call restarts from the first stage.
 */
using System;
using System.Drawing;
namespace mylib{
  class TitleScreen{
    EnvManager env;
    Player pl;
    MCharacter pressButtonMessage;
    MCharacter jumpKeyMessage;
    MCharacter dashKeyMessage;
    MCharacter authorMessage;
    Font infoFont;
    Font logoFont;
    Font smallFont;
    public int Mozaic{get{return mozaic;}}

    int mozaic=30;
    bool initFlag = false;
    Sprite spr;
    GamePad pad;
    Sprite logo;
    public int innerTimer = 0;
    string[] stage ={
"stage1-1.txt",  
"stage1-2.txt", 
"stage1-3.txt", 
"stage1-4.txt", 
"stage2-1.txt", 
"stage2-2.txt", 
"stage2-3.txt", 
"stage2-4.txt", 
"stage3-1.txt", 
"stage3-2.txt", 
"stage3-3.txt", 
"stage3-4.txt", 
"stage4-1.txt", 
"stage4-2.txt", 
"stage4-3.txt"
   };
   int ptr=0;
   
   double xMove = 3;
    public TitleScreen(EnvManager E,GamePad P){
      env = E;
      pad = P;
      spr = new Sprite(E ,0,0);
      logo= new Sprite(E ,0,0);
      logo.BitmapImageName="img/logo.gif";
      logo.SetSize(384,150);
      logo.Visible = true;
      logo.Opacity=0.8;
      logo.Z = 150;
    }
    void resetFont(){
      //main loop にて環境情報が有効な状態になるまでまつ。
      float h = (float)env.ScreenHeight;
      infoFont = new Font("ＭＳ ゴシック",h/25,FontStyle.Bold);
      logoFont = new Font("Impact", h/20,FontStyle.Bold);
      smallFont= new Font("ＭＳ ゴシック",h/35,FontStyle.Bold);
    }
    public void init(){

      // The fonts must exist before nextStage, because the messages are built with them.
      if(infoFont == null){resetFont();}
         
      ptr=0;
      nextStage();//1-1 load
      env.Mozaic = 0;
      pad.Reset();
      env.ClsFlag = true;
      pl = env.GetPlayerObject();
      // The player stays hidden but is placed at the view center every frame.
      pl.Visible = false;
			initFlag =true;        

    }
    public void nextStage(){
      	env.ScrollLeft=0;
      	env.ScrollTop=0;
      	env.Enemies.Clear();
      	env.Others.Clear();
      	env.Effects.Clear();
      env.LoadStage(stage[ptr]);
      		//virtual playfield
      env.SetVirtualScreenSize(512,424);//サイズ指定しないと256x216  
      env.CreateStageObjects();
	  // Each message gets the scroll speed, so it travels with the view.
	  pressButtonMessage = env.CenterMessage("PRESS ANY BUTTON",430,3000,logoFont);
	  pressButtonMessage.XMove= xMove;
      pressButtonMessage.Y = 350;
	  jumpKeyMessage = env.CenterMessage("[X] or [SHIFT] or [SPACE] - ジャンプ",
	    440,3000,infoFont); //小さい方 
	  jumpKeyMessage.XMove = xMove ;
      jumpKeyMessage.Y = 250;
	  dashKeyMessage = env.CenterMessage("[C] or [Z] or [CTRL] - ダッシュ＆ファイアー",
	    440,3000,infoFont);
	  dashKeyMessage.XMove= xMove;
      dashKeyMessage.Y = 300;
	  authorMessage = env.CenterMessage("（ ´∀｀）2004 - Sample Author <author@mail.example> 作者",
	     400,3000,smallFont);
	  authorMessage.XMove= xMove;
      logo.SetSize(384,170);
	  // Wraps back to the first file after the fifteenth.
	  ptr = (ptr +1 ) % stage.Length ;
    }
    public int Action(Graphics g){
      if(!initFlag){init();}
      innerTimer ++;
      // The transition starts once the scroll is within 2048 of the stage's scroll limit.
      env.ScrollLeft += xMove;
      //次に進む条件
      if( env.ScrollLeft > env.ScrollXmax - 2048){
		env.Mozaic += 1;
		if(env.Mozaic >50){
          nextStage();	
          // Holding at 50 makes the fade-out on the new stage start from 50.
          env.Mozaic = 50;
		}
      }else{//mozaic 調整。。。
    	 if(env.Mozaic > 0) { env.Mozaic -= 1 ; }
      }      
      // Blinks: shown for 15 of every 30 frames.
      pressButtonMessage.Visible = innerTimer%30 <15;//visibility way...
      pl.X = env.ScrollLeft + env.VirtualWidth/2;	
      pl.Y = env.ScrollTop  + env.VirtualHeight/2;	
      env.CallEnemy();
      logo.MoveTo(env.ScrollLeft+64,env.ScrollTop+60);
     logo.DrawEntry();
      try{   
			env.Enemies.Action();
			env.Others.Action();
			env.Effects.Action();
      }catch(Exception ed){
			// Errors from the groups are logged and dropped, so the attract loop keeps running.
			env.DBG("Exception"+ed);
      }
      if(padCheck()){
        initFlag = false;
        pl.Visible = true;
        return 0;
      }
      return 2;
    }
    bool padCheck(){
      if(pad.ButtonA !=0 || pad.ButtonB != 0){ return true;}
      return false;
    }
  } //TitleScreen
}
