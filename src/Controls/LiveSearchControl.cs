/*
 * Sends a text query to a SOAP web search service, shows the hits in a one-column grid, and lets
 * the user page through results and step from hit to hit. The search button and the two page
 * buttons set CurrentOffset and then call executeQuery. executeQuery builds a request from the
 * query box, the page size, the offset and the safe-search choice, and GetDataResults turns the
 * reply into a DataTable that is bound to the grid. Each row is drawn by griglia_CellPainting
 * straight from its bound DataRow. Double-click, the step buttons and the timer move the selection
 * and call NavigateTo, which raises NavigateToEvent with the selected row's Url.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using BookMarkManager.com.msn.search.soap;

namespace BookMarkManager.Controls
{
    public class LiveSearchControl : UserControl
    {
        private IContainer components = null;

        private TextBox txtQuery;
        private Label label1;
        private Button cmdSearch;
        private ImageList imglist;
        private Panel pnlbuttons;
        private Panel panel2;
        private Label lblTotals;
        private Label label3;
        private DataGridView griglia;
        private Panel panel3;
        private Panel panel4;
        private DataGridViewTextBoxColumn colResults;
        private Timer timerAutoNavigation;
        private ToolStrip toolNavigazione;
        private ToolStripButton btnNavigatePrevious;
        private ToolStripButton cmdStartStopNavigation;
        private ToolStripButton btnNavigateAfter;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnPrevOffset;
        private ToolStripButton btnNextOffset;
        private ToolStripLabel lblOffset;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private Panel pnlContorno;
        private ComboBox cmbSafe;
        private Label label2;

        /// <summary>
        /// Backing delegate for NavigateToEvent. The event's custom accessors add and remove
        /// handlers here, and NavigateTo invokes it directly.
        /// </summary>
        private NavigateUrlEventHAndler myEvent;
        public event NavigateUrlEventHAndler NavigateToEvent
        {
            add { myEvent += value; }
            remove { myEvent -= value; }
        }

        private bkmManager objBkm = null;
        /// <summary>
        /// Page size, sent as the request Count, and the step used by the next and previous page
        /// buttons.
        /// </summary>
        private int resultsForSearch = 50;
        /// <summary>
        /// Zero-based index of the first result requested, sent as the request Offset.
        /// </summary>
        private int currentOffset = 0;
        /// <summary>
        /// Kept as a string because it comes straight from the response total's ToString() and is
        /// shown as is in lblTotals.
        /// </summary>
        private string totalResults = "0";
        private SafeSearchOptions safeOption = SafeSearchOptions.Off;
        /// <summary>
        /// Holds the source name of the last response handled by GetDataResults. Within this
        /// control it is only written, never read.
        /// </summary>
        private string sourceTotals = "";

        public LiveSearchControl()
        {
            InitializeComponent();
            // The combo uses DropDownList style, so setting Text selects the matching "Off" item
            // and fires cmbSafe_SelectedIndexChanged. That keeps SafeOption and the combo in step
            // from the start.
            cmbSafe.Text = "Off";
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image list and the auto-navigation timer, so disposing it also
            // stops and releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panel3 is docked at the top and holds the query box, search button
        /// and safe-content combo. panel4 fills the rest and holds the navigation toolbar, the
        /// results grid and the orange totals bar. This method also wires every event handler the
        /// control uses and sets the timer to 10000 ms, so auto navigation advances one row every
        /// 10 seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LiveSearchControl));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.txtQuery = new TextBox();
            this.label1 = new Label();
            this.imglist = new ImageList(this.components);
            this.pnlbuttons = new Panel();
            this.toolNavigazione = new ToolStrip();
            this.btnNavigatePrevious = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.cmdStartStopNavigation = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnNavigateAfter = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnPrevOffset = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.lblOffset = new ToolStripLabel();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.btnNextOffset = new ToolStripButton();
            this.panel2 = new Panel();
            this.lblTotals = new Label();
            this.label3 = new Label();
            this.griglia = new DataGridView();
            this.colResults = new DataGridViewTextBoxColumn();
            this.panel3 = new Panel();
            this.cmbSafe = new ComboBox();
            this.label2 = new Label();
            this.pnlContorno = new Panel();
            this.cmdSearch = new Button();
            this.panel4 = new Panel();
            this.timerAutoNavigation = new Timer(this.components);
            this.pnlbuttons.SuspendLayout();
            this.toolNavigazione.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.griglia)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlContorno.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtQuery
            // 
            this.txtQuery.Dock = DockStyle.Fill;
            this.txtQuery.Location = new Point(2, 2);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(202, 20);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.KeyDown += new KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search:";
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = Color.Magenta;
            this.imglist.Images.SetKeyName(0, "search.ico");
            this.imglist.Images.SetKeyName(1, "repair.ico");
            this.imglist.Images.SetKeyName(2, "Output.bmp");
            this.imglist.Images.SetKeyName(3, "Input.bmp");
            this.imglist.Images.SetKeyName(4, "clock.bmp");
            this.imglist.Images.SetKeyName(5, "RolledBack.bmp");
            this.imglist.Images.SetKeyName(6, "Retry.bmp");
            // 
            // pnlbuttons
            // 
            this.pnlbuttons.Controls.Add(this.toolNavigazione);
            this.pnlbuttons.Dock = DockStyle.Top;
            this.pnlbuttons.Location = new Point(5, 5);
            this.pnlbuttons.Name = "pnlbuttons";
            this.pnlbuttons.Size = new Size(252, 25);
            this.pnlbuttons.TabIndex = 3;
            // 
            // toolNavigazione
            // 
            this.toolNavigazione.BackColor = Color.LightSkyBlue;
            this.toolNavigazione.Items.AddRange(new ToolStripItem[] {
                this.btnNavigatePrevious,
                this.toolStripSeparator2,
                this.cmdStartStopNavigation,
                this.toolStripSeparator3,
                this.btnNavigateAfter,
                this.toolStripSeparator1,
                this.btnPrevOffset,
                this.toolStripSeparator4,
                this.lblOffset,
                this.toolStripSeparator5,
                this.btnNextOffset});
            this.toolNavigazione.Location = new Point(0, 0);
            this.toolNavigazione.Name = "toolNavigazione";
            this.toolNavigazione.RenderMode = ToolStripRenderMode.System;
            this.toolNavigazione.Size = new Size(252, 25);
            this.toolNavigazione.Stretch = true;
            this.toolNavigazione.TabIndex = 11;
            this.toolNavigazione.Text = "toolStrip1";
            // 
            // btnNavigatePrevious
            // 
            this.btnNavigatePrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnNavigatePrevious.Image = global::BookMarkManager.Properties.Resources.Output;
            this.btnNavigatePrevious.ImageTransparentColor = Color.Magenta;
            this.btnNavigatePrevious.Name = "btnNavigatePrevious";
            this.btnNavigatePrevious.Size = new Size(23, 22);
            this.btnNavigatePrevious.Click += new EventHandler(this.btnNavigatePrevious_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // cmdStartStopNavigation
            // 
            this.cmdStartStopNavigation.Image = global::BookMarkManager.Properties.Resources.clock;
            this.cmdStartStopNavigation.ImageTransparentColor = Color.Magenta;
            this.cmdStartStopNavigation.Name = "cmdStartStopNavigation";
            this.cmdStartStopNavigation.Size = new Size(77, 22);
            this.cmdStartStopNavigation.Text = "Start Auto";
            this.cmdStartStopNavigation.Click += new EventHandler(this.cmdStartStopNavigation_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // btnNavigateAfter
            // 
            this.btnNavigateAfter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnNavigateAfter.Image = global::BookMarkManager.Properties.Resources.Input1;
            this.btnNavigateAfter.ImageTransparentColor = Color.Magenta;
            this.btnNavigateAfter.Name = "btnNavigateAfter";
            this.btnNavigateAfter.Size = new Size(23, 22);
            this.btnNavigateAfter.Click += new EventHandler(this.btnNavigateAfter_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btnPrevOffset
            // 
            this.btnPrevOffset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPrevOffset.Image = global::BookMarkManager.Properties.Resources.BuilderDialog_RemoveAll;
            this.btnPrevOffset.ImageTransparentColor = Color.Magenta;
            this.btnPrevOffset.Name = "btnPrevOffset";
            this.btnPrevOffset.Size = new Size(23, 22);
            this.btnPrevOffset.Click += new EventHandler(this.btnPrevOffset_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = false;
            this.lblOffset.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.lblOffset.Image = ((Image)(resources.GetObject("lblOffset.Image")));
            this.lblOffset.ImageTransparentColor = Color.Magenta;
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new Size(30, 22);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // btnNextOffset
            // 
            this.btnNextOffset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnNextOffset.Image = global::BookMarkManager.Properties.Resources.BuilderDialog_AddAll;
            this.btnNextOffset.ImageTransparentColor = Color.Magenta;
            this.btnNextOffset.Name = "btnNextOffset";
            this.btnNextOffset.Size = new Size(23, 22);
            this.btnNextOffset.Click += new EventHandler(this.btnNextOffset_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Orange;
            this.panel2.Controls.Add(this.lblTotals);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(5, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(252, 26);
            this.panel2.TabIndex = 4;
            // 
            // lblTotals
            // 
            this.lblTotals.AutoSize = true;
            this.lblTotals.Location = new Point(54, 6);
            this.lblTotals.Name = "lblTotals";
            this.lblTotals.Size = new Size(0, 13);
            this.lblTotals.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(7, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Totals:";
            // 
            // griglia
            // 
            this.griglia.AllowUserToAddRows = false;
            this.griglia.AllowUserToDeleteRows = false;
            this.griglia.AllowUserToOrderColumns = true;
            this.griglia.BackgroundColor = Color.LightSkyBlue;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.Orange;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.griglia.ColumnHeadersDefaultCellStyle = headerStyle;
            this.griglia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.griglia.Columns.AddRange(new DataGridViewColumn[] {
                this.colResults});
            this.griglia.Dock = DockStyle.Fill;
            this.griglia.Location = new Point(5, 30);
            this.griglia.Name = "griglia";
            this.griglia.ReadOnly = true;
            this.griglia.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.griglia.RowHeadersVisible = false;
            this.griglia.RowTemplate.DefaultCellStyle.BackColor = Color.LightCyan;
            this.griglia.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Orange;
            this.griglia.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.griglia.Size = new Size(252, 282);
            this.griglia.TabIndex = 5;
            this.griglia.CellDoubleClick += new DataGridViewCellEventHandler(this.griglia_CellDoubleClick);
            this.griglia.CellPainting += new DataGridViewCellPaintingEventHandler(this.griglia_CellPainting);
            this.griglia.Resize += new EventHandler(this.griglia_Resize);
            // 
            // colResults
            // 
            this.colResults.HeaderText = "Results:";
            this.colResults.Name = "colResults";
            this.colResults.ReadOnly = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Orange;
            this.panel3.Controls.Add(this.cmbSafe);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.pnlContorno);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.cmdSearch);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(262, 81);
            this.panel3.TabIndex = 6;
            // 
            // cmbSafe
            // 
            this.cmbSafe.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbSafe.BackColor = Color.AliceBlue;
            this.cmbSafe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSafe.FormattingEnabled = true;
            this.cmbSafe.Items.AddRange(new object[] {
                "Off",
                "Moderated",
                "Strict"});
            this.cmbSafe.Location = new Point(84, 52);
            this.cmbSafe.Name = "cmbSafe";
            this.cmbSafe.Size = new Size(135, 21);
            this.cmbSafe.TabIndex = 7;
            this.cmbSafe.SelectedIndexChanged += new EventHandler(this.cmbSafe_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Safe Content:";
            // 
            // pnlContorno
            // 
            this.pnlContorno.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlContorno.BackColor = Color.DodgerBlue;
            this.pnlContorno.Controls.Add(this.txtQuery);
            this.pnlContorno.Location = new Point(13, 26);
            this.pnlContorno.Name = "pnlContorno";
            this.pnlContorno.Padding = new Padding(2);
            this.pnlContorno.Size = new Size(206, 24);
            this.pnlContorno.TabIndex = 5;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdSearch.FlatStyle = FlatStyle.Flat;
            this.cmdSearch.ImageKey = "search.ico";
            this.cmdSearch.ImageList = this.imglist;
            this.cmdSearch.Location = new Point(225, 26);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new Size(26, 21);
            this.cmdSearch.TabIndex = 2;
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.DodgerBlue;
            this.panel4.Controls.Add(this.griglia);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.pnlbuttons);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 81);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new Padding(5);
            this.panel4.Size = new Size(262, 343);
            this.panel4.TabIndex = 7;
            // 
            // timerAutoNavigation
            // 
            this.timerAutoNavigation.Interval = 10000;
            this.timerAutoNavigation.Tick += new EventHandler(this.timerAutoNavigation_Tick);
            // 
            // LiveSearchControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Name = "LiveSearchControl";
            this.Size = new Size(262, 424);
            this.pnlbuttons.ResumeLayout(false);
            this.pnlbuttons.PerformLayout();
            this.toolNavigazione.ResumeLayout(false);
            this.toolNavigazione.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.griglia)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlContorno.ResumeLayout(false);
            this.pnlContorno.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public bkmManager ObjBkm
        {
            get { return objBkm; }
            set { objBkm = value; }
        }
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press in the query box is handed to the bkmManager, so ObjBkm must be
            // assigned before the user can type.
            objBkm.SetGotFocus(e);
        }


        public int ResultsForSearch
        {
            get { return resultsForSearch; }
            set { resultsForSearch = value; }
        }

        public int CurrentOffset
        {
            get { return currentOffset; }
            // The label shows the offset as a 1-based position. For example, offset 0 shows "1"
            // and offset 50 shows "51".
            set { currentOffset = value; lblOffset.Text = (value + 1).ToString(); }
        }

        public string TotalResults
        {
            get { return totalResults; }
            // Also refreshes the totals label, so assigning the property is enough to update the
            // display.
            set { totalResults = value; lblTotals.Text = value;  }
        }

        public SafeSearchOptions SafeOption
        {
            get { return safeOption; }
            set { safeOption = value; }
        }

        public string SourceTotals
        {
            get { return sourceTotals; }
            set { sourceTotals = value; }
        }

        public void executeQuery()
        {
            //Compose the query string.
            try
            {
                // A blank or whitespace-only query shows a notice and returns before any request
                // is sent, leaving the grid as it was.
                if (txtQuery.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Insert text to search", "Live Search", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Build the search request.
                SearchRequest request = new SearchRequest();
                request.AppID = "YOUR_LIVE_SEARCH_APP_ID";

                // Only one source is requested: web results, with all fields, Count taken from
                // ResultsForSearch and Offset taken from CurrentOffset.
                int size = 1;
                

                // Specify the sources.
                SourceRequest[] _sources = new SourceRequest[size];

                _sources[0] = new SourceRequest();
                _sources[0].Source = SourceType.Web;
                _sources[0].ResultFields = ResultFieldMask.All;
                _sources[0].Count = ResultsForSearch;
                _sources[0].Offset = CurrentOffset;
                
                request.Query = txtQuery.Text;
                request.Requests = _sources;
                request.SafeSearch = SafeOption;
                // The culture name of the current thread (for example "en-US") is sent along with
                // the query.
                request.CultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;
                //End set search parameters

                // Web service object.
                SearchResponse response = LiveSearchWS.Search(request);

                DataTable dtResults = GetDataResults(response);
                // With column generation off, the grid keeps only colResults. That column has no
                // bound property, so its cells show nothing until griglia_CellPainting draws the
                // row's fields from the bound DataRow.
                griglia.AutoGenerateColumns = false;
                griglia.DataSource = dtResults;
            }
            catch (SoapException sex)
            {
                // Only SOAP and web failures are caught and shown in full. Any other exception
                // goes up to the caller, and in these cases the grid keeps its previous data.
                MessageBox.Show(sex.ToString());
            }
            catch (WebException wex)
            {
                MessageBox.Show(wex.ToString());
            }


        }

        /// <summary>
        /// Flattens every source response into one table with the columns from InitDtResults, one
        /// row per result in reply order.
        /// </summary>
        public DataTable GetDataResults(SearchResponse searchResponse)
        {
           DataTable dtResults = InitDtResults();


            foreach (SourceResponse response in searchResponse.Responses)
            {
                Result[] results = response.Results;
               
                // Totals are overwritten by every response, so a query with no hits shows 0.
                SourceTotals = response.Source.ToString();
                TotalResults = response.Total.ToString();

                foreach (Result result in results)
                {
                    
                      DataRow dr = dtResults.NewRow();
                      // Null or empty fields are not written, so the cell stays DBNull. The
                      // painter shows DBNull as "nd", and NavigateTo cannot read a DBNull Url.
                      if (result.Title != null && result.Title != String.Empty) dr["Title"] = result.Title;
                      if (result.Description != null && result.Description != String.Empty) dr["Description"] = result.Description;
                      if (result.DisplayUrl != null && result.DisplayUrl != String.Empty) dr["DisplayUrl"] = result.DisplayUrl;
                      if (result.Url != null && result.Url != String.Empty) dr["Url"] = result.Url;
                      if (result.SearchTags != null && result.SearchTags != String.Empty) dr["SearchTags"] = result.SearchTags;
                      if (result.CacheUrl != null && result.CacheUrl != String.Empty) dr["CacheUrl"] = result.CacheUrl;
                      dtResults.Rows.Add(dr);
                }
            }

            return dtResults;
        }

        /// <summary>
        /// Column names and order here are what GetDataResults writes to and what the painter and
        /// NavigateTo read by name.
        /// </summary>
        private DataTable InitDtResults()
       {
           DataTable dtResults = new DataTable();
           dtResults.Columns.Add("Title",typeof(String));
           dtResults.Columns.Add("Description", typeof(String));
           dtResults.Columns.Add("DisplayUrl", typeof(String));
           dtResults.Columns.Add("Url", typeof(String));
           dtResults.Columns.Add("SearchTags", typeof(String));
           dtResults.Columns.Add("CacheUrl", typeof(String));

           return dtResults;
       }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // reset the search results offset.
            CurrentOffset = 0;
            // A new search always starts from the first page.
            executeQuery();
        }

        private void btnNextOffset_Click(object sender, EventArgs e)
        {
            // The offset moves by a page of ResultsForSearch results; the setter also refreshes
            // the offset label.
            CurrentOffset += ResultsForSearch;
            executeQuery();
           

        }

        private void btnPrevOffset_Click(object sender, EventArgs e)
        {
            // On the first page no request is sent. Otherwise the offset moves back one page and
            // the query is sent again, for example from 100 to 50 with the default page size.
            if (CurrentOffset == 0)
                return;

            CurrentOffset -= ResultsForSearch;
            executeQuery();
        }

        private void griglia_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
          {
              int colIndex = e.ColumnIndex;
              int rowIndex = e.RowIndex;

              Brush txtTitleBrush = Brushes.OrangeRed;
              Brush txtDescriptionBrush = Brushes.Blue;
              Brush txtUrlBrush = Brushes.Black;
              Brush txtSearchTagsBrush = Brushes.Black;

              bool showTitle=true;
              bool showDescription=true;
              bool showUrl=true;
              bool showSearchTags=true;

              // Header cells, where the row or column index is -1, are left to the default
              // painter.
              if (colIndex != -1 && rowIndex != -1)
              {
                  // Only on-screen cells are drawn by hand. Any other cell falls through with
                  // Handled still false.
                  if ((e.State & DataGridViewElementStates.Displayed) == DataGridViewElementStates.Displayed)
                  {
                      Rectangle _rectangle = new Rectangle(
                          e.CellBounds.X + 1, e.CellBounds.Y + 1,
                          e.CellBounds.Width - 4, e.CellBounds.Height - 4);
                      Brush gridBrush = new SolidBrush(this.griglia.GridColor);
                      Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor);

                      // If it is a selected cell, adjust the back color accordingly
                      if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                      {
                          backColorBrush.Dispose();
                          backColorBrush = new SolidBrush(e.CellStyle.SelectionBackColor);
                      }

                      using (Pen gridLinePen = new Pen(gridBrush))
                      {
                          // Draw the background
                          e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                          // Draw the grid lines (only the right and bottom lines;
                          // DataGridView takes care of the others)
                          e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                              e.CellBounds.Bottom - 1, e.CellBounds.Right - 1,
                              e.CellBounds.Bottom - 1);
                          e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1,
                              e.CellBounds.Top, e.CellBounds.Right - 1,
                              e.CellBounds.Bottom);

                          // Draws a rectangle around the cell.
                          e.Graphics.DrawRectangle(Pens.Blue, _rectangle);

                          // Reads the fields from the DataRowView the grid is bound to, so this
                          // only works while DataSource is a table built by GetDataResults.
                          DataRow drResult = ((DataRowView)griglia.Rows[e.RowIndex].DataBoundItem).Row;

                          // "nd" is drawn for any field that GetDataResults left as DBNull.
                          string title = "nd";
                          string description = "nd";
                          string url = "nd";
                          string searchTags = "nd";

                          if (drResult["Title"] != DBNull.Value) title = (string)drResult["Title"];
                          if (drResult["description"] != DBNull.Value) description = (string)drResult["description"];
                          if (drResult["displayUrl"] != DBNull.Value) url = (string)drResult["displayUrl"];
                          if (drResult["searchTags"] != DBNull.Value) searchTags = (string)drResult["searchTags"];




                          StringFormat strformat = new StringFormat();
                          strformat.Alignment = StringAlignment.Near;

                          float rowTop = e.CellBounds.Y + 2;

                          // find text height
                          float titleHeight = e.Graphics.MeasureString(title, e.CellStyle.Font, e.CellBounds.Width - 4).Height;
                          float descriptionHeight = e.Graphics.MeasureString(description, e.CellStyle.Font, e.CellBounds.Width - 4).Height;
                          float urlHeight = e.Graphics.MeasureString(url, e.CellStyle.Font, e.CellBounds.Width - 4).Height;
                          float searchTagsHeight = e.Graphics.MeasureString(searchTags, e.CellStyle.Font, e.CellBounds.Width - 4).Height;
                          float totalTextHeight = titleHeight + descriptionHeight + urlHeight + searchTagsHeight;

                          // The show flags are always true here, so all four blocks are drawn:
                          // title on a light yellow band, then description, display URL and search
                          // tags, each placed below the last by advancing rowTop.
                          if (showTitle)
                          {
                              RectangleF recTitle = new RectangleF(new PointF(e.CellBounds.X + 2, rowTop), new SizeF(e.CellBounds.Width - 4, rowTop + titleHeight));

                              // draw items
                              e.Graphics.FillRectangle(Brushes.LightYellow, recTitle.X, recTitle.Top, recTitle.Width - 2,
                                              titleHeight);

                              e.Graphics.DrawString(title, e.CellStyle.Font, txtTitleBrush, recTitle, strformat);

                              e.Graphics.DrawLine(Pens.Black, recTitle.X, recTitle.Height + 2, recTitle.Width, recTitle.Height + 2);
                              rowTop = rowTop + titleHeight + 4;
                          }

                          if (showDescription)
                          {
                              RectangleF recBody = new RectangleF(new PointF(e.CellBounds.X + 2, rowTop), new SizeF(e.CellBounds.Width - 4, rowTop + descriptionHeight));

                              // draw items
                              e.Graphics.DrawString(description, e.CellStyle.Font, txtDescriptionBrush, recBody, strformat);

                              rowTop = rowTop + descriptionHeight + 2;
                          }

                          if (showUrl)
                          {
                              RectangleF recUrl = new RectangleF(new PointF(e.CellBounds.X + 2, rowTop), new SizeF(e.CellBounds.Width - 4, rowTop + urlHeight));

                              // draw items
                              e.Graphics.DrawString(url, e.CellStyle.Font, txtUrlBrush, recUrl, strformat);
                              rowTop = rowTop + urlHeight + 2;
                          }

                          if (showSearchTags)
                          {
                              RectangleF recSearchTags = new RectangleF(new PointF(e.CellBounds.X + 2, rowTop), new SizeF(e.CellBounds.Width - 4, rowTop + searchTagsHeight));

                              // draw items
                              e.Graphics.DrawString(searchTags, e.CellStyle.Font, txtSearchTagsBrush, recSearchTags, strformat);
                              rowTop = rowTop + searchTagsHeight + 4;
                          }
                          strformat.Dispose();

                          // The row height is set from the measured text plus 15 pixels, so each
                          // row grows to fit its wrapped text. For example, four one-line blocks
                          // of 13 pixels give 52 + 15 = 67.
                          griglia.Rows[e.RowIndex].Height = ((int)totalTextHeight) + 15;

                          // Marks the cell as painted so the grid does not draw its own content
                          // over it.
                          e.Handled = true;

                      }

                      gridBrush.Dispose();
                      backColorBrush.Dispose();
                  }
              }
          }
          catch (Exception)
          {
              
          }
        }

        private void griglia_Resize(object sender, EventArgs e)
        {
            try
            {
                // Keeps the single column 20 pixels narrower than the grid, for example 232 for a
                // 252-pixel grid. If the grid gets too narrow and the width is refused, the empty
                // catch drops it.
                colResults.Width = griglia.Width-20;
            }
            catch
            {
            }
        }

        private void griglia_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click navigates only when a listener is attached to NavigateToEvent.
            if (myEvent != null)
            {
                NavigateTo();
            }
        }

        private void NavigateTo()
        {
            try
            {
                // Needs a bound table and at least one selected row. With full-row selection, the
                // row moved to by the step methods is SelectedRows[0].
                if (griglia.DataSource != null && griglia.SelectedRows.Count > 0)
                {
                    // The address passed on is the Url column; DisplayUrl is only shown. A row whose
                    // Url was empty holds DBNull, the cast throws, and the catch below drops the
                    // navigation silently.
                    string url = (string)((DataRowView)griglia.SelectedRows[0].DataBoundItem).Row["Url"];

                    UrlEventArgs objArgs = new UrlEventArgs(url);

                    // Handlers receive the address in UrlEventArgs, with this control as sender.
                    myEvent(this, objArgs);
                }
            }
            catch
            {
            }
        }

        private void btnNavigatePrevious_Click(object sender, EventArgs e)
        {
            NavigatePrevious();
        }

        private void btnNavigateAfter_Click(object sender, EventArgs e)
        {
            NavigateAfter();
        }

        private void NavigatePrevious()
        {
            // Nothing happens on the first row or when nothing is bound or current.
            if (griglia.DataSource != null && griglia.CurrentRow != null && griglia.CurrentRow.Index > 0)
            {
                // The current row is deselected before the current cell moves up, so the old row
                // does not stay selected beside the new one that NavigateTo reads.
                griglia.Rows[griglia.CurrentRow.Index].Selected = false;
                griglia.CurrentCell = griglia.Rows[griglia.CurrentRow.Index - 1].Cells[0];
                
                NavigateTo();
            }

        }

        private void NavigateAfter()
        {
            // Returns when there is nothing to step through. On the last row the inner check also
            // leaves the selection unchanged.
            if (griglia.DataSource == null || griglia.Rows.Count == 0 || griglia.CurrentRow == null) return;


            if (griglia.CurrentRow.Index < griglia.Rows.Count - 1)
            {
                int currentRow = griglia.CurrentRow.Index;
                griglia.Rows[currentRow].Selected = false;
                // Moving the current cell one row down selects that row under full-row selection,
                // and NavigateTo then reports its Url.
                griglia.CurrentCell = griglia.Rows[currentRow+1].Cells[0];
                NavigateTo();
            }


        }

        private void cmdStartStopNavigation_Click(object sender, EventArgs e)
        {
            // Auto navigation is refused on an empty grid, which has no row to step through.
            if (griglia.Rows.Count == 0) {
                MessageBox.Show("No items","Scroll result",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }

            StartStopNavigation();
        }

        private void StartStopNavigation()
        {
            // Toggles the timer and keeps the button text matching its state, so both the button
            // and the tick handler can call this to switch auto navigation on or off.
            if (timerAutoNavigation.Enabled)
            {
                timerAutoNavigation.Stop();       
                cmdStartStopNavigation.Text = "Start Auto";
            }
            else
            {
                timerAutoNavigation.Start();
                cmdStartStopNavigation.Text = "Stop Auto";
            }
        }

        /// <summary>
        /// Each tick, every 10 seconds, steps one row down and reports it.
        /// </summary>
        private void timerAutoNavigation_Tick(object sender, EventArgs e)
        {
            NavigateAfter();
            // When auto navigation reaches the last row, or a new search left no current row, the
            // timer is toggled off through StartStopNavigation so the button text switches back
            // as well.
            if (griglia.CurrentRow == null || griglia.CurrentRow.Index == griglia.Rows.Count-1) StartStopNavigation();
        }

        private void cmbSafe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo text to the service option. The "Moderated" item maps to
            // SafeSearchOptions.Moderate. The new value is used by the next executeQuery call, not
            // by the results already shown.
            string val = cmbSafe.Text;

            switch (val)
            {
                case "Off":
                    SafeOption = SafeSearchOptions.Off;
                    break;
                case "Moderated":
                    SafeOption = SafeSearchOptions.Moderate;
                    break;
                case "Strict":
                    SafeOption = SafeSearchOptions.Strict;
                    break;
            }
        }

    }

}
