/*
 * Provides a lightweight drawable that holds a world position, size, facing and opacity and
 * renders as a bitmap, text or filled rectangle depending on its mode. Sprites queue themselves
 * through DrawEntry on a ScreenManager shared by every instance, which then calls Draw with a
 * Graphics. Draw converts world coordinates to screen pixels using the manager's scroll offsets
 * and DrawX/DrawY scale. It uses only the cached draw size, so SetSize must run after the scale is
 * known.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace mylib {//中心座標基準の簡便なスプライト 
  public class Sprite {
    public const int BitmapMode=0;
    public const int TextMode =1;
    public const int RectMode =2;
    private string text;
    private string currentBitmapName;
    private Image  face;
    /// <summary>
    /// Static, so the last manager passed to the constructor or to Manager replaces it for every
    /// sprite.
    /// </summary>
    private static ScreenManager manager;
    public double Width{get{return width;}}
    public double Height{get{return height;}}
    private double x=0;
    private double y=0;
    private double z=0;
    private double width=32; 
    private double height=32;
    /// <summary>
    /// Stays 32 until SetSize scales it.
    /// </summary>
    private double drawWidth=32; //描画用の内部サイズ 
    private double drawHeight=32;//描画用の内部サイズ 
    public  double rotate=0.00;
    private bool flipV = false;
    private bool flipH = false;	
    private double opacity = 1;
    private static Font defaultFont;
    private static Brush defaultBrush;
    private static Color defaultColor;
    private Font drawFont;
    private Brush drawBrush;
    private Color drawColor;
    private bool visible = false;
    private int alive = -1;
    public int mode=BitmapMode;
    private int currentBitmapID= 0;
    ColorMatrix colorMatrix;
    ImageAttributes imageAttributes;
    public Sprite(ScreenManager e,double xx,double yy){
      manager = e;
      alive = 1;
      // IDs come from one static counter, so each sprite gets a distinct, increasing number.
      id = idcnt++;
      x = xx;
      y = yy;
    }
    public Sprite(){
        id = idcnt++;
        alive = 1;
        x=0;
        y=0;
        z=0;
	}
	 public Sprite(double xx,double yy,double zz){
	 	id = idcnt++;
        alive = 1;
        x=xx;
        y=yy;
        z=zz;
	 }
	 static int idcnt=0;
	 int id=0;
	 public static ScreenManager Manager{
	   set{
	     manager = value;
	     // The default font is built only once, sized to a twentieth of the screen height.
	     if(defaultFont == null){
	       defaultFont = new Font("ＭＳ ゴシック",
	         (float)(manager.ScreenHeight/20),FontStyle.Bold);
	       defaultColor = Color.White;
	       defaultBrush = Brushes.White;
	     }
	   }
	 }
	 public int ID{get{return id;}}
	 public double X { get{ return x;} set{x = value;} 	}
	 public double Y { get{ return y;} set{y = value;} 	}
	 public double Z { get{ return z;} set{z = value;} 	}
    public double Rotate {get{ return rotate;}set{ rotate = value;}}
    public double Opacity{
      get{ return opacity;}
      set{
		  // The matrix is built lazily on the first real change: identity color channels, with
		  // Matrix33 scaling alpha to the requested opacity. Because opacity starts at 1, setting
		  // it to 1 first creates nothing, and Draw takes the opaque path anyway.
		  if(opacity != value){
		   opacity = value;
		   if(colorMatrix==null)
		   {
		    colorMatrix = new ColorMatrix();
		    colorMatrix.Matrix00 = 1.0f;
		    colorMatrix.Matrix11 = 1.0f;
		    colorMatrix.Matrix22 = 1.0f;
		    colorMatrix.Matrix44 = 1.0f;
		   }
		   colorMatrix.Matrix33 = (float)value;
		   if(imageAttributes==null){
		      imageAttributes = new ImageAttributes();
		   }
		imageAttributes.SetColorMatrix(colorMatrix);
		   } 
		}
    }
    public bool       Visible{get{return visible;}set{visible = value;}}
    public bool       FlipV{get{return flipV;}set{flipV = value;}}
    public bool       FlipH{get{return flipH;}set{flipH = value;}}
    public int		 Alive{ get{ return alive; } set{ alive  = value; } } 
    public int		 Mode{ get { return mode;}}
    public string Text{ 
    	get{ return text;}
    	// Assigning text switches to text mode; Face, BitmapID and BitmapImageName switch back to
    	// bitmap mode. Rectangle mode can be chosen only through the public mode field.
    	set{ text = value; mode = TextMode;}
    }
    public static Font DefaultFont{ get { return defaultFont; } set{ defaultFont=value;} }
    public static Color DefaultColor{ get { return defaultColor; } set{ defaultColor=value;defaultBrush=new SolidBrush(value);} }
    public static Brush DefaultBrush{ get {return defaultBrush;}  set{defaultBrush=value;} }
    public Font Font{ get { return drawFont; } set{ drawFont=value;} }
    public int BitmapID{ get{ return currentBitmapID; } set{ face = manager.GetImageData(value); currentBitmapName= manager.GetImageName(value); currentBitmapID = value;mode=BitmapMode;}}
    public string BitmapImageName{get{return currentBitmapName;}set{currentBitmapID=manager.GetImageID(value); face = manager.GetImageData(currentBitmapID);
     currentBitmapName = value; mode=BitmapMode;}}
    /// <summary>
    /// Each assignment allocates a new SolidBrush.
    /// </summary>
    public Color Color{get{return this.drawColor;}set{drawColor = value; drawBrush = new SolidBrush(value);}}
    public Brush Brush{get{return this.drawBrush;}set{drawBrush = value;}}   
  public Image Face{
       get{return face;}
      set{face = value;mode=BitmapMode;}
   }                        
    public void SetSize(){
    	drawWidth = width * manager.DrawX;
    	drawHeight= height* manager.DrawY;
    }
    public void SetSize(double ww,double hh){
    	// Negative values keep the current size, so SetSize(-1, 20) changes only the height.
    	if(ww >=0){width=ww;}
    	if(hh >=0){height=hh;}
    	drawWidth = width * manager.DrawX;
    	drawHeight= height* manager.DrawY;
   }
    public void MoveTo(double xx,double yy,double zz){
        x = xx;
        y = yy;
        z = zz;
    }
    public void MoveTo(double xx,double yy){
        MoveTo(xx,yy,z);
    }
    public bool DrawEntry(){
      return manager.DrawEntry(this);
    }
    public int Draw(Graphics g){
      if(!visible){return -1;}
      if(alive<0){return -1;}
	  double rX = x - manager.ScrollLeft;
	  double rY = y - manager.ScrollTop;
	// Example: x 300 with ScrollLeft 256 and DrawX 2 gives 88 screen pixels; the point is the left
	// edge of the drawing.
	double sX = (rX)*manager.DrawX ;
	double sY = (rY)*manager.DrawY;
	double dX = drawWidth;
	double dY = drawHeight;
	if(mode == TextMode){ //text 
		Font f = (drawFont != null) ? drawFont : defaultFont;
		Brush b= (drawBrush!= null) ? drawBrush: defaultBrush;
		g.DrawString(text,f,b,(float)(sX),(float)(sY));
	}else if(mode == RectMode){ //Rect 
		Brush b= (drawBrush != null) ? drawBrush : defaultBrush;
		g.FillRectangle(b,(float)(sX),(float)(sY),(float)(dX),(float)(dY));
	}else if(mode == BitmapMode){ //Bitmap
		if(face != null){
			// Mirroring moves the start to the far edge and negates the size, so the image is
			// drawn backward.
			if(flipH){sX += dX;dX *= -1;} //右端描画起点に来、横サイズを逆転
			if(flipV){sY += dY;dY *= -1;}
			//半透明描画
			if(opacity >=1){
				//Graphics by opaque
				g.DrawImage(this.face,
				 (int)Math.Round(sX),
				 (int)Math.Round(sY),
				 (int)Math.Ceiling(dX),
				 (int)Math.Ceiling(dY)
				 );
			}else{
				//Graphics by transparent mode
				Rectangle ocRect = new Rectangle((int)Math.Round(sX),
				 (int)Math.Round(sY),
				 (int)Math.Ceiling(dX),
				 (int)Math.Ceiling(dY));
				 // Below full opacity, the whole image is stretched into the target rectangle
				 // through the alpha matrix set by Opacity.
				 g.DrawImage(face,ocRect,0,0,face.Width,face.Height,GraphicsUnit.Pixel,imageAttributes);
			}
      	}
      }
		// Returns 1 even when a bitmap sprite has no image; -1 only when it is hidden or dead.
		return 1;
    } //draw
    public int Kill(){//死亡対応の準備
		// Leaves alive unchanged; hiding the sprite is what keeps Draw from drawing it.
		visible = false;//隠す	
		face = null;
		text = null;
		currentBitmapName = null;
		drawFont          = null;
		drawBrush         = null;
		// Forces a full garbage collection each time a sprite is killed.
		System.GC.Collect();
      return -1;
    } //Kill  
  } //Sprite 
} //namespace mylib
