/*
 * Declares the shared enumerations and the alarm event delegate: formula calculation error codes,
 * function and operator categories, and two internal choices for how a calibration report takes
 * its burst period and its point count. The calculation error values are indexes whose order must
 * match the order of the translated strings in the resource file, so new codes belong at the end
 * and existing ones keep their place.
 */
using System;

namespace Datacal
{
	#region Enumerations

	// Ces valeurs d'erreur correspondent à l'ordre des chaînes dans le fichier de ressources
	// pour la traduction des erreurs de calcul

	public enum eCalculErreur : int
	{
		/// <summary>
		/// Counting starts at zero and each following member is one more than the previous, so the
		/// last code in this list is 28.
		/// </summary>
		IDS_VCALC_ERR_NOERROR = 0,				// pas d'erreur
		IDS_VCALC_ERR_TROPDEREENTRANCE,			// trop de ré-entrances
		IDS_VCALC_ERR_MANQUEOPERANDE,			// manque un opérande
		IDS_VCALC_ERR_MANQUEPARENTHFERM,		// manque une parenthèse fermante
		IDS_VCALC_ERR_FCTINCONNUE,				// fonction inconnue
		/// <summary>
		/// Returned by GetMemoryBurstValueForCalcul when no burst has the requested identifier.
		/// </summary>
		IDS_VCALC_ERR_NOTABURSTNAME,			// n'est pas un nom de burst
		IDS_VCALC_ERR_MANQUEPARENTHOUV,			// manque une parenthèse ouvrante
		IDS_VCALC_ERR_MANQUESEPARG,				// manque le séparateur d'argument
		IDS_VCALC_ERR_ERDAYSQTY,				// erreur sur le nombre de jours
		IDS_VCALC_ERR_BADOPRTR,					// opérande incorrect
		IDS_VCALC_ERR_EXPR,						// erreur de syntaxe
		IDS_VCALC_ERR_DIV0,						// division par 0
		IDS_VCALC_ERR_POW0,						// puissance 0
		IDS_VCALC_ERR_REFCIRC,					// chaîne circulaire
		IDS_VCALC_ERR_RACNEG,					// racine carrée négatif
		IDS_VCALC_ERR_LOGNEG,					// Logarithme négatif
		IDS_VCALC_ERR_NORECORD,					// n'a pas assez d'enregistrement
		IDS_VCALC_ERR_NODOCUMENT,				// Le document n'existe pas
		IDS_VCALC_ERR_CANTOPENFILE,				// Impossible d'ouvrir le fichier
		IDS_VCALC_ERR_CANTFINDLINE,				// Impossible de trouvé la bonne section
		IDS_VCALC_ERR_CANTREADFILE,				// Impossible de lire le fichier
		IDS_VCALC_ERR_BADLINEFORMAT,			// Mauvaise section
		IDS_VCALC_ERR_LINEFMT,					// Format de ligne invalide
		IDS_VCALC_ERR_NOTENOUGHPOINTS,			// TableLin pas assez de donnée
		IDS_VCALC_ERR_CANTCOMPUTEPOLY,			// TablePoly impossible de lire les valeurs dans values
		/// <summary>
		/// Returned by GetMemoryBurstValueForCalcul when a burst's .DCB file cannot be loaded.
		/// </summary>
		IDS_VCALC_ERR_LOADBURSTNAME,			// Impossible de lire le burst
		IDS_VCALC_ERR_MEAS_POSIT_OVERFLOW,
		IDS_VCALC_ERR_MEAS_NEGAT_OVERFLOW,
		IDS_VCALC_ERR_MEAS_READING_NOT_POSSIBLE,
	}
	
	// Définit la catégorie de fonction 
	
	public enum eFctCategories
	{
		FCTCAT_MATH,			// Fonction mathématique
		FCTCAT_STAT,			// Fonction statistique
		FCTCAT_LIN,				// Linéarisation ou polynomiale
		FCTCAT_ALARMS,			// Fonctions d'alarme
		FCTCAT_LOGIC,			// Fonctions logiques
		FCTCAT_MISC,			// Fonction permettant de lire les documents et les burst
		/// <summary>
		/// Unlike the other categories, this one must not be used for the functions declared in
		/// 'g_listAvailableVarFct'.
		/// </summary>
		FCTCAT_INTERNAL			// Ne pas utiliser cette catégorie dans les fonctions déclarée dans 'g_listAvailableVarFct'
								// peut-être utilisée lors de l'instanciation de variables internes utilisés par le document Datacal
	}
	
	// Définit la catégorie des opérateurs
	
	public enum eOprtrCategories
	{
		OPRTRCAT_ALGEB,			// opérateur algébrique (+/-)
		OPRTRCAT_ARITHM,		// opérateur arithmétique (*/)
		OPRTRCAT_LOGIC,			// opérateur logique >, <, =, ! etc.
	}
	
	#endregion
	
	#region Delegate definitions

	// Gestionnaire des événements d'alarme

	public delegate void AlarmEventHandler(object sender, AlarmEventArgs e);

	// Sources BURST du rapport d'étalonnage

	internal enum eSrcBurstPeriod : int
	{
		/// <summary>
		/// Values are set explicitly, so renaming or reordering these members keeps the numbers 0
		/// and 1.
		/// </summary>
		SRC_BURST_PERIOD_SPEC = 0,			// Sur Période spécifiée
		SRC_BURST_PERIOD_BURST = 1,			// sur période écart en mémoire
	}

	internal enum eSrcBurstPointsQty : int
	{
		/// <summary>
		/// Same fixed 0 and 1 layout as the period choice: 0 uses a specified number of points, 1
		/// the number of points found in memory.
		/// </summary>
		SRC_BURST_POINTSQTY_SPEC = 0,		// sur Nbs points spécifiés
		SRC_BURST_POINTSQTY_BURST = 1,		// sur Nbs points écart en mémoire
	}
	
	#endregion
	
}
