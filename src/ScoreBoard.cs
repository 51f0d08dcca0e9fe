/*
 * Draws the top score bar. Init measures the fixed labels once with the given font, and Draw
 * places each label and its value in columns laid out across 98% of the screen width. Values sit
 * centered or right-aligned under their labels, using those measured widths. The one-argument
 * constructor leaves the font unset, so Init must run before Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace mylib {
	class ScoreBoard{
	   StageManager manager;
	   Font font;
	   Brush brush;
	   Brush brushY = Brushes.Yellow;
	   Brush brushR = Brushes.Red;
      float fontHeight;
      float worldWidth;
      float maryoWidth;
      float coinWidth;
      float hiscWidth;
      float scoreWidth;
      float timeWidth;
      Image coinImage;
      float coinImageWidth;
      
      public ScoreBoard(StageManager m){
      	manager = m;
      }
      public ScoreBoard(StageManager m,Graphics g,Font f,Brush b){
      	manager = m;
      	Init(g,f,b);
      }
      public void Init(Graphics g,Font f,Brush b){
      		font = f;
      		brush= b;
      		fontHeight = font.Height;
      		worldWidth=getWidth(g, "WORLD");
      		maryoWidth=getWidth(g, "MARYO");
      		coinWidth =getWidth(g , "COIN");
      		hiscWidth=getWidth(g,   "HI-SCORE");
      		scoreWidth=getWidth(g,  "SCORE");
      		timeWidth=getWidth(g,  "TIME" );
      		// Width for the coin icon: one digit plus 5.
      		coinImageWidth= getWidth(g ,"0")+5;
      		coinImage    = manager.GetImage("img/coinA.gif") ;

      }
      private float getWidth(Graphics g,string s){
      	return g.MeasureString(s, font).Width;
      }
      public void Draw(Graphics g,Player p,int hiScore){
      	Brush myBrush = brush;
      	// The whole bar switches to yellow while the player has fire.
      	if(p.Fire){myBrush = brushY;}
      	int worldNum = manager.GetWorldNumber();
      	int areaNum  = manager.GetAreaNumber();
      	// boardWidth is an int, so the column fractions below use integer division.
      	int boardWidth = (int)Math.Round(manager.ScreenWidth*0.98);
      	float x= 0 ;
      	float y=  fontHeight ;
      	//center 
      	float w = 0 ;
      	float l = 0 ;
      	
      	//WORLD
      	w = worldWidth;
      	l = getWidth(g,worldNum+"-"+areaNum);
      	// Example: with ScreenWidth 640, boardWidth is 627 and boardWidth/10 is 62, so WORLD
      	// starts at 62 minus half its width.
      	x = boardWidth/10 - w /2;
      	g.DrawString("WORLD",font,myBrush, x , 0);
      	// (w-l)/2 centers the world-area string under its label.
      	g.DrawString(""+worldNum+"-"+areaNum,font,myBrush, x + (w-l)/2 , y);

      	w = maryoWidth;
      	l = getWidth(g,""+p.Life);
      	x = boardWidth/5 + boardWidth/10 - w/2;
      	g.DrawString("MARYO",font,myBrush,x,0);
      	// x+(w-l) right-aligns the value with the label's right edge.
      	g.DrawString(""+p.Life, font, myBrush, x + (w-l) , y);
      	
      	w = coinWidth ;
       	l = getWidth(g,""+p.Coin);
      	// Half a width is subtracted twice, so the COIN label starts one full label width left of
      	// the board's midpoint.
      	x = boardWidth*2/5 - w /2 + boardWidth/10 - w/2;
      	g.DrawString("COIN",font,myBrush, x, 0) ;
      	g.DrawString(""+p.Coin, font, myBrush , x + (w -l ), y) ;
      	//coin
       	g.DrawImage(coinImage,x,y,coinImageWidth,y);

      	w = hiscWidth ;
      	// HI-SCORE is centered at four fifths of the board, and SCORE is right-aligned beneath it.
      	x = boardWidth*4/5 - w/2;
      	l = scoreWidth; 
      	g.DrawString("HI-SCORE",font,myBrush, x , 0);
      	g.DrawString("SCORE" ,font, myBrush,x + (w-l) , y);
      	
      	// Both score values right-align against the board's right edge.
      	x = boardWidth ;
      	w = getWidth(g,""+hiScore);
      	l = getWidth(g,""+p.Score);
      	g.DrawString(""+hiScore,font,myBrush,  x - w  ,   0     );
      	g.DrawString(""+p.Score,font,myBrush,  x - l  ,   y     );
      	
      	w = timeWidth ;
      	l = getWidth(g,""+manager.GameTimer);
      	// TIME sits one and a half label widths left of seven tenths of the board.
      	x = boardWidth*3/5 - w + boardWidth/10 - w/2;
       	// Red is chosen last, so only TIME and its value turn red below 100.
       	if(manager.GameTimer<100){myBrush=brushR; } 
      	g.DrawString("TIME" ,font,myBrush, x ,0    );
      	g.DrawString(""+manager.GameTimer,font,myBrush, x +(w-l) , y      ); 
      	
      }//draw()
      public void Dispose(){
      }
	} //ScoreBoard 
}
