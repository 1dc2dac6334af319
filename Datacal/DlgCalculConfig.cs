/*
 * A dialog for editing a calculation formula. Setting Calcul copies the current expression into
 * the text box, and Load fills eight list boxes with variables, operators and functions read from
 * that CCalcul. Selecting an item shows its help, and a double-click or the Insert button splices
 * it into the expression at the caret. OK hands the text to SetExpr, and the dialog closes only
 * when that reports no error. Calcul must be set before the form is shown, because Load and every
 * handler dereference _calcul.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;


namespace Datacal {
	public class DlgCalculConfig : Form {
		private ResourceManager _resourceFile;
		/// <summary>
		/// Each entry pairs one list box with a flag telling whether its items are functions that
		/// may have an input function. The insert loop and the selection clearing both walk this
		/// array.
		/// </summary>
		private eListBox[] _tlistbox;
		private System.ComponentModel.IContainer components;
		private TextBox tbExpr;
		private Label label1;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private ListBox lbCurrBurst;
		private GroupBox groupBox3;
		private ListBox lbLogicOper;
		private ListBox lbAlgebOper;
		private Label label4;
		private Label label5;
		private Label label3;
		private Label label2;
		private ListBox lbBurst;
		private Label label8;
		private ListBox lbLinFunct;
		private Label label7;
		private ListBox lbStatFunct;
		private Label label6;
		private ListBox lbMathFunct;
		private TextBox tbHelp;
		private ListBox lbMiscFunct;
		private Label label9;
		private Label label10;
		private Label label11;
		private Button btInsert;
		private Button btOk;
		private Button btCancel;
		private Label label12;

		private CCalcul	_calcul;
		/// <summary>
		/// The setter also loads the text box with the calculator's current expression, so it must
		/// be given a non-null CCalcul before the form loads.
		/// </summary>
		public CCalcul Calcul {
			set {
				this._calcul = value;
				this.tbExpr.Text = this._calcul.Expr;
			}
			get { return this._calcul; }
		}
		private string _expr;
		public string Expr {
			set { this._expr = value; }
			get { return this._expr;  }
		}

		private HelpProvider onLineHelpProvider;
        
		public DlgCalculConfig() {
			InitializeComponent();

			onLineHelpProvider.HelpNamespace=DatacalApp.HelpFile;

			// The variable and operator lists are flagged false and the four function lists true.
			// Only the true entries get the GetFctSai lookup in OnVcalcInserer.
			this._tlistbox     = new eListBox[8];
			this._tlistbox[0]  = new eListBox(this.lbCurrBurst		,false);
			this._tlistbox[1]  = new eListBox(this.lbBurst			,false);
			this._tlistbox[2]  = new eListBox(this.lbAlgebOper		,false);
			this._tlistbox[3]  = new eListBox(this.lbLogicOper		,false);
			this._tlistbox[4]  = new eListBox(this.lbMathFunct		,true);
			this._tlistbox[5]  = new eListBox(this.lbStatFunct		,true);
			this._tlistbox[6]  = new eListBox(this.lbLinFunct		,true);
			this._tlistbox[7]  = new eListBox(this.lbMiscFunct		,true);

			// Used by btOk_Click to look up an error message by the name of the returned
			// eCalculErreur member.
			this._resourceFile = new ResourceManager("Datacal.Resource",Assembly.GetExecutingAssembly());
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgCalculConfig));
			this.tbExpr = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbBurst = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbCurrBurst = new System.Windows.Forms.ListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbLogicOper = new System.Windows.Forms.ListBox();
			this.lbAlgebOper = new System.Windows.Forms.ListBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lbMiscFunct = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbLinFunct = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lbStatFunct = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lbMathFunct = new System.Windows.Forms.ListBox();
			this.tbHelp = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.btInsert = new System.Windows.Forms.Button();
			this.btOk = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.onLineHelpProvider = new System.Windows.Forms.HelpProvider();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbExpr
			// 
			resources.ApplyResources(this.tbExpr, "tbExpr");
			this.tbExpr.Name = "tbExpr";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbBurst);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lbCurrBurst);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lbBurst
			// 
			this.lbBurst.FormattingEnabled = true;
			resources.ApplyResources(this.lbBurst, "lbBurst");
			this.lbBurst.Name = "lbBurst";
			this.lbBurst.SelectedIndexChanged += new System.EventHandler(this.lbBurst_SelectedIndexChanged);
			this.lbBurst.Enter += new System.EventHandler(this.lbBurst_Enter);
			this.lbBurst.DoubleClick += new System.EventHandler(this.lbBurst_DoubleClick);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lbCurrBurst
			// 
			this.lbCurrBurst.FormattingEnabled = true;
			resources.ApplyResources(this.lbCurrBurst, "lbCurrBurst");
			this.lbCurrBurst.Name = "lbCurrBurst";
			this.lbCurrBurst.SelectedIndexChanged += new System.EventHandler(this.lbCurrBurst_SelectedIndexChanged);
			this.lbCurrBurst.Enter += new System.EventHandler(this.lbCurrBurst_Enter);
			this.lbCurrBurst.DoubleClick += new System.EventHandler(this.lbCurrBurst_DoubleClick);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.lbLogicOper);
			this.groupBox2.Controls.Add(this.lbAlgebOper);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// lbLogicOper
			// 
			this.lbLogicOper.FormattingEnabled = true;
			resources.ApplyResources(this.lbLogicOper, "lbLogicOper");
			this.lbLogicOper.Name = "lbLogicOper";
			this.lbLogicOper.SelectedIndexChanged += new System.EventHandler(this.lbLogicOper_SelectedIndexChanged);
			this.lbLogicOper.Enter += new System.EventHandler(this.lbLogicOper_Enter);
			this.lbLogicOper.DoubleClick += new System.EventHandler(this.lbLogicOper_DoubleClick);
			// 
			// lbAlgebOper
			// 
			this.lbAlgebOper.FormattingEnabled = true;
			resources.ApplyResources(this.lbAlgebOper, "lbAlgebOper");
			this.lbAlgebOper.Name = "lbAlgebOper";
			this.lbAlgebOper.SelectedIndexChanged += new System.EventHandler(this.lbAlgebOper_SelectedIndexChanged);
			this.lbAlgebOper.Enter += new System.EventHandler(this.lbAlgebOper_Enter);
			this.lbAlgebOper.DoubleClick += new System.EventHandler(this.lbAlgebOper_DoubleClick);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lbMiscFunct);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.lbLinFunct);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.lbStatFunct);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.lbMathFunct);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// lbMiscFunct
			// 
			this.lbMiscFunct.FormattingEnabled = true;
			resources.ApplyResources(this.lbMiscFunct, "lbMiscFunct");
			this.lbMiscFunct.Name = "lbMiscFunct";
			this.lbMiscFunct.SelectedIndexChanged += new System.EventHandler(this.lbMiscFunct_SelectedIndexChanged);
			this.lbMiscFunct.Enter += new System.EventHandler(this.lbMiscFunct_Enter);
			this.lbMiscFunct.DoubleClick += new System.EventHandler(this.lbMiscFunct_DoubleClick);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// lbLinFunct
			// 
			this.lbLinFunct.FormattingEnabled = true;
			resources.ApplyResources(this.lbLinFunct, "lbLinFunct");
			this.lbLinFunct.Name = "lbLinFunct";
			this.lbLinFunct.SelectedIndexChanged += new System.EventHandler(this.lbLinFunct_SelectedIndexChanged);
			this.lbLinFunct.Enter += new System.EventHandler(this.lbLinFunct_Enter);
			this.lbLinFunct.DoubleClick += new System.EventHandler(this.lbLinFunct_DoubleClick);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// lbStatFunct
			// 
			this.lbStatFunct.FormattingEnabled = true;
			resources.ApplyResources(this.lbStatFunct, "lbStatFunct");
			this.lbStatFunct.Name = "lbStatFunct";
			this.lbStatFunct.SelectedIndexChanged += new System.EventHandler(this.lbStatFunct_SelectedIndexChanged);
			this.lbStatFunct.Enter += new System.EventHandler(this.lbStatFunct_Enter);
			this.lbStatFunct.DoubleClick += new System.EventHandler(this.lbStatFunct_DoubleClick);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// lbMathFunct
			// 
			this.lbMathFunct.FormattingEnabled = true;
			resources.ApplyResources(this.lbMathFunct, "lbMathFunct");
			this.lbMathFunct.Name = "lbMathFunct";
			this.lbMathFunct.SelectedIndexChanged += new System.EventHandler(this.lbMathFunct_SelectedIndexChanged);
			this.lbMathFunct.Enter += new System.EventHandler(this.lbMathFunct_Enter);
			this.lbMathFunct.DoubleClick += new System.EventHandler(this.lbMathFunct_DoubleClick);
			// 
			// tbHelp
			// 
			resources.ApplyResources(this.tbHelp, "tbHelp");
			this.tbHelp.Name = "tbHelp";
			this.tbHelp.ReadOnly = true;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// btInsert
			// 
			resources.ApplyResources(this.btInsert, "btInsert");
			this.btInsert.Name = "btInsert";
			this.btInsert.UseVisualStyleBackColor = true;
			this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
			// 
			// btOk
			// 
			resources.ApplyResources(this.btOk, "btOk");
			this.btOk.Name = "btOk";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new System.EventHandler(this.btOk_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// DlgCalculConfig
			// 
			this.AcceptButton = this.btOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.label12);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btInsert);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.tbHelp);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbExpr);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.onLineHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.onLineHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "DlgCalculConfig";
			this.onLineHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DlgCalculConfig_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Operators are enumerated by increasing id until GetOperatorHlpString returns false. An
		/// empty help string skips the item but still advances the id, so each list item's dwId
		/// stays equal to the calculator's own index.
		/// </summary>
		private void DlgCalculConfig_Load(object sender, EventArgs e) {
			uint	dwId;
			string	hstrHlp= "";
			int		i;

			eOprtrCategories	iCat	= eOprtrCategories.OPRTRCAT_ALGEB;
			eFctCategories		iCatFct = eFctCategories.FCTCAT_MISC;
			{
				dwId=0;
				while(this._calcul.GetOperatorHlpString(dwId,ref hstrHlp,ref iCat)) {
					if (hstrHlp.Length != 0) {
						// Only the text before the first '®' becomes the list label. For example
						// "abs(<x>)®Absolute value" is listed as "abs(<x>)". The full string, with
						// '®' turned into line breaks, is shown on selection.
						if ( (i=hstrHlp.IndexOf('®')) >= 0) hstrHlp = hstrHlp.Substring(0,i);
						listElem li = new listElem(dwId,hstrHlp);
						if (iCat == eOprtrCategories.OPRTRCAT_LOGIC) this.lbLogicOper.Items.Add(li);
						else this.lbAlgebOper.Items.Add(li);
					}
					dwId++;
				}
				{
					// The current variable gets id 0. Its list is flagged false, so that id is
					// never passed to GetFctSai.
					listElem li = new listElem(0,this._calcul.GetMclXVar());
					this.lbCurrBurst.Items.Add(li);
					foreach (MemBurstElem mbe in this._calcul.Document.MemBurstList) {
						// Each memorised burst is listed as the variable name with the burst name
						// in parentheses and carries the burst's NumIdent as its id.
						string strTmp = this._calcul.GetMclVariable()+"("+mbe.MemBurst.Name+")";
						li = new listElem(mbe.NumIdent,strTmp);
						this.lbBurst.Items.Add(li);
					}
				}
				// Function ids are a separate sequence that starts again at zero.
				dwId = 0;
				{
					while(this._calcul.GetFunctionHlpString(dwId,ref hstrHlp,ref iCatFct)) {
						if (hstrHlp.Length != 0) {
							if ( (i=hstrHlp.IndexOf('®')) >= 0) hstrHlp = hstrHlp.Substring(0,i);
							listElem li = new listElem(dwId,hstrHlp);
							switch(iCatFct) {
								case eFctCategories.FCTCAT_MATH	: this.lbMathFunct.Items.Add(li)	; break;
								case eFctCategories.FCTCAT_STAT	: this.lbStatFunct.Items.Add(li)	; break;
								case eFctCategories.FCTCAT_LIN	: this.lbLinFunct.Items.Add(li)		; break;
								// Logic functions share the logic-operator list. Their ids follow
								// the operator ids there, so their help is looked up as a function.
								case eFctCategories.FCTCAT_LOGIC: this.lbLogicOper.Items.Add(new listElem(dwId+(uint)this._calcul.GetOperatorsQty(),hstrHlp))	; break;
								default							: this.lbMiscFunct.Items.Add(li)	; break;
							}
						}
						dwId++;
					}
					this.tbExpr.Focus();
				}
			}
		}


		private void lbCurrBurst_SelectedIndexChanged(object sender, EventArgs e) {
			this.tbHelp.Text = Resource.IDS_VCALC_HLPFCT_X.Replace("®","\r\n");
		}

		private void lbBurst_SelectedIndexChanged(object sender, EventArgs e) {
			this.tbHelp.Text = Resource.IDS_VCALC_HLPFCT_B.Replace("®","\r\n");
		}

		private void lbAlgebOper_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListOperSelectedIndexChanged((ListBox)sender);
		}

		private void lbLogicOper_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListOperSelectedIndexChanged((ListBox)sender);
		}

		private void lbMathFunct_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListFunctSelectedIndexChanged((ListBox)sender);
		}

		private void lbStatFunct_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListFunctSelectedIndexChanged((ListBox)sender);
		}

		private void lbLinFunct_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListFunctSelectedIndexChanged((ListBox)sender);
		}

		private void lbMiscFunct_SelectedIndexChanged(object sender, EventArgs e) {
			this.ListFunctSelectedIndexChanged((ListBox)sender);
		}


		/// <summary>
		/// Uses the selected item's id to fetch the function's full help. The category it returns
		/// is ignored.
		/// </summary>
		private void ListFunctSelectedIndexChanged(ListBox lbox) {
			int iIndex = lbox.SelectedIndex;
			string strHelp = "";
			eFctCategories iCat = eFctCategories.FCTCAT_MISC;
			if (iIndex >= 0) {
				listElem	li = (listElem)lbox.SelectedItem;
				this._calcul.GetFunctionHlpString(li.dwId,ref strHelp,ref iCat);
				strHelp = strHelp.Replace("®","\r\n");
				this.tbHelp.Text = strHelp;
			}
		}

		/// <summary>
		/// The logic list holds operators and logic functions together. An id at or above the
		/// operator count is a function, offset by that count. For example, with 20 operators, id
		/// 23 fetches function 3.
		/// </summary>
		private void ListOperSelectedIndexChanged(ListBox lbox) {
			int iIndex = lbox.SelectedIndex;
			string strHelp = "";
			eOprtrCategories iCat = eOprtrCategories.OPRTRCAT_LOGIC;
			if (iIndex >= 0) {
				listElem	li = (listElem)lbox.SelectedItem;
				uint		nbOper = (uint)this._calcul.GetOperatorsQty();
				eFctCategories iCatFct = eFctCategories.FCTCAT_LOGIC;
				if (li.dwId >= nbOper) this._calcul.GetFunctionHlpString(li.dwId-nbOper,ref strHelp,ref iCatFct);
				else this._calcul.GetOperatorHlpString(li.dwId,ref strHelp,ref iCat);
				strHelp = strHelp.Replace("®","\r\n");
				this.tbHelp.Text = strHelp;
			}
		}

		/// <summary>
		/// Runs when a list gains focus and clears the selection in every other list. Normally only
		/// the list in use then keeps a selected item for OnVcalcInserer to find.
		/// </summary>
		private void RemoveOtherListSel(ListBox lbox) {
			for(int idx=0;idx<this._tlistbox.Length;idx++) {
				if (lbox != this._tlistbox[idx].lbox) this._tlistbox[idx].lbox.SelectedIndex = -1;
			}
		}

		private void lbCurrBurst_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbBurst_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbAlgebOper_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbLogicOper_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbMathFunct_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbStatFunct_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbLinFunct_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		private void lbMiscFunct_Enter(object sender, EventArgs e) {
			this.RemoveOtherListSel((ListBox)sender);
		}

		/// <summary>
		/// Dans la zone de saisi (en position du curseur)
		/// On insere la chaine de la liste box apres avoir appele la fonction
		/// de saisi si elle existe
		/// </summary>
		private void OnVcalcInserer() {
			int     iIndex,iDeb,iLon,iDeb1,iLon1,iFlen;
			int     i;
			string  strl="";

			// Every list is scanned, and each one with a selected item inserts its text, in array
			// order.
			for(i=0;i<this._tlistbox.Length;i++) {
				ListBox lbox = this._tlistbox[i].lbox;

				iIndex = lbox.SelectedIndex;
				if (iIndex >= 0) {
					strl = lbox.SelectedItem.ToString();
					iDeb = this.tbExpr.SelectionStart;
					iLon = this.tbExpr.SelectionLength;

					// For function lists the calculator may supply an input function. Its return
					// value replaces the label as the text to insert.
					if (this._tlistbox[i].bHasFctSai) {
						uint dwId = ((listElem)lbox.SelectedItem).dwId;
						FonctionSaisieArgs pfn = this._calcul.GetFctSai(dwId);
						if (pfn != null) strl = pfn((int)dwId,strl,this._calcul);
					}
					// Puts back the selection saved before the input function ran, so the
					// insertion happens where the user's caret was.
					this.tbExpr.SelectionStart = (iDeb);
					this.tbExpr.SelectionLength = (iLon);
          
					// Looks for the first argument placeholder that follows "(" or ";". iDeb1 is
					// the '<' position and iLon1 is the position just past '>', both counted in
					// the text box. Example: "sin(<x>)" inserted at 5 gives iFlen 3, iDeb1 9, '>'
					// at 6 and iLon1 12, which selects "<x>".
					iFlen = strl.IndexOf("(<");
					if (iFlen < 0) iFlen = strl.IndexOf(";<");
					if (iFlen >= 0) {
						iDeb1 = iFlen + 1 + iDeb;
						iFlen = strl.IndexOf('>',iFlen);
						iLon1 = iFlen + 1	+ iDeb;
					} else {
						iDeb1 = iLon1 = -1;
					}

					// The user's selection is removed, and the new text is inserted at its start.
					this.tbExpr.Text = this.tbExpr.Text.Remove(iDeb,iLon);
					this.tbExpr.Text = this.tbExpr.Text.Insert(iDeb,strl);
					this.tbExpr.Focus();

					// Selecting the placeholder lets the next keystroke overwrite it. Without a
					// placeholder the caret is left just after the inserted text.
					if (iDeb1 >= 0) {
						this.tbExpr.SelectionStart = iDeb1;
						this.tbExpr.SelectionLength = iLon1 - iDeb1;
					} else {
						this.tbExpr.SelectionStart = iDeb + strl.Length;
						this.tbExpr.SelectionLength = 0;
					}
				}
			}
		}

		/// <summary>
		/// Double-clicking any list, or pressing Insert, goes through the same routine. That
		/// routine reads the selection itself rather than using the sender.
		/// </summary>
		private void lbCurrBurst_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbBurst_DoubleClick(object sender, EventArgs e) {this.OnVcalcInserer();
		}

		private void lbAlgebOper_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbLogicOper_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbMathFunct_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbStatFunct_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbLinFunct_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void lbMiscFunct_DoubleClick(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void btInsert_Click(object sender, EventArgs e) {
			this.OnVcalcInserer();
		}

		private void btOk_Click(object sender, EventArgs e) {
			int		iPosErr = 0;
			eCalculErreur	iErr;

			// SetExpr compiles the text, returns an error code and sets iPosErr to where the error
			// was found.
			iErr = (this._calcul.SetExpr(this.tbExpr.Text,ref iPosErr));
			// The dialog closes with OK only on a formula that compiles; otherwise it stays open for
			// correction.
			if (iErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
				this.DialogResult = DialogResult.OK;
			else {
				// The resource key is the error member's name, and each '®' in the message becomes
				// a newline.
				string strMsg = this._resourceFile.GetString(iErr.ToString()).Replace('®','\n');
				MessageBox.Show(strMsg,DatacalApp.Title + " : " +  Resource.IDS_CONFIG_CALCUL,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				// Moves the caret to the reported error position so the user can correct it there.
				this.tbExpr.SelectionStart = iPosErr;
				this.tbExpr.Focus();
			}
		}

	}
}
