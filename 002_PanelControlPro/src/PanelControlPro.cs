/*
 * A Panel that paints its own background as one closed outline whose corners can each be square or
 * rounded. The outline is filled with an image, a two-color gradient or a solid color, and may be
 * stroked with a border. Each style setter stores its value in a private field and calls Refresh,
 * which repaints at once. OnPaintBackground rebuilds the outline with calculatePath on every
 * paint, so the shape always follows the current size and settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace PanelControlPro
{
    [ToolboxBitmapAttribute(typeof(PanelControlPro))]
    public class PanelControlPro : System.Windows.Forms.Panel
	{

		#region "Style-Variables" 
		/// <summary>
		/// Used only when no background image is set: true fills with the Backcolor1 to Backcolor2
		/// gradient, false fills with xBackcolor.
		/// </summary>
		private bool xUseGradient = true;
		private Color xBackcolor = Color.LightBlue;
		/// <summary>
		/// When not null, the image fill takes precedence over both the gradient and the solid
		/// color.
		/// </summary>
		private Image xBackgroundImage = null;
		private ImageSizeModeEnum xImageSizeMode = ImageSizeModeEnum.Fit;
		private Color xBackcolor1 = Color.CornflowerBlue;
		private Color xBackcolor2 = Color.Navy;
		private LinearGradientMode xBackcolorGradient = LinearGradientMode.ForwardDiagonal;
		/// <summary>
		/// Inset of the outline from the control's edges, applied on the left and right (X) and on
		/// the top and bottom (Y).
		/// </summary>
		private int xBorderXOffset = 2;
		private int xBorderYOffset = 2;
		/// <summary>
		/// The BorderWidth setter raises any value below 1 to 1, so through the property the border
		/// can be hidden only with BorderStyle None.
		/// </summary>
		private int xBorderWidth = 1;
		private BorderStyleEnum xBorderStyle = BorderStyleEnum.FixedSingle;
		private Color xBorderColor = Color.Black;
		private CornerStyleEnum xCornerStyleUpperLeft = CornerStyleEnum.Rectangle;
		private CornerStyleEnum xCornerStyleUpperRight = CornerStyleEnum.Rectangle;
		private CornerStyleEnum xCornerStyleLowerLeft = CornerStyleEnum.Rectangle;
		private CornerStyleEnum xCornerStyleLowerRight = CornerStyleEnum.Rectangle;
		/// <summary>
		/// Overrides the four per-corner styles unless it is AllIndividual.
		/// </summary>
		private CornerStyleAllEnum xCornerStyleAll = CornerStyleAllEnum.AllRectangle;
		/// <summary>
		/// These are the width and height of the arc's bounding box, so 40 gives a curve of radius
		/// 20. For square corners they set the length of the two straight legs.
		/// </summary>
		private int xCornerXRadius = 40;
        private int xCornerYRadius = 40;
		#endregion

		#region "Style-Enums" 
		public enum BorderStyleEnum
		{
			None,
			FixedSingle
		}
		public enum ImageSizeModeEnum
		{
			Original,
			Fit
		}
		public enum CornerStyleEnum
		{
			Rectangle,
			Arc
		}
		public enum CornerStyleAllEnum
		{
			AllRectangle,
			AllArc,
			AllIndividual
		}
		#endregion

		#region " VS Generated Code "

		/// <summary>
		/// The style flags make the control paint itself double-buffered and repaint on resize.
		/// Setting the base BackColor to Transparent lets base.OnPaintBackground show the parent
		/// behind the area outside the outline.
		/// </summary>
		public PanelControlPro() : base()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();
			//Add any initialization after the InitializeComponent() call
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle (ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.BackColor = Color.Transparent;
		}

		//Control remarks override to dispose the component
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
		}	

		#endregion

		#region "OnPaintEvents" 
		
		/// <summary>
		/// Draws the whole control: first the base background, then the fill clipped to the
		/// outline, then the border along the same outline.
		/// </summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{	
			// Must run first so the transparent base background is laid down before the shape is
			// drawn on top of it.
			base.OnPaintBackground(e); 

			// Smooths the arc corners and diagonal gradient edges.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			LinearGradientBrush lbrush;
			RectangleF rec = new RectangleF(0, 0, this.Width, this.Height);
			
			// The gradient spans the whole control rather than just the outline. It is created
			// even when unused and disposed at the end.
			lbrush = new LinearGradientBrush(rec, this.xBackcolor1, this.xBackcolor2, this.xBackcolorGradient);

			GraphicsPath path = calculatePath();

			if(xBackgroundImage == null){
				if(xUseGradient){
					e.Graphics.FillPath(lbrush, path);
				}else{
					// this.BackColor resolves to the shadowing property, so this is xBackcolor,
					// not the transparent base color.
					SolidBrush sbrush = new SolidBrush(this.BackColor);
					e.Graphics.FillPath(sbrush, path);
					sbrush.Dispose();
				}
			}else{
				TextureBrush tbrush = new TextureBrush(xBackgroundImage);
				// Fit scales the tiled texture so one copy covers the control. For example, a
				// 200x100 panel with a 50x50 image gives factors 4 and 2. Original tiles the image
				// at its native size from the control's origin.
				if(xImageSizeMode == ImageSizeModeEnum.Fit){
					double lfaktorX = (double)this.Width / xBackgroundImage.Width;
					double lfaktorY = (double)this.Height / xBackgroundImage.Height;
					tbrush.ScaleTransform(Convert.ToSingle(lfaktorX), Convert.ToSingle(lfaktorY));
				}
				e.Graphics.FillPath(tbrush, path);
				tbrush.Dispose();
			}

			switch(xBorderStyle){
				case BorderStyleEnum.FixedSingle:
					if(xBorderWidth > 0){
						// The pen is centered on the outline, so half its width falls outside; the
						// default 2-pixel offsets keep a 1-pixel border fully inside the control.
						using(Pen pen = new Pen(xBorderColor, xBorderWidth)) e.Graphics.DrawPath(pen, path);
					}
					break;
				case BorderStyleEnum.None:
					break;
			}
			lbrush.Dispose();
			path.Dispose();
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			// Repaints the whole control after a size change, because the outline depends on Width
			// and Height.
			Invalidate();
		}

		#endregion

		#region "Subs" 

		/// <summary>
		/// Builds a single clockwise figure: upper-left, upper-right, lower-right, then lower-left.
		/// Each corner is either a quarter arc or two lines meeting at a right angle. GraphicsPath
		/// joins consecutive segments with straight lines, and these form the edges. The caller
		/// must dispose the returned path.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath calculatePath()
		{
			System.Drawing.Rectangle lRec = 	 new Rectangle();
			bool lDrawUpperLeftArc = false;
			bool lDrawLowerLeftArc = false;
			bool lDrawUpperRightArc = false;
			bool lDrawLowerRightArc = false;

			System.Drawing.Drawing2D.GraphicsPath gPath = 	new System.Drawing.Drawing2D.GraphicsPath();

			// & binds tighter than ||, so a corner is an arc when CornerStyleAll is AllArc, or
			// when it is AllIndividual and that corner's own style is Arc. AllRectangle always
			// gives lines.
			lDrawUpperLeftArc = this.xCornerStyleUpperLeft == CornerStyleEnum.Arc & this.xCornerStyleAll == CornerStyleAllEnum.AllIndividual || this.xCornerStyleAll == CornerStyleAllEnum.AllArc;
			lDrawUpperRightArc = this.xCornerStyleUpperRight == CornerStyleEnum.Arc & this.xCornerStyleAll == CornerStyleAllEnum.AllIndividual || this.xCornerStyleAll == CornerStyleAllEnum.AllArc;
			lDrawLowerLeftArc = this.xCornerStyleLowerLeft == CornerStyleEnum.Arc & this.xCornerStyleAll == CornerStyleAllEnum.AllIndividual || this.xCornerStyleAll == CornerStyleAllEnum.AllArc;
			lDrawLowerRightArc = this.xCornerStyleLowerRight == CornerStyleEnum.Arc & this.xCornerStyleAll == CornerStyleAllEnum.AllIndividual || this.xCornerStyleAll == CornerStyleAllEnum.AllArc;

			gPath.StartFigure();
  
			//  Upper-left border:
			if(lDrawUpperLeftArc){
				lRec = new Rectangle(this.xBorderXOffset, this.xBorderYOffset, this.xCornerXRadius, this.xCornerYRadius);
				// Sweeps from 180 to 270 degrees, from the left side of the box to its top.
				gPath.AddArc(lRec, 180, 90);
			}else{
				// Runs up the left edge to the corner and then along the top. These are the same
				// endpoints the arc would use, so the joining edges stay identical.
				gPath.AddLine(this.xBorderXOffset, this.xBorderYOffset + this.xCornerYRadius,this.xBorderXOffset,this.xBorderYOffset);
				gPath.AddLine(this.xBorderXOffset,this.xBorderYOffset,this.xBorderXOffset + this.xCornerXRadius, this.xBorderYOffset);
			}

			//  Upper-right border:
			if(lDrawUpperRightArc){
				// The -1 puts the right edge on the last pixel column. For example, with Width
				// 200, offset 2 and radius 40, the box starts at x=157 and ends at 197 = 200-2-1.
				lRec = new Rectangle(this.Width - this.xCornerXRadius - this.xBorderXOffset - 1, this.xBorderYOffset, this.xCornerXRadius, this.xCornerYRadius);
				gPath.AddArc(lRec, 270, 90);
			}else{
				gPath.AddLine(this.Width - this.xCornerXRadius - this.xBorderXOffset - 1, this.xBorderYOffset, this.Width - this.xBorderXOffset - 1, this.xBorderYOffset);
				gPath.AddLine(this.Width - this.xBorderXOffset - 1, this.xBorderYOffset, this.Width - this.xBorderXOffset - 1, this.xBorderYOffset + this.xCornerYRadius);
			}

			//  Lower-right border:
			if(lDrawLowerRightArc){
				lRec = new Rectangle(this.Width - this.xCornerXRadius - this.xBorderXOffset - 1, this.Height - this.xCornerYRadius - this.xBorderYOffset - 1, this.xCornerXRadius, this.xCornerYRadius);
				// 360 is the same angle as 0, so this sweeps from the right side of the box down
				// to its bottom.
				gPath.AddArc(lRec, 360, 90);
			}else{
				// Mirrors the arc's endpoints: down the right edge to the corner, then left along
				// the bottom. The -1 keeps the bottom edge on the last visible row.
				gPath.AddLine(this.Width - this.xBorderXOffset - 1, this.Height - this.xBorderYOffset - this.xCornerYRadius-1,this.Width - this.xBorderXOffset - 1, this.Height - this.xBorderYOffset - 1);
				gPath.AddLine(this.Width - this.xBorderXOffset - 1, this.Height - this.xBorderYOffset - 1,this.Width - this.xBorderXOffset - this.xCornerXRadius -1, this.Height - this.xBorderYOffset - 1);
			}

			//  Lower-left border:
			if(lDrawLowerLeftArc){
				lRec = new Rectangle(this.xBorderXOffset, this.Height -this.xCornerYRadius - this.xBorderYOffset - 1, this.xCornerXRadius, this.xCornerYRadius);
				// Sweeps from the bottom of the box (90) to its left side (180).
				gPath.AddArc(lRec, 90, 90);
			}else{
				gPath.AddLine(this.xBorderXOffset + this.xCornerXRadius, this.Height - this.xBorderYOffset - 1,this.xBorderXOffset, this.Height - this.xBorderYOffset-1);
				gPath.AddLine(this.xBorderXOffset, this.Height - this.xBorderYOffset-1, this.xBorderXOffset,this.Height - this.xBorderYOffset - this.xCornerYRadius-1);
			}
			
			// Closing the figure adds the final straight line back to the start, which forms the
			// left edge.
			gPath.CloseFigure();
			return gPath;
		}		

		#endregion

		#region "Properties" 

		#region "Style-Properties" 
		/// <summary>
		/// Shadows Control.BackColor. The base color stays Transparent, and this value is used only
		/// for the solid fill.
		/// </summary>
		[Description("Gets or sets the mode of displaying the background."), Category("Appearance"), DefaultValue(typeof(Color),"LightBlue"), Browsable(true)]
		public new Color BackColor {
			get { return this.xBackcolor; }
			set { this.xBackcolor = value; base.Refresh(); }
		}
		/// <summary>
		/// Shadows Panel.BorderStyle. The base panel's border is left unchanged, and only the
		/// custom outline stroke reads this value.
		/// </summary>
		[Category("Appearance"), Browsable(true), DefaultValue(typeof(BorderStyleEnum), "FixedSingle"), Description("Gets or sets the style of the border.")]
		public new BorderStyleEnum BorderStyle {
			get { return this.xBorderStyle; }
			set { this.xBorderStyle = value; base.Refresh(); }
		}
		/// <summary>
		/// Shadows the base property and is never passed to the base class, so the image is drawn
		/// only through the texture brush clipped to the outline.
		/// </summary>
		[Browsable(true), Description("Gets or sets the image that is used as the background."), DefaultValue(typeof(Image), ""), Category("Appearance")]
		public new Image BackgroundImage {
			get { return this.xBackgroundImage; }
			set { this.xBackgroundImage = value; base.Refresh(); }
		}
		[Description("Gets or sets the image´s size mode."), DefaultValue(typeof(ImageSizeModeEnum), "Fit"), Browsable(true), Category("Appearance")]
		public ImageSizeModeEnum ImageSizeMode {
			get { return this.xImageSizeMode; }
			set { this.xImageSizeMode = value; base.Refresh(); }
		}
		[Description("Gets or sets the mode of displaying the background."), Category("Appearance"), DefaultValue(typeof(bool),"True"), Browsable(true)]
		public bool UseGradient {
			get { return this.xUseGradient; }
			set { this.xUseGradient = value; base.Refresh(); }
		}
		[DefaultValue(typeof(Color), "CornflowerBlue"), Browsable(true), Category("Appearance"), Description("Gets or sets the background color for the control, the gradient brush starts with.")]
		public Color Backcolor1
		{
			get { return this.xBackcolor1; }
			set { this.xBackcolor1 = value; base.Refresh(); }
		}
		[DefaultValue(typeof(Color), "Navy"), Browsable(true), Category("Appearance"), Description("Gets or sets the background color for the control, the gradient brush ends with.")]
		public Color Backcolor2
		{
			get { return this.xBackcolor2; }
			set { this.xBackcolor2 = value; base.Refresh(); }
		}
		[Description("Gets or sets the gradient style of the panels background."), Category("Appearance"), DefaultValue(typeof(LinearGradientMode), "ForwardDiagonal"), Browsable(true)]
		public LinearGradientMode BackcolorGradient {
			get { return this.xBackcolorGradient; }
			set { this.xBackcolorGradient = value; base.Refresh(); }
		}
		[Description("Gets or sets the border color for the control."), DefaultValue(typeof(Color), "Black"), Browsable(true), Category("Appearance")]
		public Color BorderColor {
			get { return this.xBorderColor; }
			set { this.xBorderColor = value; base.Refresh(); }
		}
		[Browsable(true), Category("Appearance"), Description("Gets or sets the width of the border."), DefaultValue(typeof(int), "1")]
		public int BorderWidth {
			get { return this.xBorderWidth; }
			// Values of zero or below are stored as 1. For example, setting -3 yields a 1-pixel
			// border.
			set { 
					this.xBorderWidth = value;
					if(this.xBorderWidth <= 0) this.xBorderWidth = 1;
					base.Refresh();
				}
		}
		[Category("Appearance"), Description("Gets or sets the CornerStyle."), Browsable(true), DefaultValue(typeof(CornerStyleEnum), "Rectangle")]
		public CornerStyleEnum CornerStyleUpperLeft {
			get { return this.xCornerStyleUpperLeft; }
			set { this.xCornerStyleUpperLeft = value; base.Refresh(); }
		}
		[Description("Gets or sets the CornerStyle."), Category("Appearance"), Browsable(true), DefaultValue(typeof(CornerStyleEnum), "Rectangle")]
		public CornerStyleEnum CornerStyleUpperRight {
			get { return this.xCornerStyleUpperRight; }
			set { this.xCornerStyleUpperRight = value; base.Refresh(); }
		}
		[Description("Gets or sets the CornerStyle."), Category("Appearance"), Browsable(true), DefaultValue(typeof(CornerStyleEnum), "Rectangle")]
		public CornerStyleEnum CornerStyleLowerLeft {
			get { return this.xCornerStyleLowerLeft; }
			set { this.xCornerStyleLowerLeft = value; base.Refresh(); }
		}
		[DefaultValue(typeof(CornerStyleEnum), "Rectangle"), Browsable(true), Category("Appearance"), Description("Gets or sets the CornerStyle.")]
		public CornerStyleEnum CornerStyleLowerRight {
			get { return this.xCornerStyleLowerRight; }
			set { this.xCornerStyleLowerRight = value; base.Refresh(); }
		}
		/// <summary>
		/// AllArc and AllRectangle override the four per-corner properties; only AllIndividual lets
		/// them take effect.
		/// </summary>
		[Description("Gets or sets the CornerStyle of all corners."), Browsable(true), Category("Appearance"), DefaultValue(typeof(CornerStyleAllEnum), "AllRectangle")]
		public CornerStyleAllEnum CornerStyleAll {
			get { return this.xCornerStyleAll; }
			set { this.xCornerStyleAll = value; base.Refresh(); }
		}
		/// <summary>
		/// Not validated. Values larger than the panel make the corner segments overlap.
		/// </summary>
		[Browsable(true), Category("Appearance"), DefaultValue(typeof(int), "40"), Description("Gets or sets the x-radius for drawing an arc-corner.")]
		public int CornerXRadius {
			get { return this.xCornerXRadius; }
			set { this.xCornerXRadius = value; base.Refresh(); }
		}
		[Description("Gets or sets the y-radius for drawing an arc-corner."), Category("Appearance"), DefaultValue(typeof(int), "40"), Browsable(true)]
		public int CornerYRadius {
			get { return this.xCornerYRadius; }
			set { this.xCornerYRadius = value; base.Refresh(); }
		}
		/// <summary>
		/// Moves the whole outline inward, and the border with it. Changing it also changes how
		/// much of the parent shows around the shape.
		/// </summary>
		[Category("Appearance"), Browsable(true), Description("Gets or sets the x-offset of the border."), DefaultValue(typeof(int), "2")]
		public int BorderXOffset {
			get { return this.xBorderXOffset; }
			set { this.xBorderXOffset = value; base.Refresh(); }
		}
		[Category("Appearance"), Description("Gets or sets the y-offset of the border."), Browsable(true), DefaultValue(typeof(int), "2")]
		public int BorderYOffset {
			get { return this.xBorderYOffset; }
			set { this.xBorderYOffset = value; base.Refresh(); }
		}
		
		#endregion

		#endregion

		
		
	}
}
