namespace Datacal {
	/// <summary>
	/// Dateiverzeichnisse verarbeiten.
	/// Dateipfad: lpszFile, 
	/// Referenzpfad: lpszRef, 
	/// Relativer Pfad: lpszRel.
	/// </summary>
	public class Repert {

		// Séparateur du système (\ sous Windows, / sous Mono/Linux)
		private static readonly char Sep = System.IO.Path.DirectorySeparatorChar;
		private static readonly string szPointPoint = @".." + Sep;


		/// <summary>
		/// Folder levels below the root: the separator count minus one. A path with no separator
		/// gives -1.
		/// </summary>
		private static int DetnRepTot(string lpszFile) {
			int	    nRepTot = 0;
			for (int i = 0; i<lpszFile.Length; i++) {
			    if (lpszFile[i]==Sep) nRepTot++;
			    }
			return nRepTot-1;
			}

		private static int DetnRepId(string lpszFile, string lpszRef) {
			int	    nRepId = 0;
			for (int i = 0; i<lpszFile.Length; i++) {
				// Stops at the first differing character or at the end of the shorter path.
				if (i>=lpszRef.Length || lpszFile[i]!=lpszRef[i]) break;
			    if (lpszFile[i]==Sep) nRepId++;
			    }
			// With no shared folder, 0 is returned rather than -1.
			if (nRepId<=0) return 0;
			return nRepId-1;
			}

		/// <summary>
		/// Returns the text after the (nRepId+1)th separator, or "" if nothing follows it.
		/// </summary>
		private static string AvanceNrep(string lpszFile, int nRepId) {
			int	    i;	    
			for (i = 0; i<lpszFile.Length; ) 
                if (lpszFile[i++]==Sep) 
                    if (nRepId-- <= 0) 
                        break;
			if (i >= lpszFile.Length) 
                return "";
			return lpszFile.Substring(i);
			}

		/// <summary>
		/// Strips each leading "..\" and counts it in pnDif, one per folder climbed.
		/// </summary>
		private static string DetnRepPointPoint(string lpszRel, ref int pnDif) {
		    pnDif = 0;
		    while (lpszRel.StartsWith(szPointPoint)) {
		        lpszRel = lpszRel.Remove(0, szPointPoint.Length);
		        pnDif++;
		        }
			return lpszRel;
			}

		private static void CopynRep(ref string lpszFile, string lpszRef, int nRep) {
			int	i;
			lpszFile = @"";
			// The loop ends only after a separator, so lpszRef needs at least nRep+1 separators
			// or indexing throws.
			for (i = 0; ; ) {
			    char chr = lpszRef[i];
				lpszFile += chr;
			    i++;
				if (chr==Sep) {
					if (nRep--<=0) 
                        break;
					}
				}
			}

		/// <summary>
		/// Erstellt ausgehend von Name des Dateipfades (lpszFile) und Pfad der Referenz Datei (lpszRef) den relativen Pfad (lpszRel).
		/// </summary>
		/// <param name="lpszFile">den Dateipfad</param>
		/// <param name="lpszRef">den Referenzpfad</param>
		/// <param name="lpszRel">den relativen Pfad der Datei von der Referenz aus</param>
		public static void AbsToRel(string lpszFile, string lpszRef, ref string lpszRel) {
			int	nRepTot;
			int	nRepId;
			int	i;
			string	lpsz;
			// A different first character, normally the drive letter, means no common root, so the
			// path is returned unchanged.
			if ((lpsz = lpszFile)[0] != lpszRef[0]) {
				lpszRel = string.Copy(lpsz);
				return;
				}
			nRepTot = DetnRepTot(lpszRef);
			nRepId	= DetnRepId(lpszRef, lpsz);
			lpszRel	= @"";
			// Climb from the reference folder up to the shared folder. Example: ref C:\a\b\ref.x
			// gives 2, file C:\a\c\f.x shares 1, so one "..\" is added, giving ..\c\f.x.
			for (i = 0; i < nRepTot-nRepId; i++)
			    lpszRel = lpszRel + szPointPoint;
			lpsz = AvanceNrep(lpsz, nRepId);
			lpszRel = lpszRel + lpsz;
			}

		/// <summary>
		/// Erstellt ausgehend von der Referenzpfad (lpszRef) und relativen Pfad der Datei (lpszRel) den absoluten Pfad
		/// (lpszFile).
		/// </summary>
		/// <param name="lpszFile">den Dateipfad</param>
		/// <param name="lpszRef">den Referenzpfad</param>
		/// <param name="lpszRel">den relativen Pfad</param>
		public static void RelToAbs(ref string lpszFile, string lpszRef, string lpszRel) {
			int	nRepTot;
			int	nRepDif = 0;
			string	lpsz;
			// A colon as the second character marks a drive path, which is already absolute.
			// lpszRel needs at least two characters.
			if ((lpsz = lpszRel)[1] == ':') {
				lpszFile= string.Copy(lpsz);
				return;
				}
			lpszFile = @"";
			nRepTot = DetnRepTot(lpszRef);
			if (nRepTot==0) {
				CopynRep(ref lpszFile, lpszRef, 0);
				}
			else {
				if (nRepTot>0) {
		            lpsz = DetnRepPointPoint(lpsz, ref nRepDif);
					CopynRep(ref lpszFile, lpszRef, nRepTot-nRepDif);
					}
				}
			lpszFile += lpsz;
			}		
		}
	}
