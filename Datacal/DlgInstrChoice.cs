/*
 * Dialog that lets the user pick an instrument model from a combo box and exposes it through
 * InstrModel. On Load the combo box is refilled from DatacalApp.InstrTypeList and its first entry
 * is selected, so InstrModel holds a model before the user acts. Each later selection overwrites
 * it, and neither OK nor Cancel resets it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AoipInstrLib;

namespace Datacal
{
    public partial class DlgInstrChoice : System.Windows.Forms.Form
    {
        #region Private members

        #region private vars
        private eInstrumentModel[] tInstrumentModel = {
            default(eInstrumentModel),
            eInstrumentModel.SLOT_235_201_03,
            eInstrumentModel.SLOT_235_201_04_05,
            eInstrumentModel.SLOT_235_203_03,
            eInstrumentModel.SLOT_235_203_04_05,
            eInstrumentModel.SLOT_235_213_03,
            eInstrumentModel.SLOT_235_201_08,
            eInstrumentModel.SLOT_235_201_09,
            eInstrumentModel.SLOT_235_203_08,
            eInstrumentModel.SLOT_235_203_09,
            eInstrumentModel.SLOT_235_213_07,
            eInstrumentModel.SLOT_235_213_08
        };

        /// <summary>
        /// Holds the model of the last selected combo entry, and stays at the enum default until
        /// Load selects one.
        /// </summary>
        private eInstrumentModel _instrModel;

        #endregion
        #endregion

        #region Public Properties

        public eInstrumentModel InstrModel
        {
            get { return _instrModel; }
            set { _instrModel = value; }
        }

        #endregion

        #region Constructors

        public DlgInstrChoice()
        {
            InitializeComponent();
        }

        #endregion

        #region Handlers

        private void DlgInstrChoice_Load(object sender, EventArgs e)
        {
            // Set dialog title
            this.Text =  DatacalApp.Title + " : " + DatacalApp.ResourceFile.GetString("IDS_TITLE_INSTR_SELECTION");
            // Set all instruments choices
            cbChoice.Items.Clear();
            foreach (DatacalApp.InstrType instr in DatacalApp.InstrTypeList)
                cbChoice.Items.Add(instr);
            // After Clear the index is -1, so selecting 0 raises SelectedIndexChanged and fills
            // _instrModel; an empty InstrTypeList makes this assignment throw
            // ArgumentOutOfRangeException.
            cbChoice.SelectedIndex = 0;
        }

        #endregion

        private void cbChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on Load adding only DatacalApp.InstrType items.
            DatacalApp.InstrType it = (DatacalApp.InstrType)cbChoice.SelectedItem;
            _instrModel = it.Model;
        }
    }
}
