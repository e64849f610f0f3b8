using System;
using System.Drawing; 
using System.Windows.Forms; 

namespace PocketFENVALIN {
	public class frmSplash : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pictureBox1;
		
		public frmSplash() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmSplash ) );
			pictureBox1 = new System.Windows.Forms.PictureBox() ; 
			pictureBox1.Image = ( Image ) ( resources.GetObject( "pictureBox1.Image" ) ) ; 
			
			//
			// pictureBox1
			// 
			pictureBox1.Size = new System.Drawing.Size( 200, 230 ) ; 
			pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage ; 
			
			// 
			// frmSplash
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None ; 
			this.ClientSize = new System.Drawing.Size( 200, 230 ) ; 
			this.Controls.Add( pictureBox1 ); 
			this.MaximizeBox = false ; 
			this.MinimizeBox = false ; 
			
			this.Load += new System.EventHandler( frmSplash_Load ) ; 
		}
		#endregion
		
		/// <summary>
		/// Has the EventHandler signature so a timer's Tick or another event can close the splash
		/// directly.
		/// </summary>
		public void CloseMe( object o, EventArgs e ) {
			this.Close() ; 
		}
		
		private void frmSplash_Load( object sender, System.EventArgs e ) {
			// Centres on a 240x320 screen. With no border the form is 200x230, so the location is
			// (120-100, 160-115) = (20, 45).
			this.Location = new System.Drawing.Point( 120 - this.Width / 2, 160 - this.Height / 2 ) ; 
		}
	}
}
