/*
 * Checks PanelControlPro's painting of its gradient and solid fill, background image sizing,
 * border inset and width, and corner shapes. It also checks that a colour change triggers a
 * repaint, that the toolbox icon is embedded, and one designer serialization rule. Render applies
 * each test's setup to a control placed in a lime parent and returns what it draws. AssertNear
 * compares colours loosely where blending is expected, and ParentShowsInCorners reports which
 * corners were left unpainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Pro = PanelControlPro.PanelControlPro;

namespace Tests
{
	// Each test renders a 100x80 panel, on a lime parent, into a bitmap and reads its pixels.
	public class PanelControlProTests
	{
		/// <summary>
		/// Doubles as a marker: any pixel of this colour was not painted by the panel. Pixels are
		/// compared through ToArgb because a bitmap pixel never equals the named Color.Lime as a
		/// Color value.
		/// </summary>
		static readonly Color Parent = Color.Lime;

		[Fact]
		public void ToolboxIconIsEmbedded()
		{
			// An attribute built from the type alone looks for a bitmap resource named after that
			// type in its assembly.
			Assert.NotNull(new ToolboxBitmapAttribute(typeof(Pro)).GetImage(typeof(Pro)));
		}

		[Fact]
		public void GradientRunsFromBackcolor1ToBackcolor2InItsDirection()
		{
			Bitmap b = Render(p => { p.Backcolor1 = Color.Red; p.Backcolor2 = Color.Blue; });
			AssertNear(Color.Red, b.GetPixel(5, 5));
			AssertNear(Color.Blue, b.GetPixel(94, 74));
			b = Render(p => { p.Backcolor1 = Color.Red; p.Backcolor2 = Color.Blue; p.BackcolorGradient = LinearGradientMode.Vertical; });
			// Under Vertical the lower-left pixel reaches Backcolor2, while a left-to-right run
			// would leave it near red.
			AssertNear(Color.Blue, b.GetPixel(5, 74));
		}

		[Fact]
		public void SolidFillUsesTheControlsBackColor()
		{
			Bitmap b = Render(p => { p.UseGradient = false; p.BackColor = Color.Gold; });
			// A solid fill has no blending, so an exact match is expected here.
			Assert.Equal(Color.Gold.ToArgb(), b.GetPixel(50, 40).ToArgb());
			// A new colour at runtime asks for a repaint.
			var shown = new Pro { UseGradient = false };
			// Without a handle, Invalidate does nothing and the Invalidated event would never
			// fire.
			shown.CreateControl();
			bool invalidated = false;
			shown.Invalidated += (s, e) => invalidated = true;
			shown.BackColor = Color.Gold;
			Assert.True(invalidated);
		}

		[Fact]
		public void BackgroundImageIsStretchedUnderFitAndTiledUnderOriginal()
		{
			// A 20x10 picture, red on the left half and blue on the right.
			var picture = new Bitmap(20, 10);
			using (Graphics g = Graphics.FromImage(picture)) {
				g.Clear(Color.Blue);
				g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
			}
			Bitmap b = Render(p => p.BackgroundImage = picture);
			// With the default mode, the 20-pixel picture is stretched across 100 pixels, so its
			// halves meet at x=50: x=35 reads red and x=65 reads blue.
			AssertNear(Color.Red, b.GetPixel(35, 40));
			AssertNear(Color.Blue, b.GetPixel(65, 40));
			b = Render(p => { p.BackgroundImage = picture; p.ImageSizeMode = Pro.ImageSizeModeEnum.Original; });
			// Tiled at its own 20-pixel width, x=25 falls at 5 within a tile (red) and x=35 falls
			// at 15 (blue).
			AssertNear(Color.Red, b.GetPixel(25, 40));
			AssertNear(Color.Blue, b.GetPixel(35, 40));
		}

		[Fact]
		public void BorderIsDrawnAtItsInsetColourAndWidth()
		{
			Action<Pro> border = p => { p.BorderColor = Color.Magenta; p.BorderXOffset = 6; p.BorderYOffset = 4; };
			Bitmap b = Render(border);
			// The left edge sits at x=6, the right edge at 100-6-1=93 and the bottom at 80-4-1=75,
			// while x=3, outside the inset, shows the parent.
			Assert.Equal(new[] { Parent, Color.Magenta, Color.Magenta, Color.Magenta }.Select(c => c.ToArgb()),
				new[] { b.GetPixel(3, 40), b.GetPixel(6, 40), b.GetPixel(93, 40), b.GetPixel(50, 75) }.Select(c => c.ToArgb()));
			// x=8 is two pixels inside the left edge: clear at the default width, but covered once
			// the width is 5.
			Assert.NotEqual(Color.Magenta.ToArgb(), b.GetPixel(8, 40).ToArgb());
			Assert.Equal(Color.Magenta.ToArgb(), Render(p => { border(p); p.BorderWidth = 5; }).GetPixel(8, 40).ToArgb());
			// A width of 0 still draws a border; None draws none.
			Assert.Equal(Color.Magenta.ToArgb(), Render(p => { border(p); p.BorderWidth = 0; }).GetPixel(6, 40).ToArgb());
			Assert.NotEqual(Color.Magenta.ToArgb(), Render(p => { border(p); p.BorderStyle = Pro.BorderStyleEnum.None; }).GetPixel(6, 40).ToArgb());
			// The designer keeps an offset of 1, which differs from the real default of 2.
			Assert.True(TypeDescriptor.GetProperties(typeof(Pro))["BorderXOffset"].ShouldSerializeValue(new Pro { BorderXOffset = 1 }));
		}

		[Fact]
		public void CornersFollowCornerStyleAllAndTheRadius()
		{
			// Sets each corner to Arc without touching CornerStyleAll, and the first assertion
			// shows that under the default CornerStyleAll these settings leave every corner
			// square.
			Action<Pro> eachArc = p => {
				p.CornerStyleUpperLeft = p.CornerStyleUpperRight = p.CornerStyleLowerLeft = p.CornerStyleLowerRight = Pro.CornerStyleEnum.Arc;
			};
			// Upper-left, upper-right, lower-right, lower-left: true where the parent shows through.
			Assert.Equal(new[] { false, false, false, false }, ParentShowsInCorners(Render(eachArc)));
			Assert.Equal(new[] { true, true, true, true }, ParentShowsInCorners(Render(p => p.CornerStyleAll = Pro.CornerStyleAllEnum.AllArc)));
			// In the order upper-left, upper-right, lower-right, lower-left, only the two corners
			// set to Arc are cut away.
			Assert.Equal(new[] { true, false, true, false }, ParentShowsInCorners(Render(p => {
				p.CornerStyleAll = Pro.CornerStyleAllEnum.AllIndividual;
				p.CornerStyleUpperLeft = p.CornerStyleLowerRight = Pro.CornerStyleEnum.Arc;
			})));
			// With a radius of 40 the curve cuts past (6,6), so the parent shows there, but with a
			// radius of 10 that pixel stays painted.
			Func<int, Color> nearCorner = radius => Render(p => {
				p.CornerStyleAll = Pro.CornerStyleAllEnum.AllArc;
				p.CornerXRadius = p.CornerYRadius = radius;
			}).GetPixel(6, 6);
			Assert.Equal(Parent.ToArgb(), nearCorner(40).ToArgb());
			Assert.NotEqual(Parent.ToArgb(), nearCorner(10).ToArgb());
		}

		static bool[] ParentShowsInCorners(Bitmap b)
		{
			return new[] { b.GetPixel(3, 3), b.GetPixel(96, 3), b.GetPixel(96, 76), b.GetPixel(3, 76) }
				.Select(c => c.ToArgb() == Parent.ToArgb()).ToArray();
		}

		static Bitmap Render(Action<Pro> setup)
		{
			// The lime parent is what shows in the rendered bitmap wherever the panel leaves
			// pixels unpainted.
			var parent = new Panel { BackColor = Parent, Size = new Size(100, 80) };
			var panel = new Pro { Size = parent.Size };
			parent.Controls.Add(panel);
			setup(panel);
			var bitmap = new Bitmap(100, 80);
			// Renders the control without showing any form.
			panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
			return bitmap;
		}

		static void AssertNear(Color expected, Color actual)
		{
			// The summed channel difference must stay under 60 to allow for gradient and scaling
			// blends; for example, (240,10,10) against red gives 15+10+10=35, which passes.
			Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 60,
				"expected about " + expected + ", got " + actual);
		}
	}
}
