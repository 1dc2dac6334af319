/*
 * Shows the product title, program version, company, instrument library version, licence state and
 * host ID. The two licence buttons close the box with OK and store the choice in UserChoice, and
 * the code that opened the box acts on it after it closes. DoRecordLicence and DoRequestLicence
 * are static and work on DatacalApp.DLicence directly, so they run without an AboutBox instance.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Datacal
{
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Both values are above zero, so neither can be mistaken for the unset UserChoice.
        /// </summary>
        public enum eLicRslt { LIC_REQUEST = 1001, LIC_RECORD = 1002 }

        #region class data
        private int _userChoice;
        #endregion

        #region Properties
        // 0 when the box is just closed, else an eLicRslt value.
        public int UserChoice
        {
            get { return _userChoice; }
        }

        // Greys the licence state, as at start-up when no licence could be found.
        public bool LicenceDimmed
        {
            get { return !this.lbLicence.Enabled; }
            set { this.lbLicence.Enabled = !value; }
        }
        #endregion "Properties"

        // constructor
        public AboutBox()
        {
            this.InitializeComponent();
            DatacalLic lic = DatacalApp.DLicence;
            // Read once and used both to pick the licence text and to relabel the record button.
            int nDays = lic.GetRemainingDays();
            string sLic;
            // Validity is tested first, so the expired and remaining-days texts only appear for a
            // valid licence. Int32.MaxValue counts as no end date. For example, nDays 12 gives the
            // temporary-licence line and then the expiry line formatted with 12.
            if (!lic.IsLicenceValid())
                sLic = Resource.IDS_NO_LICENCE_FOUND;
            else if (nDays < 0)
                sLic = Resource.IDS_LICENCE_EXPIRED;
            else if (nDays == Int32.MaxValue)
                sLic = Resource.IDS_DLG_ABOUT_LIC_FULL;
            else
                sLic = Resource.IDS_DLG_ABOUT_LIC_TEMP_FULL + "\n" + string.Format(Resource.IDS_LICENCE_EXPIRE_IN, nDays);
            // The option line is added after whichever text was chosen above, including the
            // no-licence text.
            if (lic.IsDatacalOutOptionEnabled())
                sLic += "\n" + Resource.IDS_DLG_ABOUT_LIC_DATACAL_OUT;
            // A permanent licence is replaced only on purpose (DoRecordLicence asks first).
            if (nDays == Int32.MaxValue)
                this.btRecord.Text = Resource.IDS_RECORD_ANOTHER_LICENCE;

            this.Text = DatacalApp.Title + " : " + Resource.IDS_DLG_ABOUT_TITLE;
            this.lbProduct.Text = DatacalApp.Title;
            this.lbVersion.Text = Resource.IDS_VERSION + " " + Assembly.GetExecutingAssembly().GetName().Version;
            this.lbCompany.Text = DatacalApp.CompanyName;
            this.lbComponent.Text = Resource.IDS_COMPONENT_LIBR_INSTR + " " + typeof(AoipInstrLib.MemoryBurst).Assembly.GetName().Version;
            this.lbLicence.Text = sLic;
            this.tbHostId.Text = lic.GetHostID();
        }

        private void btRecord_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal box. btOk carries DialogResult.Cancel, so OK
            // or Esc leaves _userChoice at 0 and the result at Cancel.
            _userChoice = (int)eLicRslt.LIC_RECORD;
            this.DialogResult = DialogResult.OK;
        }

        private void btRequest_Click(object sender, EventArgs e)
        {
            _userChoice = (int)eLicRslt.LIC_REQUEST;
            this.DialogResult = DialogResult.OK;
        }

        // Asks the licence text and records it through LicTemp -lic; true when it was recorded.
        public static bool DoRecordLicence()
        {
            DatacalLic lic = DatacalApp.DLicence;
            string sTitle = DatacalApp.Title + " : " + Resource.IDS_LICENCE;
            // The && short-circuits, so the question is asked only for a licence with no end date.
            // Any answer but Yes returns false before the entry dialog opens.
            if (lic.GetRemainingDays() == Int32.MaxValue &&
                MessageBox.Show(Resource.IDS_ASK_ANOTHER_LICENCE, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            DlgGetLine dlg = new DlgGetLine();
            dlg.TitleText = DatacalApp.Title + " : " + Resource.IDS_ENTERING_LICENCE;
            dlg.MessageText = Resource.IDS_ASK_TO_ENTER_LICENCE;
            DialogResult diRes = dlg.ShowDialog();
            // LineText is read before Dispose and trimmed, so validation and recording both see
            // the text without surrounding spaces.
            string sText = dlg.LineText.Trim();
            dlg.Dispose();
            if (diRes != DialogResult.OK)
                return false;

            bool bRecorded = false;
            string sMsg;
            // Only text that passes IsLicenceValid(sText) reaches RecordLicenceEx. The three
            // outcomes map to three messages.
            if (!lic.IsLicenceValid(sText))
                sMsg = Resource.IDS_LICENCE_NOT_VALID;
            else if (lic.RecordLicenceEx(sText))
            {
                bRecorded = true;
                sMsg = Resource.IDS_LICENCE_RECORDED;
            }
            else
                sMsg = Resource.IDS_CANT_RECORD_LICENCE;
            // RecordLicenceEx keeps the text in memory even when LicTemp fails: read back what is recorded.
            lic.ReadLicence();
            MessageBox.Show(sMsg, sTitle, MessageBoxButtons.OK, bRecorded ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            return bRecorded;
        }

        public static void DoRequestLicence()
        {
            // The request dialog opens with the current host ID already filled in, and its result
            // is ignored.
            Licence.DlgLicenceReq dlg = new Licence.DlgLicenceReq();
            dlg.HostIDText = DatacalApp.DLicence.GetHostID();
            dlg.ShowDialog();
            dlg.Dispose();
        }
    }
}
