/*
 * Holds one row of report data as five text columns, four numeric values and a minimum and
 * maximum, each exposed as a plain get/set property with no validation and no link between them.
 */
using System;

namespace Datacal
{
    public class BindListReport
    {
        #region Private members

        /// <summary>
        /// The text columns start as null and stay null until a caller assigns them; nothing here
        /// substitutes an empty string.
        /// </summary>
        private String _column1;
        private String _column2;
        private String _column3;
        private String _column4;
        private String _column5;
        /// <summary>
        /// The four numeric values are independent of each other and of GraphMin and GraphMax, so a
        /// value outside that range is stored as given.
        /// </summary>
        private double _graphData1, _graphData2, _graphData3, _graphData4;
        private double _graphMin, _graphMax;
       
        #endregion

        #region Constructor
        /// <summary>
        /// Every numeric field starts at 0, so a fresh row has GraphMin equal to GraphMax until the
        /// caller sets both.
        /// </summary>
        public BindListReport()
        {
            _graphData1 = 0;
            _graphData2 = 0; 
            _graphData3 = 0;
            _graphData4 = 0;
            _graphMin = 0;
            _graphMax = 0;
        }
        #endregion

        #region Public Properties

        public String Column1
        {
            get { return _column1; }
            set { _column1 = value; }
        }
        public String Column2
        {
            get { return _column2; }
            set { _column2 = value; }
        }
        public String Column3
        {
            get { return _column3; }
            set { _column3 = value; }
        }
        public String Column4
        {
            get { return _column4; }
            set { _column4 = value; }
        }
        public String Column5
        {
            get { return _column5; }
            set { _column5 = value; }
        }
        public double GraphData1
        {
            get { return _graphData1; }
            set { _graphData1 = value; }
        }
        public double GraphData2
        {
            get { return _graphData2; }
            set { _graphData2 = value; }
        }
        public double GraphData3
        {
            get { return _graphData3; }
            set { _graphData3 = value; }
        }
        public double GraphData4
        {
            get { return _graphData4; }
            set { _graphData4 = value; }
        }
        /// <summary>
        /// GraphMin and GraphMax are stored separately, and a minimum above the maximum is accepted
        /// as given.
        /// </summary>
        public double GraphMin
        {
            get { return _graphMin; }
            set { _graphMin = value; }
        }
        public double GraphMax
        {
            get { return _graphMax; }
            set { _graphMax = value; }
        }
        #endregion

    }
}
