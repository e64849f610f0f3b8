using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PocketFENVALIN
{
	/// <summary>
	/// Summary description for frmProfile.
	/// </summary>
	public class frmProfile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.PictureBox picMap;

		public frmProfile(int stage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// stage must be one of fenvalinData.mountains. i becomes its position there, which is also
			// its index in mountainProfiles, so both arrays must stay in the same order.
			int i = 0;
			
			foreach (int s in fenvalinData.mountains) 
			{
				if (s == stage) 
					break;
				i++;
			}

			picMap.Image = (Bitmap)fenvalinData.mountainProfiles[i];
			picMap.Width = ((Bitmap)fenvalinData.mountainProfiles[i]).Width;
			picMap.Height = ((Bitmap)fenvalinData.mountainProfiles[i]).Height;

			// picMap matches the bitmap size and panel1 clips it, so the bar maxima are the bitmap
			// extent in pixels.
			vScrollBar1.Maximum = ((Bitmap)fenvalinData.mountainProfiles[i]).Height;
			hScrollBar1.Maximum = ((Bitmap)fenvalinData.mountainProfiles[i]).Width;

			picMap.Refresh();	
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.picMap = new System.Windows.Forms.PictureBox();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.picMap);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Size = new System.Drawing.Size(208, 224);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.LargeChange = 40;
			this.hScrollBar1.Location = new System.Drawing.Point(8, 248);
			this.hScrollBar1.Maximum = 91;
			this.hScrollBar1.Size = new System.Drawing.Size(208, 13);
			this.hScrollBar1.SmallChange = 20;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.LargeChange = 40;
			this.vScrollBar1.Location = new System.Drawing.Point(224, 8);
			this.vScrollBar1.Maximum = 91;
			this.vScrollBar1.Size = new System.Drawing.Size(13, 256);
			this.vScrollBar1.SmallChange = 20;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// picMap
			// 
			this.picMap.Size = new System.Drawing.Size(120, 224);
			// 
			// frmProfile
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Text = "Mountain";
			this.Load += new System.EventHandler(this.frmProfile_Load);

		}
		#endregion

		/// <summary>
		/// Fills the form: the panel sits left of the vertical bar and above the horizontal one.
		/// </summary>
		private void frmProfile_Load(object sender, EventArgs e)
		{
			panel1.Width = this.ClientSize.Width - vScrollBar1.Width;
			panel1.Height = this.ClientSize.Height - hScrollBar1.Height;
			panel1.Location = new Point(0, 0);
			vScrollBar1.Location = new Point(this.ClientSize.Width - vScrollBar1.Width, 0);
			vScrollBar1.Height = this.ClientSize.Height;
			hScrollBar1.Location = new Point(0, this.ClientSize.Height - hScrollBar1.Height);
			hScrollBar1.Width = this.ClientSize.Width - vScrollBar1.Width;
			picMap.Location = new Point(0, 0);
		}

		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			picMap.Top = -vScrollBar1.Value;
		}

		private void hScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			picMap.Left = -hScrollBar1.Value;
		}
	}
}
