/*
 * Lists TV broadcasts as lines of text in a label and rebuilds the list each time a time zone is
 * picked in the combo box. The selected index is stored in SelectedTimeZone, which FormattedTime
 * and FormattedZone both switch on. Index 0 keeps the stored times with an "ET" suffix, and index
 * 1 subtracts three hours and prints "PT". Entries whose zone is already "PT" are printed as
 * stored and ignore the selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace PocketFENVALIN
{
    /// <summary>
    /// Summary description for frmTv.
    /// </summary>
    public class frmTv : System.Windows.Forms.Form
    {

        /// <summary>
        /// foreach casts each element to TVSchedule, so an element of any other type throws while
        /// the list is built.
        /// </summary>
        private ArrayList schedule = new ArrayList();
        /// <summary>
        /// Defaults to 0 (Eastern), but it only matters once a selection calls LoadSchedule.
        /// </summary>
        private int SelectedTimeZone;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboTimeZones;

        public struct TVSchedule
        {
            public string name;
            public DateTime fromtime;
            public DateTime totime;
            public string zone;
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTv));
            this.lblData = new System.Windows.Forms.Label();
            this.cboTimeZones = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            // 
            // lblData
            // 
            this.lblData.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblData.Location = new System.Drawing.Point(8, 88);
            this.lblData.Size = new System.Drawing.Size(224, 176);
            // 
            // cboTimeZones
            // 
            this.cboTimeZones.Items.Add("Eastern Time Zone (EST)");
            this.cboTimeZones.Items.Add("Pacific Time Zone (PST)");
            this.cboTimeZones.Location = new System.Drawing.Point(8, 56);
            this.cboTimeZones.Size = new System.Drawing.Size(224, 22);
            this.cboTimeZones.SelectedIndexChanged += new System.EventHandler(this.cboTimeZones_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Size = new System.Drawing.Size(49, 45);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.label1.Location = new System.Drawing.Point(64, 10);
            this.label1.Size = new System.Drawing.Size(168, 20);
            this.label1.Text = "OLN TV Schedule™";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(6, 56);
            this.label2.Size = new System.Drawing.Size(232, 208);
            this.label2.Text = "NOT ANNOUNCED YET";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmTv
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cboTimeZones);
            this.Controls.Add(this.lblData);
            this.Text = "OLN TV Schedule";

        }
        #endregion
        /// <summary>
        /// LoadSchedule is not called here, so lblData stays empty until a zone is chosen.
        /// </summary>
        public frmTv()
        {
            InitializeComponent();
        }

        private Label lblData;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }


        private void LoadSchedule()
        {
            StringBuilder data = new StringBuilder();

            foreach (TVSchedule tvSchedule in schedule)
            {
                // An entry with zone "PT" shows its stored times, for example "X 8:00 PM-9:00 PM
                // PT", whatever zone is selected.
                if (tvSchedule.zone == "PT")
                    data.Append(tvSchedule.name + " " + tvSchedule.fromtime.ToShortTimeString() + "-" + tvSchedule.totime.ToShortTimeString() + " " + tvSchedule.zone + "\r\n");
                else
                    data.Append(tvSchedule.name + " " + FormattedTime(tvSchedule.fromtime) + "-" + FormattedTime(tvSchedule.totime) + " " + FormattedZone() + "\r\n");
            }

            lblData.Text = data.ToString();
        }

        private string FormattedTime(DateTime time)
        {
            string ftime = "";
            // Any index other than 0 or 1 returns an empty string.
            switch (SelectedTimeZone)
            {
                case 0:
                    ftime = time.ToShortTimeString();
                    break;

                case 1:
                    // Eastern to Pacific: 8:00 PM becomes 5:00 PM, and the date rolls back when
                    // the time falls before midnight.
                    ftime = time.AddHours(-3).ToShortTimeString();
                    break;
            }

            return ftime;
        }

        private string FormattedZone()
        {
            string zone = "";
            switch (SelectedTimeZone)
            {
                case 0:
                    zone = "ET";
                    break;

                case 1:
                    zone = "PT";
                    break;
            }

            return zone;
        }

        private void cboTimeZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared; returning here keeps the last
            // zone and the text already shown.
            if (cboTimeZones.SelectedIndex == -1)
                return;

            SelectedTimeZone = cboTimeZones.SelectedIndex;
            LoadSchedule();
        }
    }
}
