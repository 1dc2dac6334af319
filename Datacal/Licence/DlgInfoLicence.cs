using System;
using System.Windows.Forms;

namespace Datacal.Licence
{
	/// <summary>
	/// Avertissement licence temporaire : deux lignes, "ne plus afficher", enregistrer / demander une licence.
	/// </summary>
	public partial class DlgInfoLicence : Form
	{
		private int _userChoice;

		public string Ligne1Text
		{
			get { return this.lbLigne1.Text; }
			set { this.lbLigne1.Text = value; }
		}

		public string Ligne2Text
		{
			get { return this.lbLigne2.Text; }
			set { this.lbLigne2.Text = value; }
		}

		// Read by the caller after Dispose: the CheckBox keeps its state.
		public bool AffMessChecked
		{
			get { return this.cbAffMess.Checked; }
		}

		// 0 when just closed, else an AboutBox.eLicRslt value.
		public int UserChoice
		{
			get { return _userChoice; }
		}

		public DlgInfoLicence()
		{
			InitializeComponent();
			this.Text = DatacalApp.Title + " : " + Resource.IDS_LICENCE_WARNING;
		}

		private void btRecord_Click(object sender, EventArgs e)
		{
			_userChoice = (int)AboutBox.eLicRslt.LIC_RECORD;
			this.DialogResult = DialogResult.OK;
		}

		private void btRequest_Click(object sender, EventArgs e)
		{
			_userChoice = (int)AboutBox.eLicRslt.LIC_REQUEST;
			this.DialogResult = DialogResult.OK;
		}
	}
}
