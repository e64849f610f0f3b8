/*
 * Shows one city's description and links in a label that a vertical scrollbar slides inside a
 * clipping panel. For mountain stages an icon appears, and tapping it opens the profile dialog for
 * the stored stage number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace PocketFENVALIN
{
	/// <summary>
	/// Summary description for frmCityDetail.
	/// </summary>
	public class frmCityDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kept only so the mountain icon can open the matching profile.
		/// </summary>
		private int stage;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblDetail;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.PictureBox picMountain;
		private System.Windows.Forms.VScrollBar vScrollBar1;

		public frmCityDetail(fenvalinData.CityData city, fenvalinData.ScheduleData schedule, int stage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			StringBuilder urls = new StringBuilder();
			// Each link gets its own line, after a blank line below the description.
			foreach (string url in city.urls)
			{
				urls.Append(url + "\r\n");
			}

			this.lblDetail.Text = city.Description + "\r\n\r\n" +urls.ToString();
			// Height assumes 16 characters per 12 px row of the whole text, links included, and
			// counts a part row as a row: 400 characters give 25 rows, 300 px.
			int rows = (this.lblDetail.Text.Length + 15) / 16;
			this.lblDetail.Height = rows * 12;
			// The scroll range equals the label height in pixels. With LargeChange at 22, the
			// highest value a user can reach is Maximum minus 21, for example 279 for a 300 px
			// label.
			this.vScrollBar1.Maximum = this.lblDetail.Height;
			this.Text = city.City;
			this.lblName.Text = city.City;
			// For other stage types the icon stays hidden, as set in the designer.
			if (schedule.type == fenvalinData.RaceTypes.Mountain)
			{
				picMountain.Show();
			}
			this.stage = stage;
			this.picMountain.MouseUp+=new MouseEventHandler(picMountain_MouseUp);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCityDetail));
			this.panel1 = new System.Windows.Forms.Panel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.lblDetail = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.picMountain = new System.Windows.Forms.PictureBox();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.vScrollBar1);
			this.panel1.Controls.Add(this.lblDetail);
			this.panel1.Location = new System.Drawing.Point(8, 48);
			this.panel1.Size = new System.Drawing.Size(224, 208);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.LargeChange = 22;
			this.vScrollBar1.Location = new System.Drawing.Point(208, 8);
			this.vScrollBar1.Maximum = 91;
			this.vScrollBar1.Size = new System.Drawing.Size(13, 192);
			this.vScrollBar1.SmallChange = 11;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// lblDetail
			// 
			this.lblDetail.Location = new System.Drawing.Point(8, 8);
			this.lblDetail.Size = new System.Drawing.Size(192, 200);
			this.lblDetail.Text = "label1";
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Size = new System.Drawing.Size(224, 16);
			this.lblName.Text = "WWWW";
			// 
			// picMountain
			// 
			this.picMountain.Image = ((System.Drawing.Image)(resources.GetObject("picMountain.Image")));
			this.picMountain.Location = new System.Drawing.Point(208, 27);
			this.picMountain.Size = new System.Drawing.Size(23, 14);
			this.picMountain.Visible = false;
			// 
			// frmCityDetail
			// 
			this.Controls.Add(this.picMountain);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.panel1);
			this.Text = "City:";
		}
		#endregion

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Moving the label up inside the panel produces the scrolling: a value of 50 puts the
			// label's top at -50.
			lblDetail.Top = -vScrollBar1.Value;
		}

		private void picMountain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			frmProfile profile = new frmProfile(stage);
			// ShowDialog blocks until the profile is closed. A modal form is not disposed on
			// close, so it is disposed here.
			profile.ShowDialog();
			profile.Dispose();
		}

	}
}
