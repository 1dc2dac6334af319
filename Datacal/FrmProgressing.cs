using System;
using System.Windows.Forms;

namespace Datacal
{
	// Fenêtre d'attente modale, pilotée depuis le thread d'un BackgroundWorker :
	// les Set* passent par Invoke quand ils sont appelés hors du thread de la fenêtre.

	public partial class FrmProgressing : Form
	{
		volatile bool _cancelRequested;

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public FrmProgressing()
		{
			InitializeComponent();
			_cancelRequested = false;
		}

		void DoOnFormThread(MethodInvoker action)
		{
			if(this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}

		public void SetMessage(string message)
		{
			DoOnFormThread(delegate { lbMessage.Text = message; });
		}

		public void SetProgressBarMaximum(int maximum)
		{
			DoOnFormThread(delegate { pbProgress.Maximum = maximum; });
		}

		public void SetProgressBarValue(int value)
		{
			DoOnFormThread(delegate { pbProgress.Value = Math.Min(value, pbProgress.Maximum); });
		}

		public void SetCancelButtonVisibility(bool visible)
		{
			DoOnFormThread(delegate { btCancel.Visible = visible; });
		}

		public bool IsCancelRequested()
		{
			return _cancelRequested;
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			// Le travail en cours lit IsCancelRequested et s'arrête de lui-même
			_cancelRequested = true;
			btCancel.Enabled = false;
		}
	}
}
