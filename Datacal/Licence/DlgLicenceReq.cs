/*
 * Shows a Windows Forms dialog that collects a licence request. The host identifier is pushed in
 * by the caller through HostIDText, and the user types contact and address details. Resources set
 * the layout and the explanatory labels, and the Load handler adds the window title, the "send to"
 * line and the provider details. The Save and Print buttons both read the same label/field pairs
 * at the moment of the click. Save writes them as tab-separated lines in a text file, and Print
 * draws them on a single printed page in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace Datacal.Licence
{
	public class DlgLicenceReq : System.Windows.Forms.Form
	{
		#region Fin de formulaire gérée par le Concepteur Windows Forms

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True means the call came through Dispose(), so the designer components are released
			// too; on false only the base form is cleaned up.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLicenceReq));
			this.tbHostId = new System.Windows.Forms.TextBox();
			this.tbSoftwareRef = new System.Windows.Forms.TextBox();
			this.tbRegistNo = new System.Windows.Forms.TextBox();
			this.tbContactName = new System.Windows.Forms.TextBox();
			this.tbCompany = new System.Windows.Forms.TextBox();
			this.tbAdress1 = new System.Windows.Forms.TextBox();
			this.tbAdress4 = new System.Windows.Forms.TextBox();
			this.tbAdress3 = new System.Windows.Forms.TextBox();
			this.tbAdress2 = new System.Windows.Forms.TextBox();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.tbPhone = new System.Windows.Forms.TextBox();
			this.tbFax = new System.Windows.Forms.TextBox();
			this.lbHostId = new System.Windows.Forms.Label();
			this.lbSoftwareRef = new System.Windows.Forms.Label();
			this.lbRegistNo = new System.Windows.Forms.Label();
			this.lbContactName = new System.Windows.Forms.Label();
			this.lbCompany = new System.Windows.Forms.Label();
			this.lbAdress = new System.Windows.Forms.Label();
			this.lbEmail = new System.Windows.Forms.Label();
			this.lbPhone = new System.Windows.Forms.Label();
			this.lbFax = new System.Windows.Forms.Label();
			this.btSave = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.btClose = new System.Windows.Forms.Button();
			this.lbInfo1 = new System.Windows.Forms.Label();
			this.lbInfo2 = new System.Windows.Forms.Label();
			this.lbInfo3 = new System.Windows.Forms.Label();
			this.lbSendTo = new System.Windows.Forms.Label();
			this.onLineHelpProvider = new System.Windows.Forms.HelpProvider();
			this.tbLicProviderInfo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbHostId
			// 
			resources.ApplyResources(this.tbHostId, "tbHostId");
			this.tbHostId.Name = "tbHostId";
			// 
			// tbSoftwareRef
			// 
			resources.ApplyResources(this.tbSoftwareRef, "tbSoftwareRef");
			this.tbSoftwareRef.Name = "tbSoftwareRef";
			// 
			// tbRegistNo
			// 
			resources.ApplyResources(this.tbRegistNo, "tbRegistNo");
			this.tbRegistNo.Name = "tbRegistNo";
			// 
			// tbContactName
			// 
			resources.ApplyResources(this.tbContactName, "tbContactName");
			this.tbContactName.Name = "tbContactName";
			// 
			// tbCompany
			// 
			resources.ApplyResources(this.tbCompany, "tbCompany");
			this.tbCompany.Name = "tbCompany";
			// 
			// tbAdress1
			// 
			resources.ApplyResources(this.tbAdress1, "tbAdress1");
			this.tbAdress1.Name = "tbAdress1";
			// 
			// tbAdress4
			// 
			resources.ApplyResources(this.tbAdress4, "tbAdress4");
			this.tbAdress4.Name = "tbAdress4";
			// 
			// tbAdress3
			// 
			resources.ApplyResources(this.tbAdress3, "tbAdress3");
			this.tbAdress3.Name = "tbAdress3";
			// 
			// tbAdress2
			// 
			resources.ApplyResources(this.tbAdress2, "tbAdress2");
			this.tbAdress2.Name = "tbAdress2";
			// 
			// tbEmail
			// 
			resources.ApplyResources(this.tbEmail, "tbEmail");
			this.tbEmail.Name = "tbEmail";
			// 
			// tbPhone
			// 
			resources.ApplyResources(this.tbPhone, "tbPhone");
			this.tbPhone.Name = "tbPhone";
			// 
			// tbFax
			// 
			resources.ApplyResources(this.tbFax, "tbFax");
			this.tbFax.Name = "tbFax";
			// 
			// lbHostId
			// 
			resources.ApplyResources(this.lbHostId, "lbHostId");
			this.lbHostId.Name = "lbHostId";
			// 
			// lbSoftwareRef
			// 
			resources.ApplyResources(this.lbSoftwareRef, "lbSoftwareRef");
			this.lbSoftwareRef.Name = "lbSoftwareRef";
			// 
			// lbRegistNo
			// 
			resources.ApplyResources(this.lbRegistNo, "lbRegistNo");
			this.lbRegistNo.Name = "lbRegistNo";
			// 
			// lbContactName
			// 
			resources.ApplyResources(this.lbContactName, "lbContactName");
			this.lbContactName.Name = "lbContactName";
			// 
			// lbCompany
			// 
			resources.ApplyResources(this.lbCompany, "lbCompany");
			this.lbCompany.Name = "lbCompany";
			// 
			// lbAdress
			// 
			resources.ApplyResources(this.lbAdress, "lbAdress");
			this.lbAdress.Name = "lbAdress";
			// 
			// lbEmail
			// 
			resources.ApplyResources(this.lbEmail, "lbEmail");
			this.lbEmail.Name = "lbEmail";
			// 
			// lbPhone
			// 
			resources.ApplyResources(this.lbPhone, "lbPhone");
			this.lbPhone.Name = "lbPhone";
			// 
			// lbFax
			// 
			resources.ApplyResources(this.lbFax, "lbFax");
			this.lbFax.Name = "lbFax";
			// 
			// btSave
			// 
			resources.ApplyResources(this.btSave, "btSave");
			this.btSave.Name = "btSave";
			this.btSave.UseVisualStyleBackColor = true;
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btPrint
			// 
			resources.ApplyResources(this.btPrint, "btPrint");
			this.btPrint.Name = "btPrint";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btClose
			// 
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btClose, "btClose");
			this.btClose.Name = "btClose";
			this.btClose.UseVisualStyleBackColor = true;
			// 
			// lbInfo1
			// 
			resources.ApplyResources(this.lbInfo1, "lbInfo1");
			this.lbInfo1.Name = "lbInfo1";
			// 
			// lbInfo2
			// 
			resources.ApplyResources(this.lbInfo2, "lbInfo2");
			this.lbInfo2.Name = "lbInfo2";
			// 
			// lbInfo3
			// 
			resources.ApplyResources(this.lbInfo3, "lbInfo3");
			this.lbInfo3.Name = "lbInfo3";
			// 
			// lbSendTo
			// 
			resources.ApplyResources(this.lbSendTo, "lbSendTo");
			this.lbSendTo.Name = "lbSendTo";
			// 
			// tbLicProviderInfo
			// 
			this.tbLicProviderInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.tbLicProviderInfo, "tbLicProviderInfo");
			this.tbLicProviderInfo.Name = "tbLicProviderInfo";
			this.tbLicProviderInfo.ReadOnly = true;
			this.onLineHelpProvider.SetShowHelp(this.tbLicProviderInfo, ((bool)(resources.GetObject("tbLicProviderInfo.ShowHelp"))));
			// 
			// DlgLicenceReq
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btClose;
			this.Controls.Add(this.lbSendTo);
			this.Controls.Add(this.lbInfo3);
			this.Controls.Add(this.lbInfo2);
			this.Controls.Add(this.lbInfo1);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.btSave);
			this.Controls.Add(this.lbFax);
			this.Controls.Add(this.lbPhone);
			this.Controls.Add(this.lbEmail);
			this.Controls.Add(this.lbAdress);
			this.Controls.Add(this.lbCompany);
			this.Controls.Add(this.lbContactName);
			this.Controls.Add(this.lbRegistNo);
			this.Controls.Add(this.lbSoftwareRef);
			this.Controls.Add(this.lbHostId);
			this.Controls.Add(this.tbFax);
			this.Controls.Add(this.tbPhone);
			this.Controls.Add(this.tbEmail);
			this.Controls.Add(this.tbAdress2);
			this.Controls.Add(this.tbAdress3);
			this.Controls.Add(this.tbAdress4);
			this.Controls.Add(this.tbAdress1);
			this.Controls.Add(this.tbCompany);
			this.Controls.Add(this.tbContactName);
			this.Controls.Add(this.tbRegistNo);
			this.Controls.Add(this.tbLicProviderInfo);
			this.Controls.Add(this.tbSoftwareRef);
			this.Controls.Add(this.tbHostId);
			this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.onLineHelpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "DlgLicenceReq";
			this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.DlgLicenceReq_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
		#region Variables membres


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Filled only through HostIDText, then read back by both the save and the print handlers.
		/// </summary>
		private System.Windows.Forms.TextBox tbHostId;
		private System.Windows.Forms.TextBox tbSoftwareRef;
		private System.Windows.Forms.TextBox tbRegistNo;
		private System.Windows.Forms.TextBox tbContactName;
		private System.Windows.Forms.TextBox tbCompany;
		private System.Windows.Forms.TextBox tbAdress1;
		private System.Windows.Forms.TextBox tbAdress4;
		private System.Windows.Forms.TextBox tbAdress3;
		private System.Windows.Forms.TextBox tbAdress2;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.TextBox tbPhone;
		private System.Windows.Forms.TextBox tbFax;
		private System.Windows.Forms.Label lbHostId;
		private System.Windows.Forms.Label lbSoftwareRef;
		private System.Windows.Forms.Label lbRegistNo;
		private System.Windows.Forms.Label lbContactName;
		private System.Windows.Forms.Label lbCompany;
		private System.Windows.Forms.Label lbAdress;
		private System.Windows.Forms.Label lbEmail;
		private System.Windows.Forms.Label lbPhone;
		private System.Windows.Forms.Label lbFax;
		private System.Windows.Forms.Button btSave;
		private System.Windows.Forms.Button btPrint;
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.Label lbInfo1;
		private System.Windows.Forms.Label lbInfo2;
		private System.Windows.Forms.Label lbInfo3;
		private System.Windows.Forms.Label lbSendTo;
		private System.Windows.Forms.HelpProvider onLineHelpProvider;
		/// <summary>
		/// Read-only and borderless; its text comes from DatacalApp.LicProviderInfo at load, not
		/// from the user.
		/// </summary>
		private System.Windows.Forms.TextBox tbLicProviderInfo;
		#endregion

		/// <summary>
		/// Write-only; it can only be used after the constructor, because InitializeComponent is
		/// what creates tbHostId.
		/// </summary>
		internal string HostIDText 
		{
			set {this.tbHostId.Text = value;}
		}

		public DlgLicenceReq()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// Must follow InitializeComponent, since onLineHelpProvider is created there.
			onLineHelpProvider.HelpNamespace = DatacalApp.HelpFile;
		}

		private void DlgLicenceReq_Load(object sender, System.EventArgs e)
		{
			this.Text = DatacalApp.Title + " : " + Resource.IDS_TITLE_LICENCE_REQUEST;
			// The resource format string receives ":" as its first placeholder.
			lbSendTo.Text = String.Format(Resource.IDS_LICENCE_SEND_TO, ":");	
			tbLicProviderInfo.Text = DatacalApp.LicProviderInfo;
		}

		private void btSave_Click(object sender, System.EventArgs e)
		{
			string	strFilter, strMsg;

			SaveFileDialog	dlg	 = new SaveFileDialog();
			// Builds a display name such as "<text files label> (*.txt)", and the next line pairs
			// it with the *.txt pattern.
			strFilter = Resource.IDS_FIELD_TEXT_FILES +" (*." +"txt".ToLower() +")";
			dlg.Filter = strFilter +"|*.txt";
			// The dialog's own overwrite prompt is turned off because the handler asks below with
			// its own message.
			dlg.OverwritePrompt = false;
			dlg.Title = Resource.IDS_SAVE_REQUEST_LICENCE_FILE;
			dlg.FileName = string.Format(Resource.IDS_REQUEST_LICENCE_FILENAME, DatacalApp.Title);
			DialogResult	rep = dlg.ShowDialog();
			// Only Cancel aborts; any other result goes on to the existence check.
			if (rep == DialogResult.Cancel)
			{
				return;
			}
			// Check if file already exist
			if (System.IO.File.Exists(dlg.FileName))
			{
				strMsg = Resource.IDS_FILE_ALREADY_EXIST;
				rep = MessageBox.Show(strMsg, DatacalApp.Title, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
				// Any answer other than Yes leaves the existing file untouched.
				if (rep != DialogResult.Yes)
				{
					return;
				}
			}
			try
			{
				// FileMode.Create truncates an existing file, which is why confirmation was asked
				// first.
				System.IO.FileStream m_streamFile = new System.IO.FileStream(dlg.FileName, 
										System.IO.FileMode.Create, System.IO.FileAccess.Write);

				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(m_streamFile, System.Text.Encoding.Default);
				streamWriter.WriteLine(DatacalApp.Title + " : " + Resource.IDS_TITLE_LICENCE_REQUEST);
				streamWriter.WriteLine("");
				// Each row is label text, a tab, then the field value, for example "Host
				// ID:<tab>ABC123".
				streamWriter.WriteLine(lbHostId.Text + "\t" + tbHostId.Text);
				streamWriter.WriteLine(lbSoftwareRef.Text + "\t" + tbSoftwareRef.Text);
				streamWriter.WriteLine(lbRegistNo.Text + "\t" + tbRegistNo.Text);
				streamWriter.WriteLine(lbContactName.Text + "\t" + tbContactName.Text);
				streamWriter.WriteLine(lbCompany.Text + "\t" + tbCompany.Text);
				streamWriter.WriteLine(lbAdress.Text + "\t" + tbAdress1.Text);
				streamWriter.WriteLine("\t\t" + tbAdress2.Text);
				streamWriter.WriteLine("\t\t" + tbAdress3.Text);
				streamWriter.WriteLine("\t\t" + tbAdress4.Text);
				streamWriter.WriteLine(lbEmail.Text + "\t" + tbEmail.Text);
				streamWriter.WriteLine(lbPhone.Text + "\t" + tbPhone.Text);
				streamWriter.WriteLine(lbFax.Text + "\t" + tbFax.Text);
				streamWriter.WriteLine("");
				streamWriter.WriteLine(lbInfo1.Text);
				streamWriter.WriteLine(lbInfo2.Text);
				streamWriter.WriteLine(lbInfo3.Text);
				streamWriter.WriteLine("");
				streamWriter.WriteLine(lbSendTo.Text);
				streamWriter.WriteLine("");
				streamWriter.WriteLine(tbLicProviderInfo.Text);

				// Closing the writer flushes its buffered text to the file.
				streamWriter.Close();
				m_streamFile.Close();
				streamWriter.Dispose();
				m_streamFile.Dispose();
			}
			catch ( System.Exception	ex)
			{
				// Any failure, from opening the file to writing, is shown as a message and never
				// propagates.
				strMsg = Resource.IDS_ERR_HEADING + ex.Message;

				MessageBox.Show(strMsg,
					DatacalApp.Title + " : " + Resource.IDS_SAVE_REQUEST_LICENCE_FILE,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				PrintDocument	prDoc = new PrintDocument();
				// PrintPage_Evt draws everything in a single call and never sets HasMorePages, so
				// the request always prints on one page.
				prDoc.PrintPage += new PrintPageEventHandler(this.PrintPage_Evt);
				prDoc.DocumentName = String.Format(Resource.IDS_REQUEST_LICENCE_FILENAME, DatacalApp.Title);

				PrintDialog dlg = new PrintDialog();
				dlg.Document = prDoc;
				DialogResult rep = dlg.ShowDialog();
				if (rep == DialogResult.Cancel)
				{
					return;
				}

				// Only OK starts printing; any result other than OK or Cancel does nothing.
				if (rep == DialogResult.OK)
				{
					prDoc.Print();
				}
			}
			catch (System.Exception ex)
			{
				// The error caption reuses the save-file title resource.
				MessageBox.Show(Resource.IDS_ERR_PRINTING + " : " + ex.Message, 
					DatacalApp.Title + " : " + Resource.IDS_SAVE_REQUEST_LICENCE_FILE,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Positions are in the page's Graphics units and are derived from PageBounds. For example,
		/// a page 850 wide and 1100 high puts the title centre at (425, 55) and the left margin at
		/// 85.
		/// </summary>
		void PrintPage_Evt(object sender, PrintPageEventArgs ev)
		{
			Font	Font1 = new Font("Arial", 14, FontStyle.Bold);
			StringFormat StrF = new StringFormat();
			StrF.Alignment = StringAlignment.Center;
			StrF.LineAlignment = StringAlignment.Center;

			string	title = DatacalApp.Title + " : " + Resource.IDS_TITLE_LICENCE_REQUEST;
			
			SizeF	sizeTitle;

			sizeTitle = ev.Graphics.MeasureString(title, Font1);

			int intxCenter = ev.PageBounds.Width/2;
			int intyoff    = ev.PageBounds.Height/20;
			
			// With Center alignment on both axes, the title is centred on the point (intxCenter,
			// intyoff) rather than starting there.
			ev.Graphics.DrawString(title, Font1, Brushes.Black, intxCenter, intyoff, StrF);
			
			Font1.Dispose();
			Font1 = new Font("Arial", 12, FontStyle.Regular);
			// From here on the coordinates are the top-left corner of each string.
			StrF.Alignment = StringAlignment.Near;
			StrF.LineAlignment = StringAlignment.Near;
			
			int intxOff = ev.PageBounds.Width/10;
			// One line step equals the 12-point font height, and the double steps below leave a
			// blank line between groups.
			int intyLineStep = Font1.Height;
			int intxTextOff;

			// The first row starts three line steps below the title centre.
			intyoff += 3*intyLineStep;
			SizeF szName = ev.Graphics.MeasureString(lbHostId.Text, Font1);
			// The value column starts at the label's measured width plus 10%; a label 120 wide
			// gives 85 + 132 = 217. This offset is reused for the software reference and
			// registration rows.
			intxTextOff = intxOff + (int)(szName.Width*1.1);
			ev.Graphics.DrawString(lbHostId.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbHostId.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;

			ev.Graphics.DrawString(lbSoftwareRef.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbSoftwareRef.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;

			ev.Graphics.DrawString(lbRegistNo.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbRegistNo.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			
			// The value column is recomputed from the contact label. That offset then serves every
			// later row, including the provider details.
			szName = ev.Graphics.MeasureString(lbContactName.Text, Font1);
			intxTextOff = intxOff + (int)(szName.Width*1.1);
			// Contact, company and address are separated by double steps, while the address
			// continuation lines use single steps.
			intyoff += 2*intyLineStep;
			ev.Graphics.DrawString(lbContactName.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbContactName.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);

			intyoff += 2*intyLineStep;
			ev.Graphics.DrawString(lbCompany.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbCompany.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);

			intyoff += 2*intyLineStep;
			ev.Graphics.DrawString(lbAdress.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbAdress1.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(tbAdress2.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(tbAdress3.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(tbAdress4.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);

			intyoff += 2*intyLineStep;
			ev.Graphics.DrawString(lbEmail.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbEmail.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(lbPhone.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbPhone.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(lbFax.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			ev.Graphics.DrawString(tbFax.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);

			intyoff += 2*intyLineStep;
			// The info lines have no value, so they are drawn at the left margin only.
			ev.Graphics.DrawString(lbInfo1.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(lbInfo2.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			intyoff += intyLineStep;
			ev.Graphics.DrawString(lbInfo3.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);

			intyoff += 2*intyLineStep;
			ev.Graphics.DrawString(lbSendTo.Text, Font1, Brushes.Black, intxOff, intyoff, StrF);
			intyoff += 2*intyLineStep;
			// The provider details are drawn in the value column rather than at the margin, two
			// steps below the "send to" line.
			ev.Graphics.DrawString(tbLicProviderInfo.Text, Font1, Brushes.Black, intxTextOff, intyoff, StrF);
			// Both the 12-point font and the StringFormat are created in this handler and disposed
			// here on each page event.
			Font1.Dispose();
			StrF.Dispose();

			return;
		}
	}
}
