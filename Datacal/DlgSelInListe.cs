/*
 * Lets the user pick one entry from a list given as a newline-separated string. Assigning
 * ListeElem refills the list box, and ListeSelection returns the chosen line after OK or a
 * double-click.
 */
using System;
using System.Windows.Forms;

namespace Datacal
{
    public partial class DlgSelInListe : Form
    {
        #region Properties
        // Lines separated by '\n'; the empty ones are left out.
        public string ListeElem
        {
            set
            {
                this.lbListe.Items.Clear();
                this.lbListe.Items.AddRange(value.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                if (this.lbListe.Items.Count > 0)
                    this.lbListe.SelectedIndex = 0;
                // OK stays disabled for an empty list, so a dialog accepted with OK always has a
                // selection.
                this.btOk.Enabled = (this.lbListe.Items.Count > 0);
            }
        }

        public string ListeSelection
        {
            // Returns null when nothing is selected.
            get { return (string)this.lbListe.SelectedItem; }
        }
        #endregion "Properties"

        // constructor
        public DlgSelInListe()
        {
            this.InitializeComponent();
        }

        private void lbListe_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbListe.SelectedItem != null)
                this.DialogResult = DialogResult.OK;
        }
    }
}
