/*
 * Runs the main window of a handheld race guide. At load it shows a splash form on a second
 * thread, loads the shared fenvalinData tables through Data.LoadData, and then fills the tabs for
 * the day summary, route list, mountain stages, stakes, facts and unit tools. One stage index runs
 * through all of it: position i in fenvalinData.stages, fenvalinData.Schedule, the route rows and
 * the day combo entries refers to the same day. LoadRouteData sets CurrentStageIdx, which later
 * drives the day combo selection and the highlighted route row. Long texts scroll by moving a tall
 * label inside a clipping panel, with the label height estimated from the text length.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Resco.Controls;

namespace PocketFENVALIN
{
	public class frmMain : System.Windows.Forms.Form
	{
		const int kMinAmountOfSplashTime_ms = 8000;

		/// <summary>
		/// This holds a stage number taken from fenvalinData.mountains, with 0 meaning none selected.
		/// </summary>
		private int	SelectedMountainStage	= 0;
		/// <summary>
		/// Index of the Schedule entry whose date equals today, set by LoadRouteData. The readers
		/// treat 0 as "no current stage", so an entry at index 0 is never selected automatically.
		/// </summary>
		private int CurrentStageIdx			= 0;

		/// <summary>
		/// Created on the splash thread by StartSplash and closed from the form's thread by
		/// CloseSplash. It is static so the static thread entry point can set it.
		/// </summary>
		static frmSplash splash = null;

		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblToday;
		private System.Windows.Forms.TabPage tabPage5;
		private Resco.Controls.AdvancedList lvRoute;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.ListView lvMountains;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.Label lblCurrentStage;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblFacts;
		private System.Windows.Forms.VScrollBar vScrollBarFacts;
		private System.Windows.Forms.ComboBox cboDays;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.VScrollBar vScrollMainDetails;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblMainDetails;
		private System.Windows.Forms.VScrollBar vScrollBarStakes;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblStakes;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblmihr;
		private System.Windows.Forms.Label lblkmhr;
		private System.Windows.Forms.Button btnkmtime;
		private System.Windows.Forms.TextBox txttime;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtkmtime;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblmihr1;
		private System.Windows.Forms.Button btnkmhr;
		private System.Windows.Forms.TextBox txtkmhr;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
        private Label label2;
		private System.Windows.Forms.Label lblft;
		private System.Windows.Forms.Label lblmi;
		private System.Windows.Forms.Button btnkm;
		private System.Windows.Forms.TextBox txtkm;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuFullMap;
		private System.Windows.Forms.MenuItem menuNorthMap;
		private System.Windows.Forms.MenuItem menuSouthMap;
		private System.Windows.Forms.Label label15;
		private	System.Windows.Forms.Label label16;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuTv;

		public enum UomTypes
		{
			Miles,
			Km
		}

		UomTypes m_uom = UomTypes.Km;

		/// <summary>
		/// The setter also sets the shared Data.DistanceLbl suffix that the route and day texts
		/// append. Any value other than Km or Miles leaves that suffix unchanged.
		/// </summary>
		public UomTypes uom
		{
			get
			{
				return m_uom;
			}
			set
			{
				m_uom = value;
				if( value == UomTypes.Km )
				{
					Data.DistanceLbl = "km";
				}
				if ( value == UomTypes.Miles )
				{
					Data.DistanceLbl = "mi";
				}
			}
		}

		/// <summary>
		/// Kilometres-to-miles factor. For example, 10 km * 0.62137119 = 6.2137119 mi.
		/// </summary>
		static readonly decimal kmmi = 0.62137119m;
		/// <summary>
		/// Feet per mile, applied after the km value has been turned into miles.
		/// </summary>
		static readonly decimal mift = 5280m;

	

		public frmMain()
		{			
			InitializeComponent();
			
			//Hack to fix VStudio Designer issue, not sure what's going on, sigh
			tabControl1.Controls.SetChildIndex( tabPage4, 1 );
			// Each call moves a page to index 1 and pushes the pages placed earlier after it, so
			// the order of these calls decides the final tab order; Main goes first, at index 0.
			tabControl1.Controls.SetChildIndex( tabPage7, 1 );
			tabControl1.Controls.SetChildIndex( tabPage3, 1 );		
			tabControl1.Controls.SetChildIndex( tabPage6, 1 );	
			tabControl1.Controls.SetChildIndex( tabPage2, 1 );	
			tabControl1.Controls.SetChildIndex( tabPage1, 0 );	
			
		
			// Assigned through the property rather than the field, so Data.DistanceLbl is set to
			// km before any list is filled.
			uom = UomTypes.Km;
		}

		public static void StartSplash()
		{
			splash	= new frmSplash();

			
			// Application.Run gives the splash its own message loop on this thread, so this call
			// returns only when the splash closes.
			Application.Run( splash );
		}
		
		void CloseSplash()
		{
			//If we are closing we can assume the data is loaded

			if( splash == null )
				return;
			
			// The splash belongs to the splash thread, so CloseMe is marshalled there with Invoke
			// instead of being called from this form's thread.
			splash.Invoke( new EventHandler(splash.CloseMe) );
			splash.Dispose();
			// Cleared so that a second call returns early.
			splash = null;
			
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            Resco.Controls.RowTemplate rowTemplate1 = new Resco.Controls.RowTemplate();
            Resco.Controls.TextCell textCell1 = new Resco.Controls.TextCell();
            Resco.Controls.RowTemplate rowTemplate2 = new Resco.Controls.RowTemplate();
            Resco.Controls.TextCell textCell2 = new Resco.Controls.TextCell();
            Resco.Controls.TextCell textCell3 = new Resco.Controls.TextCell();
            Resco.Controls.TextCell textCell4 = new Resco.Controls.TextCell();
            Resco.Controls.LinkCell linkCell1 = new Resco.Controls.LinkCell();
            Resco.Controls.LinkCell linkCell2 = new Resco.Controls.LinkCell();
            Resco.Controls.RowTemplate rowTemplate3 = new Resco.Controls.RowTemplate();
            Resco.Controls.TextCell textCell5 = new Resco.Controls.TextCell();
            Resco.Controls.TextCell textCell6 = new Resco.Controls.TextCell();
            Resco.Controls.TextCell textCell7 = new Resco.Controls.TextCell();
            Resco.Controls.LinkCell linkCell3 = new Resco.Controls.LinkCell();
            Resco.Controls.LinkCell linkCell4 = new Resco.Controls.LinkCell();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuFullMap = new System.Windows.Forms.MenuItem();
            this.menuNorthMap = new System.Windows.Forms.MenuItem();
            this.menuSouthMap = new System.Windows.Forms.MenuItem();
            this.menuTv = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMainDetails = new System.Windows.Forms.Label();
            this.vScrollMainDetails = new System.Windows.Forms.VScrollBar();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cboDays = new System.Windows.Forms.ComboBox();
            this.lblToday = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.lblCurrentStage = new System.Windows.Forms.Label();
            this.lvRoute = new Resco.Controls.AdvancedList();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.lvMountains = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblStakes = new System.Windows.Forms.Label();
            this.vScrollBarStakes = new System.Windows.Forms.VScrollBar();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblFacts = new System.Windows.Forms.Label();
            this.vScrollBarFacts = new System.Windows.Forms.VScrollBar();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblmihr = new System.Windows.Forms.Label();
            this.lblkmhr = new System.Windows.Forms.Label();
            this.btnkmtime = new System.Windows.Forms.Button();
            this.txttime = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtkmtime = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblmihr1 = new System.Windows.Forms.Label();
            this.btnkmhr = new System.Windows.Forms.Button();
            this.txtkmhr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblft = new System.Windows.Forms.Label();
            this.lblmi = new System.Windows.Forms.Label();
            this.btnkm = new System.Windows.Forms.Button();
            this.txtkm = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuTv);
            this.mainMenu1.MenuItems.Add(this.menuAbout);
            this.menuItem1.MenuItems.Add(this.menuExit);
            this.menuItem1.Text = "File";
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            this.menuItem2.MenuItems.Add(this.menuFullMap);
            this.menuItem2.MenuItems.Add(this.menuNorthMap);
            this.menuItem2.MenuItems.Add(this.menuSouthMap);
            this.menuItem2.Text = "Maps";
            this.menuFullMap.Text = "Full Route";
            this.menuFullMap.Click += new System.EventHandler(this.menuFullMap_Click);
            this.menuNorthMap.Text = "North";
            this.menuNorthMap.Click += new System.EventHandler(this.menuNorthMap_Click);
            this.menuSouthMap.Text = "South";
            this.menuSouthMap.Click += new System.EventHandler(this.menuSouthMap_Click);
            this.menuTv.Text = "TV";
            this.menuTv.Click += new System.EventHandler(this.menuTv_Click);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 272);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.vScrollMainDetails);
            this.tabPage1.Controls.Add(this.lblTo);
            this.tabPage1.Controls.Add(this.lblFrom);
            this.tabPage1.Controls.Add(this.cboDays);
            this.tabPage1.Controls.Add(this.lblToday);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(this.pictureBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Size = new System.Drawing.Size(232, 246);
            this.tabPage1.Text = "Main";
            this.label6.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(0, 232);
            this.label6.Size = new System.Drawing.Size(248, 16);
            this.label6.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2006";
            this.panel2.BackColor = System.Drawing.Color.LightYellow;
            this.panel2.Controls.Add(this.lblMainDetails);
            this.panel2.Location = new System.Drawing.Point(0, 152);
            this.panel2.Size = new System.Drawing.Size(216, 72);
            this.lblMainDetails.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblMainDetails.Size = new System.Drawing.Size(216, 88);
            this.vScrollMainDetails.LargeChange = 20;
            this.vScrollMainDetails.Location = new System.Drawing.Point(216, 152);
            this.vScrollMainDetails.Maximum = 91;
            this.vScrollMainDetails.Size = new System.Drawing.Size(13, 72);
            this.vScrollMainDetails.SmallChange = 10;
            this.vScrollMainDetails.ValueChanged += new System.EventHandler(this.vScrollMainDetails_ValueChanged);
            this.lblTo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTo.ForeColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(64)), ((byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(112, 136);
            this.lblTo.Size = new System.Drawing.Size(112, 16);
            this.lblFrom.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblFrom.ForeColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(64)), ((byte)(0)));
            this.lblFrom.Location = new System.Drawing.Point(8, 136);
            this.lblFrom.Size = new System.Drawing.Size(100, 16);
            this.cboDays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cboDays.Location = new System.Drawing.Point(5, 112);
            this.cboDays.Size = new System.Drawing.Size(224, 21);
            this.cboDays.SelectedIndexChanged += new System.EventHandler(this.cboDays_SelectedIndexChanged);
            this.lblToday.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblToday.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblToday.Location = new System.Drawing.Point(8, 80);
            this.lblToday.Size = new System.Drawing.Size(216, 32);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(192, 8);
            this.pictureBox1.Size = new System.Drawing.Size(32, 28);
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(8, 8);
            this.pictureBox2.Size = new System.Drawing.Size(220, 66);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.lblCurrentStage);
            this.tabPage2.Controls.Add(this.lvRoute);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Size = new System.Drawing.Size(232, 246);
            this.tabPage2.Text = "Route";
            this.label11.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(0, 232);
            this.label11.Size = new System.Drawing.Size(248, 16);
            this.label11.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2005";
            this.lblCurrentStage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentStage.ForeColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(64)), ((byte)(0)));
            this.lblCurrentStage.Location = new System.Drawing.Point(8, 8);
            this.lblCurrentStage.Size = new System.Drawing.Size(216, 20);
            this.lvRoute.DbConnector.TemplateIndex = 1;
            this.lvRoute.HeaderRow = new Resco.Controls.HeaderRow(0, new string[0]);
            this.lvRoute.Location = new System.Drawing.Point(8, 32);
            this.lvRoute.SelectionMode = Resco.Controls.SelectionMode.MultiExtended;
            this.lvRoute.ShowHeader = true;
            this.lvRoute.Size = new System.Drawing.Size(216, 192);
            this.lvRoute.TemplateIndex = 1;
            rowTemplate1.BackColor = System.Drawing.Color.Silver;
            textCell1.AutoHeight = false;
            textCell1.Border = Resco.Controls.BorderType.Underline;
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, -1, 16);
            textCell1.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(64)), ((byte)(0)));
            textCell1.FormatString = "The Towns";
            textCell1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.Name = "Heading";
            rowTemplate2.BackColor = System.Drawing.Color.White;
            textCell2.Alignment = Resco.Controls.Alignment.TopLeft;
            textCell2.AutoHeight = false;
            textCell2.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
            textCell2.CellSource.ColumnName = "stage";
            textCell2.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(64)), ((byte)(0)));
            textCell2.Name = "stage";
            textCell2.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            textCell3.AutoHeight = false;
            textCell3.Bounds = new System.Drawing.Rectangle(20, 0, 120, 16);
            textCell3.CellSource.ColumnName = "date";
            textCell3.Name = "date";
            textCell4.AutoHeight = false;
            textCell4.Bounds = new System.Drawing.Rectangle(140, 0, 50, 16);
            textCell4.CellSource.ColumnName = "dist";
            textCell4.Name = "dist";
            linkCell1.AutoHeight = false;
            linkCell1.Bounds = new System.Drawing.Rectangle(0, 17, 100, 16);
            linkCell1.CellSource.ColumnName = "fromcity";
            linkCell1.Name = "fromcity";
            linkCell2.AutoHeight = false;
            linkCell2.Bounds = new System.Drawing.Rectangle(100, 17, 100, 16);
            linkCell2.CellSource.ColumnName = "tocity";
            linkCell2.Name = "tocity";
            rowTemplate2.CellTemplates.Add(textCell2);
            rowTemplate2.CellTemplates.Add(textCell3);
            rowTemplate2.CellTemplates.Add(textCell4);
            rowTemplate2.CellTemplates.Add(linkCell1);
            rowTemplate2.CellTemplates.Add(linkCell2);
            rowTemplate2.Height = 33;
            rowTemplate2.Name = "Data";
            rowTemplate3.BackColor = System.Drawing.Color.Gainsboro;
            textCell5.Alignment = Resco.Controls.Alignment.TopLeft;
            textCell5.AutoHeight = false;
            textCell5.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
            textCell5.CellSource.ColumnName = "stage";
            textCell5.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(64)), ((byte)(0)));
            textCell5.Name = "stage";
            textCell5.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            textCell6.AutoHeight = false;
            textCell6.Bounds = new System.Drawing.Rectangle(20, 0, 120, 16);
            textCell6.CellSource.ColumnName = "date";
            textCell6.Name = "date";
            textCell7.AutoHeight = false;
            textCell7.Bounds = new System.Drawing.Rectangle(140, 0, 50, 16);
            textCell7.CellSource.ColumnName = "dist";
            textCell7.Name = "dist";
            linkCell3.AutoHeight = false;
            linkCell3.Bounds = new System.Drawing.Rectangle(0, 17, 100, 16);
            linkCell3.CellSource.ColumnName = "fromcity";
            linkCell3.Name = "fromcity";
            linkCell4.AutoHeight = false;
            linkCell4.Bounds = new System.Drawing.Rectangle(100, 17, 100, 16);
            linkCell4.CellSource.ColumnName = "tocity";
            linkCell4.Name = "tocity";
            rowTemplate3.CellTemplates.Add(textCell5);
            rowTemplate3.CellTemplates.Add(textCell6);
            rowTemplate3.CellTemplates.Add(textCell7);
            rowTemplate3.CellTemplates.Add(linkCell3);
            rowTemplate3.CellTemplates.Add(linkCell4);
            rowTemplate3.Height = 33;
            rowTemplate3.Name = "odd data";
            this.lvRoute.Templates.Add(rowTemplate1);
            this.lvRoute.Templates.Add(rowTemplate2);
            this.lvRoute.Templates.Add(rowTemplate3);
            this.lvRoute.LinkClick += new Resco.Controls.LinkEventHandler(this.lvRoute_LinkClick);
            this.tabPage6.Controls.Add(this.label12);
            this.tabPage6.Controls.Add(this.lvMountains);
            this.tabPage6.Location = new System.Drawing.Point(4, 4);
            this.tabPage6.Size = new System.Drawing.Size(232, 246);
            this.tabPage6.Text = "Mountains";
            this.label12.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(0, 232);
            this.label12.Size = new System.Drawing.Size(248, 16);
            this.label12.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2005";
            this.lvMountains.Columns.Add(this.columnHeader1);
            this.lvMountains.ContextMenu = this.contextMenu1;
            this.lvMountains.Location = new System.Drawing.Point(8, 8);
            this.lvMountains.Size = new System.Drawing.Size(216, 216);
            this.lvMountains.LargeImageList = this.imageList1;
            this.lvMountains.SmallImageList = this.imageList1;
            this.lvMountains.View = System.Windows.Forms.View.Tile;
            this.lvMountains.SelectedIndexChanged += new System.EventHandler(this.lvMountains_SelectedIndexChanged);
            this.columnHeader1.Text = "From-To";
            this.columnHeader1.Width = 60;
            this.contextMenu1.MenuItems.Add(this.menuView);
            this.menuView.Text = "View";
            this.menuView.Click += new System.EventHandler(this.menuView_Click);
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageList1.ImageSize = new System.Drawing.Size(48, 48);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.pictureBox3);
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Controls.Add(this.vScrollBarStakes);
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Size = new System.Drawing.Size(232, 246);
            this.tabPage3.Text = "Stakes";
            this.label15.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label15.Location = new System.Drawing.Point(0, 232);
            this.label15.Size = new System.Drawing.Size(248, 16);
            this.label15.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2005";
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(35, 8);
            this.pictureBox3.Size = new System.Drawing.Size(165, 109);
            this.panel3.Controls.Add(this.lblStakes);
            this.panel3.Location = new System.Drawing.Point(0, 128);
            this.panel3.Size = new System.Drawing.Size(208, 96);
            this.lblStakes.Location = new System.Drawing.Point(8, 8);
            this.lblStakes.Size = new System.Drawing.Size(192, 104);
            this.vScrollBarStakes.LargeChange = 20;
            this.vScrollBarStakes.Location = new System.Drawing.Point(214, 128);
            this.vScrollBarStakes.Maximum = 91;
            this.vScrollBarStakes.Size = new System.Drawing.Size(13, 96);
            this.vScrollBarStakes.SmallChange = 10;
            this.vScrollBarStakes.ValueChanged += new System.EventHandler(this.vScrollBarStakes_ValueChanged);
            this.tabPage7.Controls.Add(this.label16);
            this.tabPage7.Controls.Add(this.panel1);
            this.tabPage7.Controls.Add(this.vScrollBarFacts);
            this.tabPage7.Location = new System.Drawing.Point(4, 4);
            this.tabPage7.Size = new System.Drawing.Size(232, 246);
            this.tabPage7.Text = "Facts";
            this.label16.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label16.Location = new System.Drawing.Point(0, 232);
            this.label16.Size = new System.Drawing.Size(248, 16);
            this.label16.Text = "©Copyright Amaury Sport Organisation/A.S.O. 2005";
            this.panel1.Controls.Add(this.lblFacts);
            this.panel1.Location = new System.Drawing.Point(6, 16);
            this.panel1.Size = new System.Drawing.Size(200, 208);
            this.lblFacts.Size = new System.Drawing.Size(192, 200);
            this.vScrollBarFacts.LargeChange = 20;
            this.vScrollBarFacts.Location = new System.Drawing.Point(214, 16);
            this.vScrollBarFacts.Maximum = 91;
            this.vScrollBarFacts.Size = new System.Drawing.Size(13, 208);
            this.vScrollBarFacts.SmallChange = 10;
            this.vScrollBarFacts.ValueChanged += new System.EventHandler(this.vScrollBarFacts_ValueChanged);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.lblmihr);
            this.tabPage4.Controls.Add(this.lblkmhr);
            this.tabPage4.Controls.Add(this.btnkmtime);
            this.tabPage4.Controls.Add(this.txttime);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.txtkmtime);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.lblmihr1);
            this.tabPage4.Controls.Add(this.btnkmhr);
            this.tabPage4.Controls.Add(this.txtkmhr);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.lblft);
            this.tabPage4.Controls.Add(this.lblmi);
            this.tabPage4.Controls.Add(this.btnkm);
            this.tabPage4.Controls.Add(this.txtkm);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Location = new System.Drawing.Point(4, 4);
            this.tabPage4.Size = new System.Drawing.Size(232, 246);
            this.tabPage4.Text = "Tools";
            this.label9.Location = new System.Drawing.Point(164, 217);
            this.label9.Size = new System.Drawing.Size(40, 20);
            this.label9.Text = "mi/hr";
            this.label10.Location = new System.Drawing.Point(164, 193);
            this.label10.Size = new System.Drawing.Size(40, 20);
            this.label10.Text = "km/hr";
            this.lblmihr.Location = new System.Drawing.Point(84, 217);
            this.lblmihr.Size = new System.Drawing.Size(72, 20);
            this.lblkmhr.Location = new System.Drawing.Point(84, 193);
            this.lblkmhr.Size = new System.Drawing.Size(72, 20);
            this.btnkmtime.Location = new System.Drawing.Point(36, 201);
            this.btnkmtime.Size = new System.Drawing.Size(32, 20);
            this.btnkmtime.Text = "-->";
            this.btnkmtime.Click += new System.EventHandler(this.btnkmtime_Click);
            this.txttime.Location = new System.Drawing.Point(76, 161);
            this.txttime.Size = new System.Drawing.Size(88, 22);
            this.txttime.Text = "";
            this.label8.Location = new System.Drawing.Point(76, 145);
            this.label8.Size = new System.Drawing.Size(112, 20);
            this.label8.Text = "time(hh:mm:ss)";
            this.txtkmtime.Location = new System.Drawing.Point(4, 161);
            this.txtkmtime.Size = new System.Drawing.Size(64, 22);
            this.txtkmtime.Text = "";
            this.label7.Location = new System.Drawing.Point(4, 145);
            this.label7.Size = new System.Drawing.Size(24, 20);
            this.label7.Text = "km";
            this.label5.Location = new System.Drawing.Point(196, 97);
            this.label5.Size = new System.Drawing.Size(32, 20);
            this.label5.Text = "mi/hr";
            this.lblmihr1.Location = new System.Drawing.Point(116, 97);
            this.lblmihr1.Size = new System.Drawing.Size(72, 20);
            this.btnkmhr.Location = new System.Drawing.Point(76, 97);
            this.btnkmhr.Size = new System.Drawing.Size(32, 20);
            this.btnkmhr.Text = "-->";
            this.btnkmhr.Click += new System.EventHandler(this.btnkmhr_Click);
            this.txtkmhr.Location = new System.Drawing.Point(4, 97);
            this.txtkmhr.Size = new System.Drawing.Size(64, 22);
            this.txtkmhr.Text = "";
            this.label4.Location = new System.Drawing.Point(4, 80);
            this.label4.Size = new System.Drawing.Size(40, 20);
            this.label4.Text = "km/hr";
            this.label3.Location = new System.Drawing.Point(204, 41);
            this.label3.Size = new System.Drawing.Size(24, 20);
            this.label3.Text = "ft";
            this.label2.Location = new System.Drawing.Point(204, 17);
            this.label2.Size = new System.Drawing.Size(24, 20);
            this.label2.Text = "mi";
            this.lblft.Location = new System.Drawing.Point(124, 41);
            this.lblft.Size = new System.Drawing.Size(72, 20);
            this.lblmi.Location = new System.Drawing.Point(124, 17);
            this.lblmi.Size = new System.Drawing.Size(72, 20);
            this.btnkm.Location = new System.Drawing.Point(76, 25);
            this.btnkm.Size = new System.Drawing.Size(32, 20);
            this.btnkm.Text = "-->";
            this.btnkm.Click += new System.EventHandler(this.btnkm_Click);
            this.txtkm.Location = new System.Drawing.Point(4, 25);
            this.txtkm.Size = new System.Drawing.Size(64, 22);
            this.txtkm.Text = "";
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Size = new System.Drawing.Size(24, 20);
            this.label1.Text = "km";
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Text = "PocketFENVALIN - 2006";
            this.Load += new System.EventHandler(this.frmMain_Load);
        }
		#endregion

		static void Main() 
		{
			Application.Run(new frmMain());  
		}


		private void menuExit_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Exit PocketFENVALIN?",
				"Exit",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				Application.Exit();
			}
			
		}


		private void vScrollBarFacts_ValueChanged(object sender, System.EventArgs e)
		{
			// Moves the label up inside panel1, which clips it. A scroll value of 40 puts the
			// label's top at -40.
			lblFacts.Top = -vScrollBarFacts.Value;
		}

		private void LoadFENVALIN()
		{
			//load the data stuff and then fill out the labels and shit

			Data.LoadData();

			lblFacts.Text = fenvalinData.Facts;
 
			
		   
			// Estimates one 12-pixel line per 16 characters, so 800 characters give 50 lines and a
			// 600-pixel label. The scroll maximum is set to the label height so the full range
			// reaches the end of the text.
			int iHeight = fenvalinData.Facts.Length / 16;
			
			lblFacts.Height = (iHeight * 12);
			
			this.vScrollBarFacts.Maximum = lblFacts.Height;

			
			string today = "";

			//if it isn't 100% certain this will work
			try
			{
				// Before the start date the label counts down the days left. From the start date
				// on it names today's stage and route.
				if( System.DateTime.Today < new System.DateTime( 2006,7,1 ) )
				{
					DateTime fenvalinStarts = new System.DateTime( 2006, 7, 1 );
					// Both values are midnight dates, so Days is a whole number of days.
					TimeSpan tsDaysLeft = fenvalinStarts - System.DateTime.Today;
					
					today = "Today is " + System.DateTime.Today.ToLongDateString() + "\r\nthere are " + tsDaysLeft.Days.ToString() + " days left.";
				}
				else
				{
					int day = ( System.DateTime.Today - new System.DateTime( 2006, 7, 1 ) ).Days;
					today = "Today is " + System.DateTime.Today.ToLongDateString() + "\r\n";
					// After the start, the stage index is the number of days since July 1, so July 5
					// gives index 4 in both stages and Schedule. An index out of range throws into
					// the catch below, and lblToday keeps only the first line built so far.
					today += "Stage: " + fenvalinData.stages[day];
					
					fenvalinData.ScheduleData sched = ((fenvalinData.ScheduleData)fenvalinData.Schedule[day]);
					string distString = sched.fromCity + "-" + sched.toCity + " " + sched.distKm + "km";
					today += " "  + distString;
					
					// lblCurrentStage on the Route tab is set only from the start date on, using
					// the same day index.
					this.lblCurrentStage.Text = fenvalinData.stages[day] + " " + sched.fromCity + "-" + sched.toCity + " " + sched.distKm + Data.DistanceLbl;
					

				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( "There was a problem with dates. " + ex.Message );
			}

			this.lblToday.Text	 = today;

			// Order matters here. LoadDays fills the combo and LoadRouteData sets CurrentStageIdx,
			// and both must finish before SelectedIndex is assigned below.
			LoadDays();

			LoadRouteData();

			LoadMountainsList();

			LoadStakes();

			// Tapping the header picture jumps the day combo to today.
			this.pictureBox2.MouseUp += new MouseEventHandler( pictureBox2_MouseUp );
			
			if( CurrentStageIdx != 0 )
			{
				// Setting SelectedIndex raises cboDays_SelectedIndexChanged, which fills the From,
				// To and details labels.
				cboDays.SelectedIndex = CurrentStageIdx;
			}
		}

		private void LoadDays()
		{
			foreach( fenvalinData.ScheduleData schedule in fenvalinData.Schedule )
			{
				// The ScheduleData objects themselves are added, so cboDays_SelectedIndexChanged
				// can cast SelectedItem back. The combo shows each item's ToString text.
				this.cboDays.Items.Add( schedule );
			}
		}

		private void LoadRouteData()
		{
			// One array is refilled for every row. Its five slots follow the column names in
			// mapping.
			string[]	stuff		= new string[5];
			Row			row			= new Row();
			
			// These names match the CellSource.ColumnName values of the row templates, so each
			// slot appears in the cell of the same name.
			Mapping			mapping		= new Mapping( new string[] { "stage", "date",  "dist", "fromcity", "tocity" } );

			this.lvRoute.BeginInit();
			this.lvRoute.DataRows.Clear();

			int idx = 0;
			
			foreach( fenvalinData.ScheduleData sched in fenvalinData.Schedule )
			{
				// Rest days show as R in the 20-pixel stage cell.
				stuff[0] = fenvalinData.stages[idx] == "Rest" ? "R" : fenvalinData.stages[idx];

				DateTime dt = sched.date;
				// The format gives a day abbreviation, the month name and a two-digit day. A
				// suffix of (M), (TT) or (TTT) is then added for the stage type.
				string sdate = dt.ToString( "ddd, MMMM dd" );
				if( sched.type == fenvalinData.RaceTypes.Mountain )
				{
					sdate += "(M)";
				}

				if( sched.type == fenvalinData.RaceTypes.TimeTrial )
				{
					sdate += "(TT)";
				}

				if( sched.type == fenvalinData.RaceTypes.TeamTimeTrial )
				{
					sdate += "(TTT)";
				}
				stuff[1] = sdate;

				// ConvertDist returns miles when uom is Miles, and DistanceLbl adds the matching
				// suffix.
				stuff[2] = this.ConvertDist( sched.distKm ).ToString() + Data.DistanceLbl;

				stuff[3]	= sched.fromCity;
				
				stuff[4]	= sched.toCity;
			

				row			= new Row( 1, 1, stuff, mapping );
				// Even rows use template 1 (white) and odd rows template 2 (gainsboro), so rows
				// alternate in shade. Template 0 is the heading template.
				if( idx % 2 == 0 )
				{
					row.TemplateIndex = 1;
				}
				else
				{
					row.TemplateIndex = 2;
				}
				// This is exact DateTime equality, so a Schedule date with a time of day never
				// matches. If no date matches, CurrentStageIdx keeps its previous value.
				if( sched.date == System.DateTime.Today )
				{
					this.CurrentStageIdx = idx;
				}

				this.lvRoute.DataRows.Add( row );
				idx++;
			}

			this.lvRoute.EndInit();
		}
		
		private void LoadStakes()
		{
			this.lblStakes.Text = fenvalinData.Stakes;

			
		   
			// Uses the same 16-characters-per-12-pixel-line estimate as the facts text.
			int iHeight = fenvalinData.Stakes.Length / 16;
			
			lblStakes.Height = (iHeight * 12);
			
			this.vScrollBarStakes.Maximum = lblStakes.Height;
		}

		private void lvRoute_LinkClick(object sender, Resco.Controls.LinkEventArgs e)
		{
			// The clicked link cell holds a from or to city name. It is matched by exact name in
			// Cities, and only the first match opens a dialog.
			string		city	= e.CellData.ToString();

			foreach( fenvalinData.CityData item in fenvalinData.Cities )
			{
				if( item.City == city )
				{
					// RowIndex also indexes stages and Schedule, because LoadRouteData added one
					// row per Schedule entry in order.
					string sStage = fenvalinData.stages[e.RowIndex];
					int iStage = 0;

					// Rest days and the P stage have no number and pass 0. Any other label must
					// parse as an integer, or Convert.ToInt32 throws.
					if( sStage != "Rest" && sStage != "P" )
					{
						iStage = Convert.ToInt32( sStage );
					}
					frmCityDetail frm	= new frmCityDetail( item, (fenvalinData.ScheduleData)fenvalinData.Schedule[e.RowIndex], iStage );

					frm.ShowDialog();
					break;
				}
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The splash runs on its own thread while this thread sleeps for 4 seconds and then
			// loads the data.
			Thread t = new Thread(new ThreadStart(frmMain.StartSplash));
			t.Start();

			System.Threading.Thread.Sleep(4000);
			
			LoadFENVALIN();

			// Widths are fitted to the tab pages after loading, with the lists placed 4 pixels
			// from the left edge.
			this.lvRoute.Width = this.tabPage2.Width - 8;
			lvRoute.Left = 4;

			this.lvMountains.Width = this.tabPage6.Width - 8;
			lvMountains.Left = 4;

			CloseSplash();
		}

		private void LoadMountainsList()
		{
			// The loop runs over mountainProfiles but reads mountains[i], so the two arrays are
			// taken as the same length and order. Item i shows image i of imageList1.
			for( int i = 0; i < fenvalinData.mountainProfiles.Length; i++ )
			{
				string	stage	= fenvalinData.mountains[i].ToString();
				int		stageIdx= 0;

				
				// Finds where that stage label sits in stages. If nothing matches, stageIdx stays
				// 0 and the first Schedule entry is used.
				for( int sIdx = 0; sIdx < fenvalinData.stages.Length; sIdx++ )
				{
					if( fenvalinData.stages[sIdx].ToString() == stage )
					{
						stageIdx = sIdx;
						break;
					}
				}

				fenvalinData.ScheduleData schedule = (fenvalinData.ScheduleData)fenvalinData.Schedule[stageIdx];

				
				// For example, stage 10 from city A to city B gives the text "10 A - B".
				stage += " " + schedule.fromCity + " - " + schedule.toCity;
				ListViewItem item = new ListViewItem(stage);
				item.ImageIndex = i;
				this.lvMountains.Items.Add( item );
			}
		}

		

		private void menuView_Click(object sender, System.EventArgs e)
		{
			// 0 means no mountain has been chosen yet, so View does nothing until one is.
			if( SelectedMountainStage != 0 )
			{
				frmProfile frm = new frmProfile( SelectedMountainStage );

				frm.ShowDialog();
			}
		}

		private void lvMountains_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lvMountains.SelectedIndices.Count == 0 )
			    return;
			//if there is one mtn profile per mtn, then the index of the selected
			//item should be the same index as the stage array
			
			SelectedMountainStage = fenvalinData.mountains[lvMountains.SelectedIndices[0]];

			
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Select the current stage on the Route page
			if( tabControl1.SelectedIndex == 1 && CurrentStageIdx != 0 )
			{
				// CurrentStageIdx indexes DataRows directly because the rows were added one per
				// Schedule entry.
				this.lvRoute.DataRows[this.CurrentStageIdx].Selected = true;
				this.lvRoute.EnsureVisible(this.lvRoute.DataRows[this.CurrentStageIdx]);
			}
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frm = new frmAbout();
			frm.ShowDialog();
		}

		private void cboDays_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// -1 occurs when pictureBox2_MouseUp clears the selection, and the labels then keep
			// their old text.
			if( this.cboDays.SelectedIndex == -1 )
				return;

			fenvalinData.ScheduleData schedule = (fenvalinData.ScheduleData)this.cboDays.SelectedItem;

			lblFrom.Text = schedule.fromCity;
			
			lblTo.Text = schedule.toCity;


			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append( "Distance: " + schedule.distKm.ToString() + Data.DistanceLbl + "\r\n");
			sb.Append( "Type: " + schedule.type.ToString() + "\r\n\r\n" );

			// Every city is tested against both ends, so the From and To sections appear in the
			// order of Cities, not in from-then-to order.
			foreach( fenvalinData.CityData city in fenvalinData.Cities )
			{
				if( city.City == schedule.fromCity )
				{
					sb.Append("From(" + schedule.fromCity + "): \r\n" + city.Description + "\r\n\r\n");
				}

				if( city.City == schedule.toCity )
				{	
					sb.Append("To(" + schedule.toCity + "): \r\n" +  city.Description);
				}

			}

			this.lblMainDetails.Text = sb.ToString();
			{
				// Uses the same length estimate as the other scrolling texts. For example, 320
				// characters give 20 lines and a 240-pixel label.
				int iHeight = sb.Length / 16;
			
				lblMainDetails.Height = (iHeight * 12);
			
				this.vScrollMainDetails.Maximum = lblMainDetails.Height;
			}
            
		}

		private void vScrollMainDetails_ValueChanged(object sender, System.EventArgs e)
		{
			lblMainDetails.Top = -this.vScrollMainDetails.Value;
		}

		private void pictureBox2_MouseUp( object sender, MouseEventArgs e)
		{
			// Before the second race day the selection is cleared. Otherwise the number of days
			// since July 1 is used, and an out-of-range index is ignored, leaving the selection
			// unchanged.
			if( System.DateTime.Today < new System.DateTime( 2006,7,2 ) )
			{
				this.cboDays.SelectedIndex = -1;
				return;
			}

			
			// The number of days since the start is used as a combo index, matching the
			// one-entry-per-Schedule order from LoadDays. For example, three days after the start
			// selects index 3.
			int day2 = ( System.DateTime.Today - new System.DateTime( 2006, 7, 1 ) ).Days;
			try
			{
				this.cboDays.SelectedIndex = day2;
			}
			catch
			{
			}
		}

		private void vScrollBarStakes_ValueChanged(object sender, System.EventArgs e)
		{
			this.lblStakes.Top = -vScrollBarStakes.Value;
		}

		private void btnkm_Click(object sender, System.EventArgs e)
		{
			try
			{
				// For example, 10 km shows as 6.214 mi and 32,808.399 ft. The pattern adds
				// thousands separators, and values under 1 show without a leading zero, so 1 km
				// gives .621. Input that fails to parse throws, and the empty catch leaves the
				// labels unchanged.
				decimal	rKm	=	Data.ParseDecimal( this.txtkm.Text );
				decimal rmi = rKm * kmmi;
				decimal rft	= rmi * mift;


				lblmi.Text = (rmi).ToString("#,###.###");

				lblft.Text = (rft).ToString("#,###.###");
			}
			catch
			{
			}
		}

		private void btnkmhr_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Convert.ToDecimal parses with the current culture's number format.
				decimal rkmhr = Convert.ToDecimal( this.txtkmhr.Text );
				decimal rmihr = rkmhr * kmmi;
				
				lblmihr1.Text = (rmihr).ToString("#,###.###");

			}
			catch
			{
			}
		}

		private void btnkmtime_Click(object sender, System.EventArgs e)
		{
			try
			{
				decimal rKm		= Data.ParseDecimal( this.txtkmtime.Text );
				DateTime dtTime = Data.ParseTime( this.txttime.Text );
				int iHour		= dtTime.Hour;
				int iMin		= dtTime.Minute;
				int iSec		= dtTime.Second;

				// Only the hour, minute and second of the parsed DateTime count. For example, 40
				// km in 01:00:00 gives 3600 seconds, which shows as 40 km/hr and 24.85 mi/hr.
				int iTotalSec = (iHour * 3600) + (iMin * 60) + iSec;

				// A zero time throws DivideByZeroException, which the empty catch swallows.
				decimal rKmhr	= rKm * 3600 / iTotalSec; //distance per hour

				decimal rmihr	= rKmhr * kmmi;

				lblkmhr.Text = (rKmhr).ToString("#,###.##");

				lblmihr.Text = (rmihr).ToString("#,###.##");
			}
			catch
			{
			}
		}

		private void menuFullMap_Click(object sender, System.EventArgs e)
		{
			frmMap frm = new frmMap( frmMap.MapTypes.Full );
			frm.ShowDialog();
		}

		private void menuNorthMap_Click(object sender, System.EventArgs e)
		{
			frmMap frm = new frmMap( frmMap.MapTypes.North );
			frm.ShowDialog();
		}

		private void menuSouthMap_Click(object sender, System.EventArgs e)
		{
			frmMap frm = new frmMap( frmMap.MapTypes.South );
			frm.ShowDialog();
		}

		public double ConvertDist( double distance )
		{
			// Km returns the input unchanged. Miles multiplies through decimal, so 100 km returns
			// 62.137119.
			if(uom == UomTypes.Km)
			{
				return distance;
				
			}

			return (double)((decimal)distance * kmmi);
		}

		private void menuTv_Click(object sender, System.EventArgs e)
		{
			frmTv frm = new frmTv();
				
			frm.ShowDialog();
		}

	}
}
