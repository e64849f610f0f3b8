using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;

namespace PocketFENVALIN
{
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private Bitmap bmpOff;
		private Graphics gxOff;
		private Bitmap bike;
		private Bitmap bkrnd;
		private ImageAttributes attrib;
		private Timer timer;
		private int bikeX;
		private System.Windows.Forms.PictureBox picSplash;

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			picSplash.MouseUp += new MouseEventHandler(this.picSplash_MouseUp);

			bike = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("PocketFENVALIN.resources.bike1.PNG"));
			bkrnd = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("PocketFENVALIN.resources.logo.PNG"));
			attrib = new ImageAttributes();
			// The bike's top-left pixel colour is drawn as transparent, so that corner must hold
			// the background colour.
			attrib.SetColorKey(bike.GetPixel(0, 0), bike.GetPixel(0, 0));

			timer = new Timer();
			timer.Interval=(300);
			timer.Tick+=new EventHandler(this.timer_Tick);
			// The buffer takes the logo's size at construction; each frame is laid out on the buffer, not the maximized form.
			bmpOff= new Bitmap(this.Width, this.Height);
			gxOff= Graphics.FromImage(bmpOff);

			picSplash.Image=bkrnd;
			picSplash.Refresh();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picSplash = new System.Windows.Forms.PictureBox();
			// 
			// picSplash
			// 
			this.picSplash.Size = new System.Drawing.Size(240, 319);
			// 
			// frmAbout
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(240, 319);
			this.Controls.Add(this.picSplash);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.frmAbout_Load);
		}
		#endregion

		private void picSplash_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The timer stops first so no tick draws after the dialog result ends the form.
			timer.Enabled=false;
			this.DialogResult = DialogResult.OK;
		}

		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			this.WindowState=FormWindowState.Maximized;
			timer.Enabled=true;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Each frame is composed off-screen and handed to the picture box whole.
			gxOff.Clear(System.Drawing.Color.White);
			gxOff.DrawImage(bkrnd,0,0);
			Font font = new Font( "Tahoma", 7, System.Drawing.FontStyle.Regular);
			SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			gxOff.DrawString("©Copyright Amaury Sport Organisation/A.S.O. 2006", font, brush, new Rectangle(5,bmpOff.Height-18,bmpOff.Width,18) );
			font.Dispose();
			brush.Dispose();
			gxOff.DrawImage(bike, new Rectangle(bikeX, bmpOff.Height / 2 - bike.Height / 2, bike.Width, bike.Height), 0, 0, bike.Width,bike.Height, GraphicsUnit.Pixel, attrib);
			picSplash.Image=bmpOff;
			picSplash.Refresh();

			// Moves half the bike's width per 300 ms tick, e.g. 20 px for a 40 px bike, and wraps
			// to the left edge past the right.
			bikeX= bikeX + bike.Width / 2;
			if (bikeX > bmpOff.Width-2)
			{
				bikeX=0;
			}

		}
	}
}
