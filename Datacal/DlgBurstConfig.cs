/*
 * Collects the settings of a calculated burst: name, unit, formula, and where its point count and
 * timing come from, either typed values or a burst already in the document. Set Document before
 * showing the dialog so both burst lists are filled, and set Calcul before the formula button is
 * used, because btFormula_Click writes into it. btOk_Click parses only the typed fields the Spec
 * radios select, so PointsQty, Period and DelayFirstPoint hold parsed values only when
 * SrcPointsQty or SrcPeriod report the SPEC source.
 */
using System;
using System.Windows.Forms;

namespace Datacal
{
    public partial class DlgBurstConfig : Form
    {
        #region class data
        private DatacalDoc _document;
        private CCalcul _calcul;
        private int _pointsQty;
        private double _period;
        private double _delayFirstPoint;
        #endregion

        #region Properties
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        // The local bursts are offered as sources of the points count and of the times.
        public DatacalDoc Document
        {
            get { return _document; }
            set
            {
                _document = value;
                // Clearing first keeps a second assignment from duplicating names. Both combos get
                // the same names in the same order.
                this.cbBurstPointsQty.Items.Clear();
                this.cbBurstPeriod.Items.Clear();
                foreach (MemBurstElem mbe in _document.MemBurstList)
                {
                    this.cbBurstPointsQty.Items.Add(mbe.MemBurst.Name);
                    this.cbBurstPeriod.Items.Add(mbe.MemBurst.Name);
                }
                bool bBursts = (this.cbBurstPointsQty.Items.Count > 0);
                // With no bursts, the combos keep no selection and the burst radios are disabled,
                // so the designer-checked Spec radios stay the only choice.
                if (bBursts)
                {
                    this.cbBurstPointsQty.SelectedIndex = 0;
                    this.cbBurstPeriod.SelectedIndex = 0;
                }
                this.rbPointsQtyBurst.Enabled = bBursts;
                this.rbPeriodBurst.Enabled = bBursts;
            }
        }

        public CCalcul Calcul
        {
            get { return _calcul; }
            set { _calcul = value; }
        }

        public string BurstName { get { return this.tbName.Text; } }
        public string BurstUnit { get { return this.tbUnit.Text; } }
        public string BurstCalcul { get { return this.tbFormula.Text; } }

        internal eSrcBurstPointsQty SrcPointsQty
        {
            // The two radios share a group box, so anything other than Spec checked means the
            // burst source.
            get { return this.rbPointsQtySpec.Checked ? eSrcBurstPointsQty.SRC_BURST_POINTSQTY_SPEC : eSrcBurstPointsQty.SRC_BURST_POINTSQTY_BURST; }
        }
        public int PointsQty { get { return _pointsQty; } }
        /// <summary>
        /// For a DropDownList combo, Text is the selected burst name, or empty when the list is
        /// empty.
        /// </summary>
        public string BurstNameForPointsQty { get { return this.cbBurstPointsQty.Text; } }

        internal eSrcBurstPeriod SrcPeriod
        {
            get { return this.rbPeriodSpec.Checked ? eSrcBurstPeriod.SRC_BURST_PERIOD_SPEC : eSrcBurstPeriod.SRC_BURST_PERIOD_BURST; }
        }
        public double Period { get { return _period; } }
        public double DelayFirstPoint { get { return _delayFirstPoint; } }
        public string BurstNameForPeriod { get { return this.cbBurstPeriod.Text; } }
        #endregion "Properties"

        // constructor
        public DlgBurstConfig()
        {
            this.InitializeComponent();
            this.lbName.Text = Resource.IDS_BURST_NAME;
            this.lbFormula.Text = Resource.IDS_CALCUL_FORMULA;
            this.gbPointsQty.Text = Resource.IDS_POINTS_QUANTITY;
            // The designer sets Checked before subscribing CheckedChanged, so this call applies
            // the first enabled state.
            this.rbSource_CheckedChanged(null, null);
        }

        /// <summary>
        /// All four radios share this handler. It ignores sender and recomputes both groups from
        /// the Spec radios.
        /// </summary>
        private void rbSource_CheckedChanged(object sender, EventArgs e)
        {
            this.tbPointsQty.Enabled = this.rbPointsQtySpec.Checked;
            this.cbBurstPointsQty.Enabled = !this.rbPointsQtySpec.Checked;
            // The first-point delay only applies to a typed period, so it is enabled together with
            // tbPeriod.
            this.tbPeriod.Enabled = this.tbDelay.Enabled = this.rbPeriodSpec.Checked;
            this.cbBurstPeriod.Enabled = !this.rbPeriodSpec.Checked;
        }

        // The formula editor starts from the text typed here and gives back the checked formula.
        private void btFormula_Click(object sender, EventArgs e)
        {
            DlgCalculConfig dlg = new DlgCalculConfig();
            // Expr is overwritten with the typed text before the editor opens. After Cancel,
            // _calcul keeps that text and tbFormula is left unchanged.
            _calcul.Expr = this.tbFormula.Text;
            dlg.Calcul = _calcul;
            if (dlg.ShowDialog() == DialogResult.OK)
                this.tbFormula.Text = _calcul.Expr;
            dlg.Dispose();
        }

        // A field that must be a number (a count above 0) keeps the dialog open on that field.
        private void btOk_Click(object sender, EventArgs e)
        {
            TextBox tbBad = null;
            // Checks run in order and only the first bad field is reported. For example, "0" for
            // points parses but fails the > 0 test. Period and delay are only checked for number
            // format in the current culture.
            if (this.rbPointsQtySpec.Checked && (!int.TryParse(this.tbPointsQty.Text, out _pointsQty) || _pointsQty <= 0))
                tbBad = this.tbPointsQty;
            else if (this.rbPeriodSpec.Checked && !double.TryParse(this.tbPeriod.Text, out _period))
                tbBad = this.tbPeriod;
            else if (this.rbPeriodSpec.Checked && !double.TryParse(this.tbDelay.Text, out _delayFirstPoint))
                tbBad = this.tbDelay;
            if (tbBad == null)
            {
                // btOk has no DialogResult of its own, so only this line closes the dialog on
                // success.
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(Resource.IDS_FIELD_MUST_BE_A_NUMBER, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            tbBad.SelectAll();
            tbBad.Focus();
        }
    }
}
