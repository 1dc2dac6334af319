namespace Datacal
{
    // Definition des codes operations
    struct CODAGE_OPERATEUR
    {
        /// <summary>
        /// Resource identifier of the operator keyword, not the displayed text itself.
        /// </summary>
        public string sIdsMotCle;
        public string sIdsHlp;
        public int nCodOp;
    	/// <summary>
    	/// Priority used to order operators when a formula is coded; keep the values consistent
    	/// across the whole table.
    	/// </summary>
    	public int nPriorite;
        public eOprtrCategories Categorie;
        
        /// <summary>
        /// Lets the coding tables be written as one constructor call per operator.
        /// </summary>
        public CODAGE_OPERATEUR(string sCle, string sHelp, int code, int priorite, eOprtrCategories cat)
        {
            sIdsMotCle = sCle;
            sIdsHlp = sHelp;
            nCodOp = code;
            nPriorite = priorite;
            Categorie = cat;
        }
    }
    // Definition des codes de fonctions predefinies
    struct CODAGE_FONCTION
    {
        public string sIdsMotCle;
        public string sIdsHlp;
        /// <summary>
        /// Delegates for coding, computing and argument entry; any of them may be left null by a
        /// table entry.
        /// </summary>
        public FonctionCodage  FctCodage;
        public FonctionCalcul FctCalcul;
        public eFctCategories Categorie;
        public FonctionSaisieArgs FctSaiArgs;

        public CODAGE_FONCTION(string sCle, string sHelp, FonctionCodage fCod, FonctionCalcul fCalc, eFctCategories cat, FonctionSaisieArgs fSais)
        {
            sIdsMotCle = sCle;
            sIdsHlp = sHelp;
            FctCodage = fCod;
            FctCalcul = fCalc;
            Categorie = cat;
            FctSaiArgs = fSais;
        }
    };
    // definition des code de constantes predefinies
    struct CODAGE_CONSTANTE
    {
        public string sIdsMotCle;
        public string sIdsHlp;
        public eFctCategories Categorie;
        /// <summary>
        /// The constant's numeric value, returned as is when its keyword is used.
        /// </summary>
        public double dfValue;

        public CODAGE_CONSTANTE(string sCle, string sHelp, eFctCategories cat, double dVal)
        {
            sIdsMotCle = sCle;
            sIdsHlp = sHelp;
            Categorie = cat;
            dfValue = dVal;
        }
    };

}
