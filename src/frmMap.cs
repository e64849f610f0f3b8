using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace PocketFENVALIN
{
    /// <summary>
    /// Summary description for frmMap.
    /// </summary>
    public class frmMap : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.PictureBox picZoomIn;
        private System.Windows.Forms.PictureBox picZoomOut;
        private System.Windows.Forms.PictureBox picMap;

        public enum MapTypes
        {
            Full,
            North,
            South
        }

        public frmMap(MapTypes type)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            switch (type)
            {
                case MapTypes.Full:
                    picMap.Image = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.map_full.PNG"));
                    // Centring a 800x600 image gives Top -300 and Left -400, which matches bar
                    // values of 300 and 400 under the negation that the ValueChanged handlers
                    // apply.
                    picMap.Top = -(picMap.Image.Height / 2);
                    picMap.Left = -(picMap.Image.Width / 2);
                    // The maxima must hold the image size before the values are set.
                    hScrollBar1.Maximum = picMap.Image.Width;
                    vScrollBar1.Maximum = picMap.Image.Height;
                    // Setting Value raises ValueChanged, which sets the picture offset again to
                    // the same values.
                    hScrollBar1.Value = picMap.Image.Width / 2;
                    vScrollBar1.Value = picMap.Image.Height / 2;
                    break;

                case MapTypes.North:
                    picMap.Image = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.map_north.PNG"));
                    break;

                case MapTypes.South:
                    picMap.Image = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("PocketFENVALIN.resources.map_south.PNG"));
                    break;
            }
            
            // The picture box takes the image's own size, so the panel clips it and the scroll
            // bars decide which part shows.
            picMap.Width = picMap.Image.Width;
            picMap.Height = picMap.Image.Height;
            // These lines run for every map type, so North and South also get a scroll range equal
            // to their image size.
            hScrollBar1.Maximum = picMap.Width;
            vScrollBar1.Maximum = picMap.Height;

            // Both handlers are only attached here, after InitializeComponent has created the
            // boxes.
            picZoomIn.MouseUp += new MouseEventHandler(picZoomIn_MouseUp);
            picZoomOut.MouseUp += new MouseEventHandler(picZoomOut_MouseUp);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMap));
            this.panel1 = new System.Windows.Forms.Panel();
            this.picMap = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.picZoomIn = new System.Windows.Forms.PictureBox();
            this.picZoomOut = new System.Windows.Forms.PictureBox();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picMap);
            this.panel1.Location = new System.Drawing.Point(8, 16);
            this.panel1.Size = new System.Drawing.Size(200, 200);
            // 
            // picMap
            // 
            this.picMap.Location = new System.Drawing.Point(8, 16);
            this.picMap.Size = new System.Drawing.Size(184, 176);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 20;
            this.vScrollBar1.Location = new System.Drawing.Point(216, 56);
            this.vScrollBar1.Maximum = 91;
            this.vScrollBar1.SmallChange = 10;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.LargeChange = 20;
            this.hScrollBar1.Location = new System.Drawing.Point(8, 240);
            this.hScrollBar1.Maximum = 91;
            this.hScrollBar1.SmallChange = 10;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lblCopyright.Location = new System.Drawing.Point(16, 256);
            this.lblCopyright.Size = new System.Drawing.Size(248, 16);
            this.lblCopyright.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2006";
            // 
            // picZoomIn
            // 
            this.picZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("picZoomIn.Image")));
            this.picZoomIn.Location = new System.Drawing.Point(152, 224);
            this.picZoomIn.Size = new System.Drawing.Size(24, 23);
            this.picZoomIn.Visible = false;
            // 
            // picZoomOut
            // 
            this.picZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("picZoomOut.Image")));
            this.picZoomOut.Location = new System.Drawing.Point(200, 224);
            this.picZoomOut.Size = new System.Drawing.Size(24, 23);
            this.picZoomOut.Visible = false;
            // 
            // frmMap
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Controls.Add(this.picZoomOut);
            this.Controls.Add(this.picZoomIn);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel1);
            this.Load += new System.EventHandler(this.frmMap_Load);

        }
        #endregion

        /// <summary>
        /// Layout runs from the edges inward: the vertical bar and the bottom strips are placed
        /// first, and the panel takes the space that is left.
        /// </summary>
        private void frmMap_Load(object sender, EventArgs e)
        {
            vScrollBar1.Location = new Point(this.Width - vScrollBar1.Width, 0);
            vScrollBar1.Height = this.Height - lblCopyright.Height;
            lblCopyright.Location = new Point(lblCopyright.Left, this.Height - lblCopyright.Height);
            picZoomIn.Location = new Point(0, 0);
            picZoomOut.Location = new Point(picZoomIn.Width, 0);
            hScrollBar1.Location = new Point(0, this.Height - lblCopyright.Height - hScrollBar1.Height);
            hScrollBar1.Width = this.Width - vScrollBar1.Width;
            panel1.Location = new Point(0, 0);
            panel1.Width = this.Width - vScrollBar1.Width;
            // Panel height is the form height minus the horizontal bar and the label, so the map
            // never draws under them.
            panel1.Height = this.Height - hScrollBar1.Height - lblCopyright.Height;
        }

        /// <summary>
        /// A value of 120 sets Top to -120, moving the image up so that its row 120 sits at the
        /// panel's top edge.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            picMap.Top = -vScrollBar1.Value;
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            picMap.Left = -hScrollBar1.Value;
        }

        private void picZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            // Only changes how the image is drawn inside the picture box; the box size and the
            // scroll ranges stay the same.
            picMap.SizeMode = PictureBoxSizeMode.CenterImage;
            picMap.Refresh();
        }

        private void picZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            // Normal draws the image from the box's top-left corner again.
            picMap.SizeMode  = PictureBoxSizeMode.Normal;
            picMap.Refresh();
}

    }
}
