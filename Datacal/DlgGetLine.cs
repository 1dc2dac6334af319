/*
 * Asks for one line of text. Each property reads and writes a control directly (the caption, the
 * label and the text box), so callers set them before showing the dialog and read LineText after
 * it closes.
 */
using System.Windows.Forms;

namespace Datacal
{
    public partial class DlgGetLine : Form
    {
        #region Properties
        public string TitleText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string MessageText
        {
            get { return this.lbMessage.Text; }
            set { this.lbMessage.Text = value; }
        }

        public string LineText
        {
            get { return this.tbLine.Text; }
            set { this.tbLine.Text = value; }
        }
        #endregion "Properties"

        // constructor
        public DlgGetLine()
        {
            this.InitializeComponent();
        }
    }
}
