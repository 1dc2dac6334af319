namespace Datacal {
    using System.Reflection;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    ///    Strongly typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class Resource {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Datacal.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_ACTIVE {
            get {
                return ResourceManager.GetString("IDS_ACTIVE", resourceCulture);
            }
        }
        
        internal static string IDS_ADJUST_STEP {
            get {
                return ResourceManager.GetString("IDS_ADJUST_STEP", resourceCulture);
            }
        }
        
        internal static string IDS_APP_EXE_NAME {
            get {
                return ResourceManager.GetString("IDS_APP_EXE_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_ADD_CALIB_PROC {
            get {
                return ResourceManager.GetString("IDS_ASK_ADD_CALIB_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_ADD_CALIB_REPORT {
            get {
                return ResourceManager.GetString("IDS_ASK_ADD_CALIB_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_ADD_MEM_BURST {
            get {
                return ResourceManager.GetString("IDS_ASK_ADD_MEM_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_ANOTHER_LICENCE {
            get {
                return ResourceManager.GetString("IDS_ASK_ANOTHER_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_ASSOCIATE_REPORT {
            get {
                return ResourceManager.GetString("IDS_ASK_ASSOCIATE_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_CALIB_PROC_DELETE {
            get {
                return ResourceManager.GetString("IDS_ASK_CALIB_PROC_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_DELETE_CALIB_PROC {
            get {
                return ResourceManager.GetString("IDS_ASK_DELETE_CALIB_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_DELETE_CALIB_REPORT {
            get {
                return ResourceManager.GetString("IDS_ASK_DELETE_CALIB_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_DELETE_INSTR_BURSTS {
            get {
                return ResourceManager.GetString("IDS_ASK_DELETE_INSTR_BURSTS", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_DELETE_LOCAL_BURSTS {
            get {
                return ResourceManager.GetString("IDS_ASK_DELETE_LOCAL_BURSTS", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_NEW_BURST_NAME {
            get {
                return ResourceManager.GetString("IDS_ASK_NEW_BURST_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_REPORT_PROC_DELETE {
            get {
                return ResourceManager.GetString("IDS_ASK_REPORT_PROC_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_SAVE_MODIFIED_FILE {
            get {
                return ResourceManager.GetString("IDS_ASK_SAVE_MODIFIED_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_ASK_TO_ENTER_LICENCE {
            get {
                return ResourceManager.GetString("IDS_ASK_TO_ENTER_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_ASSOCIATE_REPORT_TO_PROC {
            get {
                return ResourceManager.GetString("IDS_ASSOCIATE_REPORT_TO_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_BAD_CONFIGURATION_FILE {
            get {
                return ResourceManager.GetString("IDS_BAD_CONFIGURATION_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_BURST_CALCUL_GENER {
            get {
                return ResourceManager.GetString("IDS_BURST_CALCUL_GENER", resourceCulture);
            }
        }
        
        internal static string IDS_BURST_NAME {
            get {
                return ResourceManager.GetString("IDS_BURST_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_CALCUL_FORMULA {
            get {
                return ResourceManager.GetString("IDS_CALCUL_FORMULA", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_PROC_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_CALIB_PROC_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_PROCS_WITH_REPORT {
            get {
                return ResourceManager.GetString("IDS_CALIB_PROCS_WITH_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_REPORT {
            get {
                return ResourceManager.GetString("IDS_CALIB_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_REPORT_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_CALIB_REPORT_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_REPORT_WITHOUT_PROC {
            get {
                return ResourceManager.GetString("IDS_CALIB_REPORT_WITHOUT_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_CALIB_SENSORS {
            get {
                return ResourceManager.GetString("IDS_CALIB_SENSORS", resourceCulture);
            }
        }
        
        internal static string IDS_CANT_CHANGE_PROC_ETAL {
            get {
                return ResourceManager.GetString("IDS_CANT_CHANGE_PROC_ETAL", resourceCulture);
            }
        }
        
        internal static string IDS_CANT_RECORD_LICENCE {
            get {
                return ResourceManager.GetString("IDS_CANT_RECORD_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_CHAN_NUMBER {
            get {
                return ResourceManager.GetString("IDS_CHAN_NUMBER", resourceCulture);
            }
        }
        
        internal static string IDS_COMM_AND_SETUP {
            get {
                return ResourceManager.GetString("IDS_COMM_AND_SETUP", resourceCulture);
            }
        }
        
        internal static string IDS_COMMENT {
            get {
                return ResourceManager.GetString("IDS_COMMENT", resourceCulture);
            }
        }
        
        internal static string IDS_COMPANY_NAME {
            get {
                return ResourceManager.GetString("IDS_COMPANY_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_COMPONENT_LIBR_INSTR {
            get {
                return ResourceManager.GetString("IDS_COMPONENT_LIBR_INSTR", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CALCUL {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CALCUL", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CHOICE {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CHOICE", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_FILE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_CONFIG_FILE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_CONFIG_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_NAME {
            get {
                return ResourceManager.GetString("IDS_CONFIG_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIGURATIONS {
            get {
                return ResourceManager.GetString("IDS_CONFIGURATIONS", resourceCulture);
            }
        }
        
        internal static string IDS_DEVICE_NAME {
            get {
                return ResourceManager.GetString("IDS_DEVICE_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_DEVICE_SERIAL {
            get {
                return ResourceManager.GetString("IDS_DEVICE_SERIAL", resourceCulture);
            }
        }
        
        internal static string IDS_DISPLAY_MEMORY_BURST {
            get {
                return ResourceManager.GetString("IDS_DISPLAY_MEMORY_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_DLG_ABOUT_LIC_DATACAL_OUT {
            get {
                return ResourceManager.GetString("IDS_DLG_ABOUT_LIC_DATACAL_OUT", resourceCulture);
            }
        }
        
        internal static string IDS_DLG_ABOUT_LIC_FULL {
            get {
                return ResourceManager.GetString("IDS_DLG_ABOUT_LIC_FULL", resourceCulture);
            }
        }
        
        internal static string IDS_DLG_ABOUT_LIC_TEMP_FULL {
            get {
                return ResourceManager.GetString("IDS_DLG_ABOUT_LIC_TEMP_FULL", resourceCulture);
            }
        }
        
        internal static string IDS_DLG_ABOUT_TITLE {
            get {
                return ResourceManager.GetString("IDS_DLG_ABOUT_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_DLG_SEL_ETAL_FILE {
            get {
                return ResourceManager.GetString("IDS_DLG_SEL_ETAL_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_ECART {
            get {
                return ResourceManager.GetString("IDS_ECART", resourceCulture);
            }
        }
        
        internal static string IDS_EDITOR_NAME {
            get {
                return ResourceManager.GetString("IDS_EDITOR_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ENREG_CALCUL {
            get {
                return ResourceManager.GetString("IDS_ENREG_CALCUL", resourceCulture);
            }
        }
        
        internal static string IDS_ENREG_FREE {
            get {
                return ResourceManager.GetString("IDS_ENREG_FREE", resourceCulture);
            }
        }
        
        internal static string IDS_ENREG_PROG {
            get {
                return ResourceManager.GetString("IDS_ENREG_PROG", resourceCulture);
            }
        }
        
        internal static string IDS_ENTERING_BURST_NAME {
            get {
                return ResourceManager.GetString("IDS_ENTERING_BURST_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ENTERING_LICENCE {
            get {
                return ResourceManager.GetString("IDS_ENTERING_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_EQUIV_INPUT {
            get {
                return ResourceManager.GetString("IDS_EQUIV_INPUT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BAD_BURST_FILE_FORMAT {
            get {
                return ResourceManager.GetString("IDS_ERR_BAD_BURST_FILE_FORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BAD_BURST_NAME {
            get {
                return ResourceManager.GetString("IDS_ERR_BAD_BURST_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BAD_CFG_FILE_FORMAT {
            get {
                return ResourceManager.GetString("IDS_ERR_BAD_CFG_FILE_FORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BAD_INSTR_MODEL {
            get {
                return ResourceManager.GetString("IDS_ERR_BAD_INSTR_MODEL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BURST_NAME_EXIST {
            get {
                return ResourceManager.GetString("IDS_ERR_BURST_NAME_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_BURST_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_ERR_BURST_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_CALCUL_FORMULA {
            get {
                return ResourceManager.GetString("IDS_ERR_CALCUL_FORMULA", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_HEADING {
            get {
                return ResourceManager.GetString("IDS_ERR_HEADING", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_LOAD_CONFIG_FILE {
            get {
                return ResourceManager.GetString("IDS_ERR_LOAD_CONFIG_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_PRINTER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_ERR_PRINTER_UNAVAILABLE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_PRINTING {
            get {
                return ResourceManager.GetString("IDS_ERR_PRINTING", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_REPORT_PRINTING {
            get {
                return ResourceManager.GetString("IDS_ERR_REPORT_PRINTING", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_VCALC_CANTOPENFILE {
            get {
                return ResourceManager.GetString("IDS_ERR_VCALC_CANTOPENFILE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_VCALC_CANTREADFILE {
            get {
                return ResourceManager.GetString("IDS_ERR_VCALC_CANTREADFILE", resourceCulture);
            }
        }
        
        internal static string IDS_ERROR {
            get {
                return ResourceManager.GetString("IDS_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_ERROR_CAL {
            get {
                return ResourceManager.GetString("IDS_ERROR_CAL", resourceCulture);
            }
        }
        
        internal static string IDS_EXEC_DATE {
            get {
                return ResourceManager.GetString("IDS_EXEC_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_EXPORT_FILE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_EXPORT_FILE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_FIELD_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_FIELD_CONFIG_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_FIELD_CSV_FILES {
            get {
                return ResourceManager.GetString("IDS_FIELD_CSV_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_FIELD_IMAGE_FILES {
            get {
                return ResourceManager.GetString("IDS_FIELD_IMAGE_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_FIELD_MUST_BE_A_NUMBER {
            get {
                return ResourceManager.GetString("IDS_FIELD_MUST_BE_A_NUMBER", resourceCulture);
            }
        }
        
        internal static string IDS_FIELD_TEXT_FILES {
            get {
                return ResourceManager.GetString("IDS_FIELD_TEXT_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_FILE_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_FILE_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_FILE_ON_DISK {
            get {
                return ResourceManager.GetString("IDS_FILE_ON_DISK", resourceCulture);
            }
        }
        
        internal static string IDS_FIRST_POINT_DATE {
            get {
                return ResourceManager.GetString("IDS_FIRST_POINT_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_FORMAT_DISP_CALIB_PROCS_AND_REPORTS {
            get {
                return ResourceManager.GetString("IDS_FORMAT_DISP_CALIB_PROCS_AND_REPORTS", resourceCulture);
            }
        }
        
        internal static string IDS_FUNCT_BURST_CALCUL {
            get {
                return ResourceManager.GetString("IDS_FUNCT_BURST_CALCUL", resourceCulture);
            }
        }
        
        internal static string IDS_HELP_FILE {
            get {
                return ResourceManager.GetString("IDS_HELP_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_IN_CHANNELS {
            get {
                return ResourceManager.GetString("IDS_IN_CHANNELS", resourceCulture);
            }
        }
        
        internal static string IDS_INACTIVE {
            get {
                return ResourceManager.GetString("IDS_INACTIVE", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_ADJUST_DATE {
            get {
                return ResourceManager.GetString("IDS_INSTR_ADJUST_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_CALIB_PROC {
            get {
                return ResourceManager.GetString("IDS_INSTR_CALIB_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_CERTIF {
            get {
                return ResourceManager.GetString("IDS_INSTR_CERTIF", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_CONNECT {
            get {
                return ResourceManager.GetString("IDS_INSTR_CONNECT", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_DECONNECT {
            get {
                return ResourceManager.GetString("IDS_INSTR_DECONNECT", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_ETAL_DATE {
            get {
                return ResourceManager.GetString("IDS_INSTR_ETAL_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_MEMORY_BURST {
            get {
                return ResourceManager.GetString("IDS_INSTR_MEMORY_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_MODEL {
            get {
                return ResourceManager.GetString("IDS_INSTR_MODEL", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_READ {
            get {
                return ResourceManager.GetString("IDS_INSTR_READ", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_SERIAL {
            get {
                return ResourceManager.GetString("IDS_INSTR_SERIAL", resourceCulture);
            }
        }
        
        internal static string IDS_INSTR_TRANSMIT {
            get {
                return ResourceManager.GetString("IDS_INSTR_TRANSMIT", resourceCulture);
            }
        }
        
        internal static string IDS_INSTRUM {
            get {
                return ResourceManager.GetString("IDS_INSTRUM", resourceCulture);
            }
        }
        
        internal static string IDS_LAST_POINT_DATE {
            get {
                return ResourceManager.GetString("IDS_LAST_POINT_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_LIBELLE_GRAPH_AXEX {
            get {
                return ResourceManager.GetString("IDS_LIBELLE_GRAPH_AXEX", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE {
            get {
                return ResourceManager.GetString("IDS_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_EXPIRE_IN {
            get {
                return ResourceManager.GetString("IDS_LICENCE_EXPIRE_IN", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_EXPIRED {
            get {
                return ResourceManager.GetString("IDS_LICENCE_EXPIRED", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_EXPIRED_SHORT {
            get {
                return ResourceManager.GetString("IDS_LICENCE_EXPIRED_SHORT", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_NOT_VALID {
            get {
                return ResourceManager.GetString("IDS_LICENCE_NOT_VALID", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_RECORDED {
            get {
                return ResourceManager.GetString("IDS_LICENCE_RECORDED", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_REQUEST {
            get {
                return ResourceManager.GetString("IDS_LICENCE_REQUEST", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_SEND_TO {
            get {
                return ResourceManager.GetString("IDS_LICENCE_SEND_TO", resourceCulture);
            }
        }
        
        internal static string IDS_LICENCE_WARNING {
            get {
                return ResourceManager.GetString("IDS_LICENCE_WARNING", resourceCulture);
            }
        }
        
        internal static string IDS_LINEARITY {
            get {
                return ResourceManager.GetString("IDS_LINEARITY", resourceCulture);
            }
        }
        
        internal static string IDS_LOCAL_CALIB_PROC {
            get {
                return ResourceManager.GetString("IDS_LOCAL_CALIB_PROC", resourceCulture);
            }
        }
        
        internal static string IDS_LOCAL_MEMORY_BURST {
            get {
                return ResourceManager.GetString("IDS_LOCAL_MEMORY_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_MANUFACTURER_NAME {
            get {
                return ResourceManager.GetString("IDS_MANUFACTURER_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_MEAS_FUNCTION {
            get {
                return ResourceManager.GetString("IDS_MEAS_FUNCTION", resourceCulture);
            }
        }
        
        internal static string IDS_MEASURE {
            get {
                return ResourceManager.GetString("IDS_MEASURE", resourceCulture);
            }
        }
        
        internal static string IDS_MEASURE_FIELD {
            get {
                return ResourceManager.GetString("IDS_MEASURE_FIELD", resourceCulture);
            }
        }
        
        internal static string IDS_MEM_ASK_BURST_DELETE {
            get {
                return ResourceManager.GetString("IDS_MEM_ASK_BURST_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_MEM_ASK_CONFIG_DELETE {
            get {
                return ResourceManager.GetString("IDS_MEM_ASK_CONFIG_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_MEM_BURST_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("IDS_MEM_BURST_ALREADY_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_MEMORY_BURST {
            get {
                return ResourceManager.GetString("IDS_MEMORY_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_MEMORY_BURST_REPORT {
            get {
                return ResourceManager.GetString("IDS_MEMORY_BURST_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_CALCUL_BURST {
            get {
                return ResourceManager.GetString("IDS_NEW_CALCUL_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_NEW_CONFIG_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_CONFIG_NAME {
            get {
                return ResourceManager.GetString("IDS_NEW_CONFIG_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_CONFIGURATION {
            get {
                return ResourceManager.GetString("IDS_NEW_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_EXPORT_FILE {
            get {
                return ResourceManager.GetString("IDS_NEW_EXPORT_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_PROCEDURE {
            get {
                return ResourceManager.GetString("IDS_NEW_PROCEDURE", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_REPORT_EXPORT_FILE {
            get {
                return ResourceManager.GetString("IDS_NEW_REPORT_EXPORT_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_NO_LICENCE_FOUND {
            get {
                return ResourceManager.GetString("IDS_NO_LICENCE_FOUND", resourceCulture);
            }
        }
        
        internal static string IDS_OPEN_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_OPEN_CONFIG_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_OPEN_IMAGE_FILES {
            get {
                return ResourceManager.GetString("IDS_OPEN_IMAGE_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_OPERATOR_NAME {
            get {
                return ResourceManager.GetString("IDS_OPERATOR_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_OUT_CHANNELS {
            get {
                return ResourceManager.GetString("IDS_OUT_CHANNELS", resourceCulture);
            }
        }
        
        internal static string IDS_POINTS_QUANTITY {
            get {
                return ResourceManager.GetString("IDS_POINTS_QUANTITY", resourceCulture);
            }
        }
        
        internal static string IDS_PRINT_REQUEST_LICENCE_FILE {
            get {
                return ResourceManager.GetString("IDS_PRINT_REQUEST_LICENCE_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_PROCEDURE_CHOICE {
            get {
                return ResourceManager.GetString("IDS_PROCEDURE_CHOICE", resourceCulture);
            }
        }
        
        internal static string IDS_PROCEDURE_NAME {
            get {
                return ResourceManager.GetString("IDS_PROCEDURE_NAME", resourceCulture);
            }
        }

        internal static string IDS_PRODUCT_NAME {
            get {
                return ResourceManager.GetString("IDS_PRODUCT_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_READ_SELECT_BURST {
            get {
                return ResourceManager.GetString("IDS_READ_SELECT_BURST", resourceCulture);
            }
        }
        
        internal static string IDS_RECORD_ANOTHER_LICENCE {
            get {
                return ResourceManager.GetString("IDS_RECORD_ANOTHER_LICENCE", resourceCulture);
            }
        }
        
        internal static string IDS_REFERENCE {
            get {
                return ResourceManager.GetString("IDS_REFERENCE", resourceCulture);
            }
        }
        
        internal static string IDS_REQUEST_LICENCE_FILENAME {
            get {
                return ResourceManager.GetString("IDS_REQUEST_LICENCE_FILENAME", resourceCulture);
            }
        }
        
        internal static string IDS_SAVE_CONFIG_FILE {
            get {
                return ResourceManager.GetString("IDS_SAVE_CONFIG_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_SAVE_EXPORT_FILE {
            get {
                return ResourceManager.GetString("IDS_SAVE_EXPORT_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_SAVE_REQUEST_LICENCE_FILE {
            get {
                return ResourceManager.GetString("IDS_SAVE_REQUEST_LICENCE_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_SCALE {
            get {
                return ResourceManager.GetString("IDS_SCALE", resourceCulture);
            }
        }
        
        internal static string IDS_SCALING {
            get {
                return ResourceManager.GetString("IDS_SCALING", resourceCulture);
            }
        }
        
        internal static string IDS_SELETALCAPT {
            get {
                return ResourceManager.GetString("IDS_SELETALCAPT", resourceCulture);
            }
        }
        
        internal static string IDS_SENSOR_SERIAL {
            get {
                return ResourceManager.GetString("IDS_SENSOR_SERIAL", resourceCulture);
            }
        }
        
        internal static string IDS_SERIAL_NUMBER {
            get {
                return ResourceManager.GetString("IDS_SERIAL_NUMBER", resourceCulture);
            }
        }
        
        internal static string IDS_SETPOINT {
            get {
                return ResourceManager.GetString("IDS_SETPOINT", resourceCulture);
            }
        }
        
        internal static string IDS_TAR {
            get {
                return ResourceManager.GetString("IDS_TAR", resourceCulture);
            }
        }
        
        internal static string IDS_THIS_CALIB_PROC_HAS_REPORT {
            get {
                return ResourceManager.GetString("IDS_THIS_CALIB_PROC_HAS_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_TIME_FIELD {
            get {
                return ResourceManager.GetString("IDS_TIME_FIELD", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_BURST_GRAPH {
            get {
                return ResourceManager.GetString("IDS_TITLE_BURST_GRAPH", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_INSTR_SELECTION {
            get {
                return ResourceManager.GetString("IDS_TITLE_INSTR_SELECTION", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_LICENCE_REQUEST {
            get {
                return ResourceManager.GetString("IDS_TITLE_LICENCE_REQUEST", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_MEAS_GRAPH {
            get {
                return ResourceManager.GetString("IDS_TITLE_MEAS_GRAPH", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_MEAS_TABLE {
            get {
                return ResourceManager.GetString("IDS_TITLE_MEAS_TABLE", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_OPTIONS {
            get {
                return ResourceManager.GetString("IDS_TITLE_OPTIONS", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_PRINTING_PREVIEW {
            get {
                return ResourceManager.GetString("IDS_TITLE_PRINTING_PREVIEW", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_PROCEDURE {
            get {
                return ResourceManager.GetString("IDS_TITLE_PROCEDURE", resourceCulture);
            }
        }
        
        internal static string IDS_TITLE_REPORT {
            get {
                return ResourceManager.GetString("IDS_TITLE_REPORT", resourceCulture);
            }
        }
        
        internal static string IDS_TYPE_ENREG {
            get {
                return ResourceManager.GetString("IDS_TYPE_ENREG", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_DATE {
            get {
                return ResourceManager.GetString("IDS_UNIT_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_BADLINEFORMAT {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_BADLINEFORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_BADOPRTR {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_BADOPRTR", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_CANTCOMPUTEPOLY {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_CANTCOMPUTEPOLY", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_CANTFINDLINE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_CANTFINDLINE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_CANTOPENFILE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_CANTOPENFILE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_CANTREADFILE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_CANTREADFILE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_DIV0 {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_DIV0", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_ERDAYSQTY {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_ERDAYSQTY", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_EXPR {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_EXPR", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_FCTINCONNUE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_FCTINCONNUE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_LINEFMT {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_LINEFMT", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_LOADBURSTNAME {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_LOADBURSTNAME", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_LOGNEG {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_LOGNEG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MANQUEOPERANDE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MANQUEOPERANDE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MANQUEPARENTHFERM {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MANQUEPARENTHFERM", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MANQUEPARENTHOUV {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MANQUEPARENTHOUV", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MANQUESEPARG {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MANQUESEPARG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MEAS_NEGAT_OVERFLOW {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MEAS_NEGAT_OVERFLOW", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MEAS_POSIT_OVERFLOW {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MEAS_POSIT_OVERFLOW", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_MEAS_READING_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_MEAS_READING_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_NODOCUMENT {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_NODOCUMENT", resourceCulture);
            }
        }

        internal static string IDS_VCALC_ERR_NOERROR {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_NOERROR", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_NORECORD {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_NORECORD", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_NOTABURSTNAME {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_NOTABURSTNAME", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_NOTENOUGHPOINTS {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_NOTENOUGHPOINTS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_POW0 {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_POW0", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_RACNEG {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_RACNEG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_REFCIRC {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_REFCIRC", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_ERR_TROPDEREENTRANCE {
            get {
                return ResourceManager.GetString("IDS_VCALC_ERR_TROPDEREENTRANCE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_ANNEE {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_ANNEE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_HEURE {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_HEURE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_HJ {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_HJ", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_JM {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_JM", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_JS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_JS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_MOIS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_MOIS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPCTE_PI {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPCTE_PI", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_ABS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_ABS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_B {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_B", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_CEIL {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_CEIL", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_COS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_COS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_COSH {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_COSH", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_ECTB {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_ECTB", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_EXP {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_EXP", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_FLOOR {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_FLOOR", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_HISTB {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_HISTB", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_LINPOL {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_LINPOL", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_LINSEG {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_LINSEG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_LN {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_LN", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_LOG {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_LOG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MAX {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MAXB {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MAXB", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MIN {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MIN", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MINB {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MINB", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MOY {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MOY", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_MOYB {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_MOYB", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_NON {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_NON", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_RACINE {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_RACINE", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_ROUND {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_ROUND", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_SIN {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_SIN", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_SINH {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_SINH", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_TIME {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_TIME", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPFCT_X {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPFCT_X", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_DIFFER {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_DIFFER", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_DIV {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_DIV", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_DIVENT {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_DIVENT", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_EGAL {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_EGAL", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_ET {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_ET", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_INF {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_INF", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_INFEG {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_INFEG", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_MODULO {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_MODULO", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_MOINS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_MOINS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_MULT {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_MULT", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_OU {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_OU", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_PLUS {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_PLUS", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_POW {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_POW", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_SUP {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_SUP", resourceCulture);
            }
        }
        
        internal static string IDS_VCALC_HLPOPRTR_SUPEG {
            get {
                return ResourceManager.GetString("IDS_VCALC_HLPOPRTR_SUPEG", resourceCulture);
            }
        }
        
        internal static string IDS_VERDICT {
            get {
                return ResourceManager.GetString("IDS_VERDICT", resourceCulture);
            }
        }
        
        internal static string IDS_VERSION {
            get {
                return ResourceManager.GetString("IDS_VERSION", resourceCulture);
            }
        }
    }
}
