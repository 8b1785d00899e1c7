/*
 * Builds a white 560x200 form holding three PanelControlPro panels, each 170x180, set out left to
 * right with 15-pixel gaps, and runs it as the application's window. Each panel is configured
 * through an object initializer before it is added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pro = PanelControlPro.PanelControlPro;

namespace Example
{
	// A form with three PanelControlPro panels: a rounded gradient one, a solid one with
	// individual corners, and one filled with a picture drawn in code.
	static class Program
	{
		/// <summary>
		/// Windows Forms expects the UI thread to run in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			var form = new Form { Text = "PanelControlPro", ClientSize = new Size(560, 200), BackColor = Color.White };

			form.Controls.Add(new Pro {
				Bounds = new Rectangle(10, 10, 170, 180), CornerStyleAll = Pro.CornerStyleAllEnum.AllArc,
				Backcolor1 = Color.Gold, Backcolor2 = Color.OrangeRed, BorderWidth = 3 });

			form.Controls.Add(new Pro {
				Bounds = new Rectangle(195, 10, 170, 180), UseGradient = false, BackColor = Color.LightSeaGreen,
				CornerStyleAll = Pro.CornerStyleAllEnum.AllIndividual,
				CornerStyleUpperLeft = Pro.CornerStyleEnum.Arc,
				CornerStyleLowerRight = Pro.CornerStyleEnum.Arc, BorderColor = Color.DarkGreen });

			// The Graphics is disposed after drawing, but the bitmap is kept because the third
			// panel uses it as its background image.
			var picture = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(picture)) {
				g.Clear(Color.SkyBlue);
				g.FillEllipse(Brushes.Yellow, 5, 5, 30, 30);
			}
			form.Controls.Add(new Pro {
				Bounds = new Rectangle(380, 10, 170, 180), BackgroundImage = picture,
				ImageSizeMode = Pro.ImageSizeModeEnum.Original, BorderStyle = Pro.BorderStyleEnum.None });

			// Blocks until the form is closed.
			Application.Run(form);
		}
	}
}
