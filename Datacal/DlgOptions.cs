/*
 * Options dialog whose properties read and write its controls directly, so a caller sets them
 * before showing it and reads them once it closes with OK. The check box handler and the
 * LangDefault setter keep the language combo disabled while the box is checked. The browse button
 * fills the logo path box from a file picker.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace Datacal
{
    public partial class DlgOptions : System.Windows.Forms.Form
    {
        #region Private members

        #region private vars
        /// <summary>
        /// Gives the file picker its filter and title text; the dialog title comes from
        /// DatacalApp.ResourceFile instead.
        /// </summary>
        private ResourceManager _resourceFile;
        #endregion

        #endregion

        #region Public Properties

        internal Boolean LangDefault 
        {
            // A checked box means the default language, so the combo is disabled.
            set { ckbDefaultLang.Checked = value; cbChoiceLang.Enabled = !value; }
            get { return ckbDefaultLang.Checked; }
        }
        internal int LangChoice
        {
            // The combo has four items, so any value outside -1..3 throws
            // ArgumentOutOfRangeException.
            set { cbChoiceLang.SelectedIndex = value; }
            // Index into the four designer-defined language items, or -1 when none is selected.
            get { return cbChoiceLang.SelectedIndex; }
        }
        internal String ImpLogoPath
        {
            set { tbFileLogo.Text = value; }
            get { return tbFileLogo.Text; }
        }
        #endregion

        #region Constructors

        public DlgOptions()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the help provider.
            onLineHelpProvider.HelpNamespace = DatacalApp.HelpFile;
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());
        }

        #endregion

        #region Handlers

        private void DlgOptions_Load(object sender, EventArgs e)
        {
            // Set dialog title
            this.Text = DatacalApp.Title + " : " + DatacalApp.ResourceFile.GetString("IDS_TITLE_OPTIONS");

        }

        private void ckbDefaultLang_CheckedChanged(object sender, EventArgs e)
        {
            cbChoiceLang.Enabled = !ckbDefaultLang.Checked;
        }

        private void btBrowseLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            string strImgFilter = _resourceFile.GetString("IDS_FIELD_IMAGE_FILES") + " " + "(*.bmp;*.jpg;*.gif;*.png;*.jpe)";
                // A single description|pattern pair, so the picker lists only these five
                // extensions.
                dlg.Filter = strImgFilter + @"|*.bmp;*.jpg;*.gif;*.png;*.jpe";
            dlg.Title = _resourceFile.GetString("IDS_OPEN_IMAGE_FILES");

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Cancelling keeps the previous path.
                tbFileLogo.Text = dlg.FileName;
            }
            dlg.Dispose();
        }
        #endregion
    }
}
