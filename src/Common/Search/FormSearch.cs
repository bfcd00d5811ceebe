/*
 * Runs a forward or backward text search over either a tab control or a single grid, through a
 * helper that shares one SearchData object holding the target. The grid-only constructor uses
 * SearchFuncForNonetab instead of SearchFunc. The checkboxes write straight into Property.cfg.data
 * and are filled from it on load, so the next dialog starts with the same choices. The text is
 * saved on closing so SearchNext and SearchBack can repeat it without the dialog.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.Common.Search;
using NetworkDesignAutomation.CustomControl;



namespace NetworkDesignAutomation.Common.Search
{
    public partial class FormSearch : Form
    {

        TabControl tabControl;
        SearchData DC;
        SearchFunc FC;
        /// <summary>
        /// Set only in FormSearch_FormClosing; until the dialog has closed once it is null.
        /// </summary>
        string SearchStr;


        public FormSearch(TabControl tabControl) {
            InitializeComponent();
            this.tabControl = tabControl;
            DC = new SearchData();
            DC.tabControl = tabControl;
            FC = new SearchFunc(DC);
        }

        public FormSearch(TabControl tabControl, Func<TabPage, bool> searchNoDgvTab)
        {
            InitializeComponent();
            this.tabControl = tabControl;
            DC = new SearchData();
            DC.tabControl = tabControl;
            FC = new SearchFunc(DC);
            // Hands the caller's per-page predicate to the helper for tab pages.
            FC.SearchNotDgvTab = searchNoDgvTab;
        }

        public FormSearch(DataGridView dgv) {
            InitializeComponent();
            DC = new SearchData(){ DGV = dgv };
            // Grid-only mode leaves tabControl unset.
            FC = new SearchFuncForNonetab(DC);
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            // The flag is raised only while the helper runs.
            WIN.IsSearching = true;
            int r = FC.Search(SearchText.Text);
            WIN.IsSearching = false;
            // A positive result is a message code shown through CEM.Msg; zero or below shows
            // nothing.
            if (r > 0) {
                CEM.Msg(r, "", true);
            }
            if (Property.cfg.data.SearchClose) {
                this.Close();
            }
        }
        private void SearchBackBtn_Click(object sender, EventArgs e)
        {
            WIN.IsSearching = true;
            int r = FC.SearchBack(SearchText.Text);
            WIN.IsSearching = false;
            if (r > 0) {
                CEM.Msg(r, "", true);
            }
            if (Property.cfg.data.SearchClose) {
                this.Close();
            }
        }

        /// <summary>
        /// Repeats the last closed dialog's text and returns the code for the caller to report.
        /// </summary>
        internal int SearchNext() {
            WIN.IsSearching = true;
            int r = FC.Search(SearchStr);
            WIN.IsSearching = false;
            return r;
        }
        internal int SearchBack() {
            WIN.IsSearching = true;
            int r = FC.SearchBack(SearchStr);
            WIN.IsSearching = false;
            return r;
        }

        private void ChancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            SearchStr = SearchText.Text;
        }

        private void CloseCheck_CheckedChanged(object sender, EventArgs e)
        {
            Property.cfg.data.SearchClose = CloseCheck.Checked;
        }

        private void CompleteSearchCheck_CheckedChanged(object sender, EventArgs e)
        {
            Property.cfg.data.CompleteSearch = CompleteSearchCheck.Checked;
        }

        private void WithScaleCheck_CheckedChanged(object sender, EventArgs e)
        {
            Property.cfg.data.WithScale = WithScaleCheck.Checked;
        }

        private void FormSearch_Load(object sender, EventArgs e)
        {
            // Setting Checked may raise CheckedChanged, which writes the same value back.
            CloseCheck.Checked = Property.cfg.data.SearchClose;
            CompleteSearchCheck.Checked = Property.cfg.data.CompleteSearch;
            WithScaleCheck.Checked = Property.cfg.data.WithScale;
        }
    }
}
