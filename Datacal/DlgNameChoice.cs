/*
 * Modal dialog that asks for a name, starting with a default taken from the resource string
 * IDS_NEW_CONFIG_NAME. ChoiceName is refreshed from the text box when it validates, so the caller
 * reads the edited text after the dialog closes.
 */
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

namespace Datacal
{
    public partial class DlgNameChoice : Form
    {
        #region class data
        ResourceManager _resourceFile;
        private string _choiceName;
        #endregion

        #region Properties
        public string ChoiceName
        {
            get { return _choiceName; }
            // Sets both the stored value and the box, keeping them equal.
            set { _choiceName = value; this.tbName.Text = value; }
        }

        public string LibelleName
        {
            get { return this.lbName.Text; }
            set { this.lbName.Text = value; }
        }

        public int MaxLength
        {
            get {return this.tbName.MaxLength;}
            set {this.tbName.MaxLength = value;}
        }
        #endregion "Properties"
        
        // constructor
        public DlgNameChoice()
        {
            this.InitializeComponent();
            _resourceFile = new ResourceManager("Datacal.Resource", Assembly.GetExecutingAssembly());

            _choiceName = _resourceFile.GetString("IDS_NEW_CONFIG_NAME");
            this.tbName.Text = _choiceName;

        }

        private void tbConfigName_Validating(object sender, CancelEventArgs e)
        {
            // Validation never cancels, so any text, including empty, is accepted.
            _choiceName = this.tbName.Text;
        }
        
    }
}
