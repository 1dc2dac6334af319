/*
 * Compiles a text formula over measurement bursts into a compact byte list and then evaluates it
 * on demand. SetExpr upper-cases the text and runs a recursive-descent parser (CodeExpression,
 * CodeOperande and the Code helpers) that appends tagged items: constants as 8-byte doubles, burst
 * references as 4-byte idents resolved through the document, and operator and function table
 * indices, closed by a FINEXPR byte. DoCalc replays those bytes with Evaluate, a two-stack
 * precedence evaluator, and each function's calc delegate reads back exactly the argument bytes
 * its coding delegate wrote. One cursor, _iExpr, indexes the text while compiling and the bytes
 * while evaluating, and each phase resets it to 0 before it starts. Burst values, timestamps and
 * dates come from the document, and the X variable comes from the owner burst.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Windows.Forms;
using AoipInstrLib;


namespace Datacal
{
    /// <summary>
    /// Classe CCalcul : Calcul utilisant la programmation en langage Natif du module SCPI
    /// </summary>
    public class CCalcul
    {
        /// <summary>
        /// Highest polynomial order that CoderLinPoints will fit. With seven calibration points the
        /// order would be 6, but it is cut to 5, so six coefficients are stored.
        /// </summary>
        private const int MAX_ORDRE_POLYLIN = 5;

        /// <summary>
        /// Ident that GetChanValue treats as the owner burst rather than a document burst.
        /// LecOperande passes it for every X operand.
        /// </summary>
        private const uint CALC_MYCHANID = 4284967295u;
        /// <summary>
        /// Table sizes. InitTables allocates one extra slot in each table for a row with a null
        /// keyword, and that row ends every scan loop over the table.
        /// </summary>
        private const int NB_OPERATEURS = 15;
        private const int NB_FONCTIONS = 31;
        private const int NB_CONSTANTES = 1;

        /// <summary>
        /// Selectors passed to CalcStat and CalcStatV to choose the statistic. CalcStat acts only
        /// on minimum, maximum and mean, while CalcStatV handles all five.
        /// </summary>
        private const int CALC_MINI = 0;
        private const int CALC_MAXI = 1;
        private const int CALC_MOY = 2;
        private const int CALC_ECT = 3;
        private const int CALC_HIST = 4;


        /// <summary>
        /// Localized strings looked up by key, such as error names in GetErr and the file dialog
        /// title in SaiArgsLin.
        /// </summary>
        private ResourceManager _resourceFile;

        /// <summary>
        /// Document used to resolve burst names while compiling and to supply values, timestamps
        /// and dates while evaluating.
        /// </summary>
        private DatacalDoc _ddoc;

        /// <summary>
        /// Burst whose last value stands for X in an expression. The copy constructor takes it from
        /// the source when no new owner is given.
        /// </summary>
        private MemoryBurst _ownerBurst;
        /// <summary>
        /// While SetExpr runs, this holds the upper-cased text with a trailing 'z', and it is the
        /// text the parser reads. Afterwards it holds the caller's text as given.
        /// </summary>
        private string _sExpr;
        /// <summary>
        /// Compiled expression: a flat list of tag bytes, each followed by its payload in
        /// BitConverter's byte order. An empty list means "not compiled yet", and DoCalc uses that
        /// to trigger compilation.
        /// </summary>
        private List<byte> _abyExpr;
        /// <summary>
        /// One cursor for two jobs: a character index into _sExpr while compiling, and a byte index
        /// into _abyExpr while evaluating. Every Code and XTract method advances it.
        /// </summary>
        private int _iExpr;
        private List<ushort> _adwChansIDs;

        /// <summary>
        /// Set for the whole of DoCalc. A nested DoCalc on the same instance, reached through a
        /// burst that depends on this calculation, then returns IDS_VCALC_ERR_REFCIRC instead of
        /// recursing.
        /// </summary>
        private bool _bCalcEnCours;
        private bool bAccessToMyChanOnly;
        /// <summary>
        /// Depth of nested CodeOperande calls. Because it is static, one counter serves all
        /// instances, and every constructor resets it to 0.
        /// </summary>
        private static int nCptReentrance = 0;


        #region skip sur les expressions

        /// <summary>
        /// Ten parentheses around a number need eleven nested CodeOperande calls. The eleventh call
        /// finds the counter at 10 and returns IDS_VCALC_ERR_TROPDEREENTRANCE.
        /// </summary>
        private const int MAXREENTRANCE = 10;

        /// <summary>
        /// Tag bytes that open each item of the compiled list. CONST and TIMESPAN are followed by
        /// an 8-byte double, VARIABLE by a 4-byte burst ident, FONCTION by a one-byte function
        /// index and OPRTR by a one-byte operator index. DEBEXPR, FINEXPR, X, FINARG and FINLISTARG
        /// stand alone.
        /// </summary>
        private const int CALC_OPRDE_DEBEXPR = 0x01;
        private const int CALC_OPRDE_FINEXPR = 0x02;
        private const int CALC_OPRDE_CONST = 0x03;
        private const int CALC_OPRDE_FONCTION = 0x04;
        private const int CALC_OPRDE_VARIABLE = 0x05;
        private const int CALC_OPRTR = 0x06;
        private const int CALC_FCT_FINARG = 0x07;
        private const int CALC_FCT_FINLISTARG = 0x08;
        private const int CALC_OPRDE_X = 0x09;
        private const int CALC_OPRDE_TIMESPAN = 0x0A;

        /// <summary>
        /// Operator codes that Opere switches on. The compiled list stores an operator's index in
        /// aOperateurs, not this code, and Evaluate maps the index to nCodOp through the table. So
        /// "&lt;" is stored as 10 but computed as CALC_INF, which is 8.
        /// </summary>
        private const int CALC_ADD = 0x01;
        private const int CALC_SUB = 0x02;
        private const int CALC_MUL = 0x03;
        private const int CALC_DIV = 0x04;
        private const int CALC_POW = 0x05;
        private const int CALC_DIVENT = 0x06;
        private const int CALC_MOD = 0x07;
        private const int CALC_INF = 0x08;
        private const int CALC_INFEG = 0x09;
        private const int CALC_EG = 0x0A;
        private const int CALC_SUPEG = 0x0B;
        private const int CALC_SUP = 0x0C;
        private const int CALC_DIF = 0x0D;
        private const int CALC_ET = 0x0E;
        private const int CALC_OU = 0x0F;


        /// <summary>
        /// Moves _iExpr past white space and never beyond the end of the text, so callers can use
        /// it at any position up to the length.
        /// </summary>
        private void skipSpace()
        {
            while (((_iExpr < _sExpr.Length) && (Char.IsWhiteSpace(_sExpr[_iExpr]))))
                _iExpr++;
        }


        /// <summary>
        /// True when the first occurrence of the keyword at or after _iExpr starts exactly at
        /// _iExpr. At "SINH(X)" both "SIN" and "SINH" match, which is why CodeFonction keeps the
        /// longest hit.
        /// </summary>
        private bool IsThisKeyWord(string sKeyWord)
        {
            return (_iExpr == _sExpr.IndexOf(sKeyWord, _iExpr));
        }


        /// <summary>
        /// Decides from up to three characters whether a numeric literal starts here: a digit, a
        /// decimal separator before a digit, "-" before a digit, or "-" then a separator then a
        /// digit. Positions past the text read as a space. CodeOperande asks this before
        /// IsFonction, so "-5" becomes a constant while "-X" goes to the unary minus function.
        /// </summary>
        private bool IsNombre()
        {
            Char ch_cour, ch_suiv, ch_suiv2;

            ch_cour = _sExpr[_iExpr];
            ch_suiv = (_iExpr < (_sExpr.Length - 1)) ? _sExpr[_iExpr + 1] : ' ';
            ch_suiv2 = (_iExpr < (_sExpr.Length - 2)) ? _sExpr[_iExpr + 2] : ' ';

            if (Char.IsDigit(ch_cour))
                return true;
            else if ((IsDecimSeparator(ch_cour)) && (Char.IsDigit(ch_suiv)))
                return true;
            else if ((ch_cour == '-') && Char.IsDigit(ch_suiv))
                return true;
            else if ((ch_cour == '-') && (IsDecimSeparator(ch_suiv)) && (Char.IsDigit(ch_suiv2)))
                return true;
            return false;
        }


        private bool IsXVar()
        {
            return IsThisKeyWord(GetMclXVar());
        }


        /// <summary>
        /// Only tells whether some function keyword starts here. CodeFonction then chooses among
        /// the keywords that match.
        /// </summary>
        private bool IsFonction()
        {
            for (int i = 0; aFonctions[i].sIdsMotCle != null; i++)
                if (IsThisKeyWord(aFonctions[i].sIdsMotCle))
                    return true;

            return false;
        }


        /// <summary>
        /// Same scan as IsFonction over the constant table; the only real row is PI.
        /// </summary>
        private bool IsConstante()
        {
            for (int i = 0; aConstantes[i].sIdsMotCle != null; i++)
                if (IsThisKeyWord(aConstantes[i].sIdsMotCle))
                    return true;

            return false;
        }


        private int LecEntier()
        {
            String Buf;
            int Nb;

            skipSpace();

            Buf = _sExpr.Substring(_iExpr, _sExpr.Length - _iExpr);
            Nb = System.Convert.ToInt32(Buf);
            while (Char.IsDigit(Buf[_iExpr]))
                _iExpr++;

            return Nb;
        }


        /// <summary>
        /// Grammar rule: expression = operand (operator operand)*. Operands and operators are
        /// written in source order, and precedence is applied only later, by Evaluate. The rule
        /// stops without error at the first character that is not an operator and leaves _iExpr on
        /// it for the caller to check.
        /// </summary>
        private eCalculErreur CodeExpression()
        {
            eCalculErreur eErr = CodeOperande();

            while ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (CodeOperateur()))
                eErr = CodeOperande();

            return eErr;
        }


        /// <summary>
        /// The dispatch order matters: parenthesis, number, X, function, constant, then a burst
        /// variable as the fallback. A word that matches none of these ends up in CodeVariable and
        /// is reported as IDS_VCALC_ERR_NOTABURSTNAME.
        /// </summary>
        private eCalculErreur CodeOperande()
        {
            eCalculErreur eRes = eCalculErreur.IDS_VCALC_ERR_NOERROR;

            // The counter is cleared when the limit is hit, so the next compilation starts again
            // from zero.
            if (nCptReentrance >= MAXREENTRANCE)
            {
                nCptReentrance = 0;
                return eCalculErreur.IDS_VCALC_ERR_TROPDEREENTRANCE;
            }
            nCptReentrance++;

            skipSpace();
            if (_iExpr >= _sExpr.Length)
                return eCalculErreur.IDS_VCALC_ERR_MANQUEOPERANDE;

            /* Operande entre parenthèses */
            if (_sExpr[_iExpr] == '(')
            {
                // A parenthesized operand is framed by DEBEXPR and FINEXPR bytes. LecOperande
                // evaluates what lies between them with a nested Evaluate and then requires the
                // FINEXPR byte.
                _iExpr++;

                _abyExpr.Add(CALC_OPRDE_DEBEXPR);

                eRes = CodeExpression();
                if (eRes == eCalculErreur.IDS_VCALC_ERR_NOERROR)
                {
                    skipSpace();
                    // The 'z' that SetExpr appends keeps this index inside the string when the
                    // text ends before the closing parenthesis.
                    if (_sExpr[_iExpr] == ')')
                    {
                        _iExpr++;
                        _abyExpr.Add(CALC_OPRDE_FINEXPR);
                    }
                    else
                        eRes = eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;
                }
            }
            else if (IsNombre())
                // Constante
                CodeNombre();
            else if (IsXVar())
                // variable X
                CodeXVar();
            else if (IsFonction())
                /* Fonction */
                eRes = CodeFonction();
            else if (IsConstante())
                /* Constante */
                eRes = CodeConstante();
            else
                /* Variable */
                eRes = CodeVariable();

            if (nCptReentrance > 0)
                nCptReentrance--;

            return eRes;
        }


        /// <summary>
        /// Takes the first table row whose keyword starts here, not the longest one. That is why
        /// the table lists "&lt;=", "&gt;=" and "&lt;&gt;" before "&lt;", "=" and "&gt;". For
        /// "X&lt;=3", row 7 wins, and 7 is written after the OPRTR tag.
        /// </summary>
        private bool CodeOperateur()
        {
            // This skip also leaves _iExpr on the next significant character when no operator
            // follows. Argument parsers rely on that when they test for ';' or ')'.
            skipSpace();
            if (_iExpr >= _sExpr.Length)
                return false;

            for (int i = 0; (aOperateurs[i].sIdsMotCle != null); i++)
                if (IsThisKeyWord(aOperateurs[i].sIdsMotCle))
                {
                    _iExpr += aOperateurs[i].sIdsMotCle.Length;
                    _abyExpr.Add(CALC_OPRTR);
                    _abyExpr.Add((byte)i);
                    return true;
                }
            return false;
        }


        /// <summary>
        /// Finds the longest prefix, grown one character at a time, that converts as an
        /// invariant-culture double, and stops at the first prefix that fails. For "12.5+X", the
        /// prefixes "1", "12", "12." and "12.5" convert and "12.5+" fails. So four characters are
        /// consumed, and CONST followed by 12.5 as eight bytes is written.
        /// </summary>
        private void CodeNombre()
        {
            double Nb = 0;
            
            string sbuf;
            sbuf=_sExpr.Substring(_iExpr, _sExpr.Length - _iExpr);
            // The local decimal separator becomes '.' so that the invariant conversion accepts it.
            // With a one-character separator the text keeps its length, so nbcars also counts
            // characters of _sExpr.
            sbuf = sbuf.Replace(DatacalApp.GetDecimSeparator(), ".");

            // The prefix starts with the first digit, since "-", "." and "-." alone never convert.
            int nbcars = sbuf.IndexOfAny("0123456789".ToCharArray());
            Boolean bFinConv = false;
            // Trailing white space is accepted by the double conversion. So "1 " converts and the
            // space after a number is consumed with it.
            do
            {
                nbcars++;
                string strnb =sbuf.Substring(0, nbcars);
                try
                {
                    Nb = Convert.ToDouble(strnb, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    bFinConv = true;
                    nbcars--;
                }
            } while ((bFinConv==false) && (_iExpr + nbcars < _sExpr.Length));
            if (nbcars != 0)
            {
                string strnb = sbuf.Substring(0, nbcars);
                Nb = Convert.ToDouble(strnb, System.Globalization.CultureInfo.InvariantCulture);
                
            }
            _iExpr += nbcars;

            _abyExpr.Add(CALC_OPRDE_CONST);
            AddDouble(Nb);
        }

        /// <summary>
        /// Takes the run of digits, '.' and hour separator characters at _iExpr, parses it as a
        /// TimeSpan, and writes a TIMESPAN tag followed by its length in seconds as a double. With
        /// ':' as the hour separator, "1.02:00:00" is one day and two hours and is stored as 93600.
        /// Text that does not parse gives IDS_VCALC_ERR_ERDAYSQTY without moving _iExpr.
        /// </summary>
        private eCalculErreur CodeTimeSpan()
        {
            string sTS;
            string delimiters=("0123456789.");
            delimiters += DatacalApp.GetHourSeparator();
            char [] delimiterChars=delimiters.ToCharArray();

            int nendpos = _iExpr;
            // IndexOfAny over a range of one character tests only the character at nendpos. The
            // appended 'z' is not in the set, so the scan stops at the end of the text.
            while (_sExpr.IndexOfAny(delimiterChars,nendpos,1)==nendpos)
                nendpos++;

            sTS = _sExpr.Substring(_iExpr, nendpos - _iExpr);
            TimeSpan tsval;
            if (!TimeSpan.TryParse(sTS, out tsval))
                return eCalculErreur.IDS_VCALC_ERR_ERDAYSQTY;
            _iExpr += sTS.Length;

            _abyExpr.Add(CALC_OPRDE_TIMESPAN);
            AddDouble(tsval.TotalSeconds);
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }

        /// <summary>
        /// X needs no bytes besides its tag. Its value is fetched at evaluation time through
        /// GetChanValue with CALC_MYCHANID.
        /// </summary>
        private void CodeXVar()
        {
            string nomVar = GetMclXVar();

            _iExpr += nomVar.Length;

            _abyExpr.Add(CALC_OPRDE_X);

        }

        /// <summary>
        /// Writes FONCTION and the index of the winning row, then lets that row's coding delegate
        /// write the argument bytes. The calc delegate of the same row must read back exactly those
        /// bytes, in the same order.
        /// </summary>
        private eCalculErreur CodeFonction()
        {
            int lg;
            int lgMax = 0;
            int nIndMax = 0;

            /* On essaie d'identifier chaque Fonction */
            /* On retiendra la plus longue, pour ne pas reconnaître */
            /* par exemple SINH comme SIN suivie de H */
            for (int i = 0; (aFonctions[i].sIdsMotCle != null); i++)
                if (IsThisKeyWord(aFonctions[i].sIdsMotCle))
                {
                    lg = aFonctions[i].sIdsMotCle.Length;
                    if (lg > lgMax)
                    {
                        lgMax = lg;
                        nIndMax = i;
                    }
                }

            // lgMax stays 0 only when no keyword starts here. When called from CodeOperande,
            // IsFonction has already ruled that out.
            if (lgMax != 0)
            {
                _iExpr += lgMax;

                _abyExpr.Add(CALC_OPRDE_FONCTION);
                _abyExpr.Add((byte)nIndMax);

                return aFonctions[nIndMax].FctCodage(this);
            }
            else
                return eCalculErreur.IDS_VCALC_ERR_FCTINCONNUE;

        }


        /// <summary>
        /// A constant compiles to the same CONST item as a literal number. Its value is therefore
        /// fixed into the bytes, and evaluation does no lookup.
        /// </summary>
        private eCalculErreur CodeConstante()
        {
            int lg;
            int lgMax = 0;
            int nIndMax = 0;

            /* On essaie d'identifier chaque constante */
            /* On retiendra la plus longue, pour ne pas reconnaître */
            /* par exemple PI2 comme PI suivie de 2 */
            for (int i = 0; (aConstantes[i].sIdsMotCle != null); i++)
                if (IsThisKeyWord(aConstantes[i].sIdsMotCle))
                {
                    lg = aConstantes[i].sIdsMotCle.Length;
                    if (lg > lgMax)
                    {
                        lgMax = lg;
                        nIndMax = i;
                    }
                }

            if (lgMax != 0)
            {
                _iExpr += lgMax;

                _abyExpr.Add(CALC_OPRDE_CONST);
                AddDouble(aConstantes[nIndMax].dfValue);

                return eCalculErreur.IDS_VCALC_ERR_NOERROR;
            }
            else
                return eCalculErreur.IDS_VCALC_ERR_FCTINCONNUE;
        }


        /// <summary>
        /// A burst reference is the GetMclVariable keyword, followed by the parenthesized burst
        /// name that CodeNumVoie reads. White space is allowed between the keyword and '('.
        /// </summary>
        private eCalculErreur CodeVariable()
        {
            String VarName;

            /* On essaie d'identifier chaque Variabe */
            VarName = GetMclVariable();
            if (IsThisKeyWord(VarName))
            {
                _iExpr += VarName.Length;

                return CodeNumVoie();
            }
            else
                return eCalculErreur.IDS_VCALC_ERR_NOTABURSTNAME;
        }


        /// <summary>
        /// Used by functions such as T, CT or YEAR. Nothing follows their index, and their calc
        /// delegates read no bytes.
        /// </summary>
        private eCalculErreur CodageFctSansArg(CCalcul calcul)
        {
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        /// <summary>
        /// The argument is a single operand, not an expression. So "SQR 4+5" computes SQR(4)+5, and
        /// "-X^2" computes (-X)^2, which gives 9 when X is 3.
        /// </summary>
        private eCalculErreur CodageFctUnOperande(CCalcul calcul)
        {
            return calcul.CodeOperande();
        }


        private eCalculErreur CodageFctNArguments(CCalcul calcul)
        {
            return calcul.CodeFctNArguments();
        }


        /// <summary>
        /// Parses "(e1;e2;...;en)". Each argument is a full expression, a FINARG byte follows every
        /// argument except the last, and FINLISTARG closes the list. MAX(1;X;3) becomes FONCTION 5,
        /// CONST 1, FINARG, X, FINARG, CONST 3, FINLISTARG, which is the sequence CalcStat walks.
        /// </summary>
        private eCalculErreur CodeFctNArguments()
        {
            eCalculErreur eErr;
            char ch;

            skipSpace();
            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            do
            {
                eErr = CodeExpression();
                if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                    return eErr;

                // CodeExpression leaves _iExpr on the first non-blank character after the
                // argument. So this test sees ';' or ')' even when spaces come before it.
                ch = _sExpr[_iExpr];
                if (!IsArgFctSeparator(ch))
                    break;

                _iExpr++;
                _abyExpr.Add(CALC_FCT_FINARG);

            } while (true);

            // Any character other than ';' or ')' after an argument is reported as a missing
            // closing parenthesis.
            if (ch == ')')
            {
                _iExpr++;
                _abyExpr.Add(CALC_FCT_FINLISTARG);
            }
            else
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        private eCalculErreur CodageArgChanAndTime(CCalcul calcul)
        {
            return calcul.CodeArgChanAndTime();
        }


        /// <summary>
        /// Parses "(B(name);duration)" for MAXB, MINB, AVEB, DEVB and HISTB. It writes the VARIABLE
        /// item from CodeNumVoie and the TIMESPAN item from CodeTimeSpan, with no FINARG or
        /// FINLISTARG bytes, because CalcStatV reads these two items at fixed offsets.
        /// </summary>
        private eCalculErreur CodeArgChanAndTime()
        {
            eCalculErreur eErr;
            char ch;

            skipSpace();
            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            skipSpace();
            eErr = CodeVariable();
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;
                   
            skipSpace();
            ch = _sExpr[_iExpr];
            if (!IsArgFctSeparator(ch))
                return eCalculErreur.IDS_VCALC_ERR_MANQUESEPARG;
            _iExpr++;

            skipSpace();
            eErr = CodeTimeSpan();
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;

            skipSpace();
            if (_sExpr[_iExpr] != ')')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;
            _iExpr++;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }

        /// <summary>
        /// Argument-entry hook for the burst statistics functions. It hands back the text
        /// unchanged.
        /// </summary>
        private string SaiArgsStatV(int iFct, string sText, CCalcul calcul)
        {
            return sText;
        }


        private eCalculErreur CodageNumVoie(CCalcul calcul)
        {
            return calcul.CodeNumVoie();
        }



        /// <summary>
        /// The burst name is everything between '(' and the next ')', with leading blanks skipped
        /// and trailing blanks trimmed. It is looked up through GetChanId and written as VARIABLE
        /// plus its 4-byte ident, so "B( Temp1 )" and "B(TEMP1)" resolve to the same burst.
        /// </summary>
        private eCalculErreur CodeNumVoie()
        {
            int i, nPosFin;
            String StrChan;
            Boolean bOk;
            
            skipSpace();

            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            skipSpace();

            nPosFin = _sExpr.IndexOf(')', _iExpr);
            // IndexOf returns -1 when no ')' follows. That is below _iExpr and is reported as a
            // missing closing parenthesis.
            if (nPosFin < _iExpr)
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;

            StrChan = _sExpr.Substring(_iExpr, nPosFin - _iExpr);

            for (i = nPosFin - _iExpr; ((i > 0) && Char.IsWhiteSpace(StrChan[i - 1])); i--)
                StrChan = StrChan.Remove(i - 1);

            uint dwChanId = 0;
            bOk = GetChanId(StrChan, ref dwChanId);
            if (!bOk)
                return eCalculErreur.IDS_VCALC_ERR_NOTABURSTNAME;

            /* Memorisation du codage de la voie */
            _abyExpr.Add(CALC_OPRDE_VARIABLE);
            // AddInt writes the same four bytes that XTractDword reads back in LecOperande and
            // CalcStatV. The cast to int only changes how those bits are typed.
            AddInt((int)dwChanId);
            _iExpr = nPosFin + 1;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        private eCalculErreur CodageFctArgTime(CCalcul calcul)
        {
            return calcul.CodeFctArgTime();
        }


        /// <summary>
        /// Parses "(duration)" for HOUR. Unlike CodeTimeSpan, '.' is not accepted, and the value is
        /// written as 8 bytes of ticks with no tag byte. CalcHeure reads it back with
        /// XTractTimeSpan.
        /// </summary>
        private eCalculErreur CodeFctArgTime()
        {
            skipSpace();
            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            skipSpace();
            string sTime;
            string delimiters = ("0123456789");
            delimiters += DatacalApp.GetHourSeparator();
            char[] delimiterChars = delimiters.ToCharArray();

            int nendpos = _iExpr;
            while (_sExpr.IndexOfAny(delimiterChars, nendpos, 1) == nendpos)
                nendpos++;
            
            sTime = _sExpr.Substring(_iExpr, nendpos - _iExpr);
            TimeSpan tsval;
            if (!TimeSpan.TryParse(sTime,out tsval))
                return eCalculErreur.IDS_VCALC_ERR_ERDAYSQTY;
            _iExpr += sTime.Length;

            skipSpace();
            if (_sExpr[_iExpr] != ')')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;
            _iExpr++;

            AddTimeSpan(tsval);
               

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        private eCalculErreur CodageArgChanAndVarDateTime(CCalcul calcul)
        {
            return calcul.CodageArgChanAndVarDateTime();
        }

        /// <summary>
        /// Parses '(' and one burst reference, then two rounds of two more references, each
        /// preceded by ';', then ')'. That makes five burst references in all, written back to back
        /// as VARIABLE items.
        /// </summary>
        private eCalculErreur CodageArgChanAndVarDateTime()
        {
            eCalculErreur eErr;
            char ch;

            skipSpace();
            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            skipSpace();
            eErr = CodeVariable();
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;

            for (int i = 0; i < 2; i++)
            {
                skipSpace();
                ch = _sExpr[_iExpr];
                if (!IsArgFctSeparator(ch))
                    return eCalculErreur.IDS_VCALC_ERR_MANQUESEPARG;
                _iExpr++;

                skipSpace();
                eErr = CodeVariable();
                if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                    return eErr;

                skipSpace();
                ch = _sExpr[_iExpr];
                if (!IsArgFctSeparator(ch))
                    return eCalculErreur.IDS_VCALC_ERR_MANQUESEPARG;
                _iExpr++;

                skipSpace();
                eErr = CodeVariable();
                if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                    return eErr;
            }
            skipSpace();
            if (_sExpr[_iExpr] != ')')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;
            _iExpr++;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        #endregion


        /// <summary>
        /// When this is null, burst names do not compile, and value, time and date lookups return
        /// IDS_VCALC_ERR_NODOCUMENT.
        /// </summary>
        public DatacalDoc Document
        {
            get { return _ddoc; }
            set { _ddoc = value; }
        }

        public MemoryBurst OwnerBurst
        {
            get { return _ownerBurst; }
            set { _ownerBurst = value; }
        }

        /// <summary>
        /// Setting Expr replaces only the text. The compiled bytes stay until SetExpr runs, and
        /// DoCalc compiles the text by itself only when no bytes exist.
        /// </summary>
        public string Expr
        {
            get { return _sExpr; }
            set { _sExpr = value; }
        }

        /// <summary>
        /// Each instance builds its own tables, because InitTables binds the coding and calc
        /// delegates to this instance. Resetting the static nCptReentrance here affects every
        /// instance.
        /// </summary>
        public CCalcul()
	    {
		    _ownerBurst = null;
		    nCptReentrance = 0;
		    _bCalcEnCours = false;
		    bAccessToMyChanOnly=false;
            _sExpr = "";
            _abyExpr = new List<byte>();
            _adwChansIDs = new List<ushort>();

            _resourceFile = new ResourceManager("Datacal.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        	InitTables();
	    }
	    /// <summary>
	    /// X then reads OwnerBurst, and burst names resolve through doc.
	    /// </summary>
	    public CCalcul (MemoryBurst OwnerBurst, DatacalDoc doc):this()
	    {
		    _ownerBurst=OwnerBurst;
		    _ddoc =doc;
	    }



	    /// <summary>
	    /// Copies the text and the compiled bytes, so the copy can evaluate without recompiling.
	    /// The document is not copied and stays null until Document is set. The owner burst is the
	    /// one given or, when that is null, the source's.
	    /// </summary>
	    public CCalcul (CCalcul Srce, MemoryBurst ownerBurst):this()
	    {
		    this._ownerBurst=(ownerBurst==null)?Srce._ownerBurst:ownerBurst;

            _sExpr = string.Copy(Srce._sExpr);
            _abyExpr = new List<byte>(Srce._abyExpr.ToArray());
            
		    bAccessToMyChanOnly=Srce.bAccessToMyChanOnly;
	    }
	    ~CCalcul()
	    {
	    }

        /// <summary>
        /// Returns the byte under _iExpr and advances the cursor. Every evaluation read goes
        /// through here, so a reader that takes too few or too many bytes shifts every later item.
        /// </summary>
        private byte XTractByte()
        {
            return _abyExpr[_iExpr++];
        }

        /// <summary>
        /// Copies nQty consecutive bytes into pby, starting at index 0.
        /// </summary>
        private void XTractBytes(byte[] pby, int nQty)
        {
            int i = 0;
            while ((nQty--)!=0)
                pby[i++] = XTractByte();
        }

        /// <summary>
        /// Rebuilds a double from the eight bytes that AddDouble wrote, using BitConverter's byte
        /// order on both sides.
        /// </summary>
        private void XTractDouble(ref double dfVal)
        {
            byte[] XDouble = new byte[sizeof(double)];
            XTractBytes(XDouble, sizeof(double));
            dfVal = BitConverter.ToDouble(XDouble, 0);
        }

        private void XTractInt(ref int nVal)
        {
            byte[] XInt = new byte[sizeof(int)];
            XTractBytes(XInt, sizeof(int));
            nVal = BitConverter.ToInt32(XInt, 0);
        }

        private void XTractDword(ref uint dwVal)
        {
            byte[] XInt = new byte[sizeof(uint)];
            XTractBytes(XInt, sizeof(uint));
            dwVal = BitConverter.ToUInt32(XInt, 0);
        }

	    /// <summary>
	    /// Reads the 8-byte tick count written by AddTimeSpan and turns it back into the same
	    /// TimeSpan.
	    /// </summary>
	    private void XTractTimeSpan(out TimeSpan tsVal)
	    {
            byte[] XULong = new byte[sizeof(Int64)];
            XTractBytes(XULong, sizeof(Int64));
            long lval = BitConverter.ToInt64(XULong, 0);
            tsVal = new TimeSpan(lval);
	    }

        private bool IsExprProgrammed()
        {
            return (!(_abyExpr.Count == 0));
        }

        private string GetExpr()
        {
            return _sExpr;
        }


        /// <summary>
        /// Accepts '.' as well as the first character of the application's decimal separator. So
        /// "0.5" and, with a comma separator, "0,5" both start a number.
        /// </summary>
        private bool IsDecimSeparator(char tch)
        {
            return ((tch == '.') || (tch == DatacalApp.GetDecimSeparator()[0]));
        }

        private bool IsArgFctSeparator(char tch)
        {
            return (tch == GetArgFctSeparator());
        }

        private char GetDecimSeparator()
        {
            return DatacalApp.GetDecimSeparator()[0];
        }

        /// <summary>
        /// Appends the value in BitConverter's byte order. The matching readers are XTractInt and
        /// XTractDword.
        /// </summary>
        private void AddInt(int nVal)
        {
            byte[] val = BitConverter.GetBytes(nVal);

            for (int i = 0; i < val.Length; i++)
                _abyExpr.Add(val[i]);
        }

        private void AddLong(long lVal)
        {
            byte[] val = BitConverter.GetBytes(lVal);

            for (int i = 0; i < val.Length; i++)
                _abyExpr.Add(val[i]);
        }

	    /// <summary>
	    /// Stores the tick count, in 100-nanosecond units, so XTractTimeSpan rebuilds the exact
	    /// TimeSpan.
	    /// </summary>
	    private void AddTimeSpan(TimeSpan tsVal)
	    {
            byte[] val = BitConverter.GetBytes(tsVal.Ticks);

            for (int i = 0; i < val.Length; i++)
                _abyExpr.Add(val[i]);
	    }


        private void AddDouble(double dfVal)
        {
            byte[] val = BitConverter.GetBytes(dfVal);

            for (int i = 0; i < val.Length; i++)
                _abyExpr.Add(val[i]);
        }
 
        /// <summary>
        /// Programmer l'expression de calcul
        /// </summary>
        public eCalculErreur SetExpr(string sExpress, ref int nOfsErr)
        {
            // Keeps the previous text, bytes and ident list aside, so a failed compilation leaves
            // the object as it was. nOfsErr is written only on failure.
            eCalculErreur eErr;
			string sExprbk= string.Copy(_sExpr);

            List<byte> abyExprbk=new List<byte>();
            List<ushort> adwChansIDsbk = new List<ushort>();
            abyExprbk.InsertRange(0,_abyExpr);
			adwChansIDsbk.InsertRange(0, _adwChansIDs);
            // The keywords in the tables are upper-case, so "sin(x)" compiles like "SIN(X)".
            _sExpr = sExpress.ToUpper();
            _abyExpr.Clear();
            _adwChansIDs.Clear();

            _iExpr = 0;
            int lgexpr = _sExpr.Length;
            skipSpace();
            // A blank expression compiles to a lone X. The calculation then yields the owner
            // burst's value unchanged.
            if (_iExpr == lgexpr)	// expression vide
            {
                _abyExpr.Add(CALC_OPRDE_X);
                eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;
            }
            else
            {
                // The lowercase 'z' keeps lookahead reads such as _sExpr[_iExpr] inside the string
                // at the end of the text. It matches no table keyword, no digit, and neither ';'
                // nor ')', so parsing stops on it.
                _sExpr += 'z';

                eErr = CodeExpression();
            }

            // lgexpr excludes the sentinel, so success requires the parser to stop exactly at the
            // end of the user's text. For "1 2", CodeNombre takes "1 " and stops at the 2, and no
            // operator follows. _iExpr is then 2, not 3, which gives IDS_VCALC_ERR_BADOPRTR.
            if ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (_iExpr != lgexpr))
                eErr = eCalculErreur.IDS_VCALC_ERR_BADOPRTR;

            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
            {
                // DoCalc checks for this closing FINEXPR after Evaluate. The stored text goes back
                // to the caller's casing, without the sentinel.
                _abyExpr.Add(CALC_OPRDE_FINEXPR);
                _sExpr = sExpress ;
            }
            else
            {
                // Erreur de compilation de l'expression :
                // restituer l'ancienne expression
                _sExpr = sExprbk;
                _abyExpr.Clear();
                _abyExpr.InsertRange(0, abyExprbk);
                _adwChansIDs.Clear();
                _adwChansIDs.InsertRange(0, adwChansIDsbk);

                // The offset is the character index where parsing stopped.
                nOfsErr = _iExpr;
            }
            
            return eErr;
        }
	
        /// <summary>
        /// Only records the own-channel flag. It returns false and leaves pbModif untouched.
        /// </summary>
        private bool Configure(ref bool pbModif, bool bAccToMyChanOnly)
	    {
            bAccessToMyChanOnly=bAccToMyChanOnly;
            return false;
	    }

        /// <summary>
        /// Valid ids are 0 to 14, the real operator rows. A missing help text yields an empty
        /// string rather than null.
        /// </summary>
        public bool GetOperatorHlpString(uint dwID, ref string sDesign, ref eOprtrCategories Cat)
        {
            if ((dwID < GetOperatorsQty()) && (aOperateurs[dwID].sIdsMotCle != null))
            {
                if (aOperateurs[dwID].sIdsHlp == null)
                    sDesign = "";
                else
                    sDesign = string.Copy(aOperateurs[dwID].sIdsHlp);

                Cat = aOperateurs[dwID].Categorie;

                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Ids cover functions, then constants, in one range. Ids 0 to 30 are functions, and 31
        /// upward map to constants by subtracting 31, so 31 gives PI and 32 or more returns false.
        /// Every function row has a keyword, so the subtraction is reached only for ids of 31 or
        /// more, and the unsigned value does not wrap.
        /// </summary>
        public bool GetFunctionHlpString(uint dwID, ref string sDesign, ref eFctCategories Cat)
	    {
		    if ((dwID < GetFonctionsQty()) && (aFonctions[dwID].sIdsMotCle != null))
		    {
                if (aFonctions[dwID].sIdsHlp == null)
                    sDesign = "";
                else
                    sDesign = string.Copy(aFonctions[dwID].sIdsHlp);
				
                Cat = aFonctions[dwID].Categorie;
                
                return true;
            }
            
            dwID -= (uint)GetFonctionsQty();
            if (dwID < GetConstantesQty())
 			{
                if (aConstantes[dwID].sIdsHlp == null)
				    sDesign = "";
                else
                    sDesign = string.Copy(aConstantes[dwID].sIdsHlp);

				Cat=aConstantes[dwID].Categorie;

				return true;
			}
			return false;

	    }

        /// <summary>
        /// Returns a function's argument-entry hook. InitTables sets one only for the burst
        /// statistics and calibration functions, so the others give null.
        /// </summary>
        public FonctionSaisieArgs GetFctSai(uint dwID)
        {
            if (dwID < GetFonctionsQty())
                return aFonctions[dwID].FctSaiArgs;
            else
                return null;
        }
	
        /// <summary>
        /// The resource key is the name of the enum member, such as "IDS_VCALC_ERR_DIV0".
        /// </summary>
        private string GetErr(eCalculErreur idErr)
        {
            return _resourceFile.GetString(idErr.ToString());
        }

        /// <summary>
        /// Only the expression text is written. On a freshly constructed instance the byte list is
        /// empty, so the first DoCalc after Deserialize compiles the loaded text.
        /// </summary>
        public void Serialize(DatacalFileStream fs)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, _sExpr);
        }

        /// <summary>
        /// Reads back only the text. The binder refuses any type the formatter has to resolve by
        /// name.
        /// </summary>
        public void Deserialize(DatacalFileStream fs)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new StringOnlyBinder();
            _sExpr = (string)bf.Deserialize(fs);
        }

        /// <summary>
        /// BindToType throws a SerializationException carrying the type name for any type it is
        /// asked to bind. So a stream is accepted only when its content needs no such binding, as
        /// with the serialized string.
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException(typeName);
            }
        }


        #region Méthodes pour isoler les défauts d'environnement system/java pour calcul

        /// <summary>
        /// Keyword that introduces a burst reference, as in B(name). It must be upper-case because
        /// it is compared with the upper-cased expression.
        /// </summary>
        public string GetMclVariable()
        {
            return "B";
        }

        /// <summary>
        /// Keyword for the owner burst's value. It produces the same X item that an empty
        /// expression compiles to.
        /// </summary>
        public string GetMclXVar()
        {
            return "X";
        }

        /// <summary>
        /// Argument separator used by every argument parser, and by SaiArgsLin when it rebuilds the
        /// call text.
        /// </summary>
        public char GetArgFctSeparator()
        {
            return ';';
        }

        // The expression is upper-cased before it is compiled, so burst names compare upper-cased.
        private bool GetChanId(string sName, ref uint dwChanID)
        {
            if (_ddoc == null)
                return false;
            // The first burst whose upper-cased name equals the text wins, and its NumIdent
            // becomes the compiled ident.
            foreach (MemBurstElem eBurst in _ddoc.MemBurstList)
                if (eBurst.MemBurst.Name.ToUpper() == sName)
                {
                    dwChanID = eBurst.NumIdent;
                    return true;
                }
            return false;
        }

        private bool GetChanName(uint dwChanID, string sName)
        {
            if (_ddoc == null)
                return false;
            else
            {
                MemoryBurst ch = _ddoc.GetMemoryBurstByIdent(dwChanID);
                if (ch != null)
                {
                    sName = string.Copy(ch.Name);
                    return true;
                }
                else
                {
                    sName = "";
                    return false;
                }
            }
            
        }

        /// <summary>
        /// Ident 0 names the X variable. Other idents are shifted down by one before the document
        /// lookup.
        /// </summary>
        private bool GetVarName(uint dwChanID, ref string sName)
        {
            string szNom="";

            if (dwChanID == 0)
            {
                sName = GetMclXVar();
                return true;
            }
            if (GetChanName(dwChanID - 1, szNom))
            {
                if (szNom.Length!=0)
                {
                    sName = sName+"CH(";
                    sName = sName+szNom;
                    sName =sName+ ")";
                }
                else
                    sName = "";

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The document check comes first, so even X fails with IDS_VCALC_ERR_NODOCUMENT when there
        /// is no document. Any ident other than the X sentinel goes to the document, which sets
        /// eRes itself.
        /// </summary>
        private eCalculErreur GetChanValue(uint dwChanID, ref double pdfVal)
        {
            eCalculErreur eRes = eCalculErreur.IDS_VCALC_ERR_NOERROR;
            int nIndex = 0;

            if (_ddoc == null)
                return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;

            // X reads the owner burst's last value.
            if (dwChanID == CALC_MYCHANID) // fonction mychannel
            {
                pdfVal = _ownerBurst.GetLastValue(ref nIndex);
                eRes = eCalculErreur.IDS_VCALC_ERR_NOERROR;
                return eRes;
            }


            // on cherche la voie
            pdfVal = _ddoc.GetMemoryBurstValueForCalcul(dwChanID, ref eRes);

            return eRes;
        }
        #endregion


        //
        // Convertir l'erreur de mesure en erreur de calcul
        //
        public static eCalculErreur ConvertMeasErreur(int mesErr)
        {
            // Codes 1 to 3 map to the two overflow errors and the reading error. Every other code,
            // 0 included, counts as no error.
            switch (mesErr)
            {
                case 1:
                    return eCalculErreur.IDS_VCALC_ERR_MEAS_POSIT_OVERFLOW;
                case 2:
                    return eCalculErreur.IDS_VCALC_ERR_MEAS_NEGAT_OVERFLOW;
                case 3:
                    return eCalculErreur.IDS_VCALC_ERR_MEAS_READING_NOT_POSSIBLE;
                default:
                    return eCalculErreur.IDS_VCALC_ERR_NOERROR;
            }
        }


        /// <summary>
        /// Table order carries meaning. A row's position is the byte written into compiled
        /// expressions, operators are matched first-hit in this order, and each table ends with a
        /// null-keyword row that stops every scan.
        /// </summary>
        private void InitTables()
        {
            /* Operateurs */
            aOperateurs = new CODAGE_OPERATEUR[NB_OPERATEURS + 1];

            // Priorities run from 0 (OR) to 5 (^). Evaluate applies higher priorities first and
            // equal ones left to right. So "2^3^2" is (2^3)^2 = 64, and "X>1 AND X<5 OR X=0" is
            // ((X>1) AND (X<5)) OR (X=0).
            aOperateurs[0] = new CODAGE_OPERATEUR("+", Resource.IDS_VCALC_HLPOPRTR_PLUS, CALC_ADD, 3, eOprtrCategories.OPRTRCAT_ALGEB);
            aOperateurs[1] = new CODAGE_OPERATEUR("-", Resource.IDS_VCALC_HLPOPRTR_MOINS, CALC_SUB, 3, eOprtrCategories.OPRTRCAT_ALGEB);
            aOperateurs[2] = new CODAGE_OPERATEUR("*", Resource.IDS_VCALC_HLPOPRTR_MULT, CALC_MUL, 4, eOprtrCategories.OPRTRCAT_ALGEB);
            aOperateurs[3] = new CODAGE_OPERATEUR("/", Resource.IDS_VCALC_HLPOPRTR_DIV, CALC_DIV, 4, eOprtrCategories.OPRTRCAT_ALGEB);
            aOperateurs[4] = new CODAGE_OPERATEUR("^", Resource.IDS_VCALC_HLPOPRTR_POW, CALC_POW, 5, eOprtrCategories.OPRTRCAT_ALGEB);
            aOperateurs[5] = new CODAGE_OPERATEUR("DIV", Resource.IDS_VCALC_HLPOPRTR_DIVENT, CALC_DIVENT, 4, eOprtrCategories.OPRTRCAT_ARITHM);
            aOperateurs[6] = new CODAGE_OPERATEUR("MOD", Resource.IDS_VCALC_HLPOPRTR_MODULO, CALC_MOD, 4, eOprtrCategories.OPRTRCAT_ARITHM);
            aOperateurs[7] = new CODAGE_OPERATEUR("<=", Resource.IDS_VCALC_HLPOPRTR_INFEG, CALC_INFEG, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[8] = new CODAGE_OPERATEUR(">=", Resource.IDS_VCALC_HLPOPRTR_SUPEG, CALC_SUPEG, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[9] = new CODAGE_OPERATEUR("<>", Resource.IDS_VCALC_HLPOPRTR_DIFFER, CALC_DIF, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[10] = new CODAGE_OPERATEUR("<", Resource.IDS_VCALC_HLPOPRTR_INF, CALC_INF, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[11] = new CODAGE_OPERATEUR("=", Resource.IDS_VCALC_HLPOPRTR_EGAL, CALC_EG, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[12] = new CODAGE_OPERATEUR(">", Resource.IDS_VCALC_HLPOPRTR_SUP, CALC_SUP, 2, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[13] = new CODAGE_OPERATEUR("AND", Resource.IDS_VCALC_HLPOPRTR_ET, CALC_ET, 1, eOprtrCategories.OPRTRCAT_LOGIC);
            aOperateurs[14] = new CODAGE_OPERATEUR("OR", Resource.IDS_VCALC_HLPOPRTR_OU, CALC_OU, 0, eOprtrCategories.OPRTRCAT_LOGIC);

            // Terminating row. Its null keyword ends the scan loops, and GetOperatorHlpString
            // rejects it.
            aOperateurs[NB_OPERATEURS] = new CODAGE_OPERATEUR(null, null, 0, 0, eOprtrCategories.OPRTRCAT_LOGIC);

        
            /* Fonctions */
            aFonctions = new CODAGE_FONCTION[NB_FONCTIONS + 1];

            // Row 0 is the unary minus. CodeOperande reaches it only when "-" does not start a
            // number.
            aFonctions[0] = new CODAGE_FONCTION("-", null, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcMoins), eFctCategories.FCTCAT_MATH, null);
            aFonctions[1] = new CODAGE_FONCTION("NOT", Resource.IDS_VCALC_HLPFCT_NON, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcNot), eFctCategories.FCTCAT_LOGIC, null);
            aFonctions[2] = new CODAGE_FONCTION("SQR", Resource.IDS_VCALC_HLPFCT_RACINE, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcRacine), eFctCategories.FCTCAT_MATH, null);
            aFonctions[3] = new CODAGE_FONCTION("LOG", Resource.IDS_VCALC_HLPFCT_LOG, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcLog), eFctCategories.FCTCAT_MATH, null);
            aFonctions[4] = new CODAGE_FONCTION("ABS", Resource.IDS_VCALC_HLPFCT_ABS, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcAbs), eFctCategories.FCTCAT_MATH, null);
            aFonctions[5] = new CODAGE_FONCTION("MAX", Resource.IDS_VCALC_HLPFCT_MAX, new FonctionCodage(CodageFctNArguments), new FonctionCalcul(CalcMax), eFctCategories.FCTCAT_STAT, null);
            aFonctions[6] = new CODAGE_FONCTION("MIN", Resource.IDS_VCALC_HLPFCT_MIN, new FonctionCodage(CodageFctNArguments), new FonctionCalcul(CalcMin), eFctCategories.FCTCAT_STAT, null);
            aFonctions[7] = new CODAGE_FONCTION("AVE", Resource.IDS_VCALC_HLPFCT_MOY, new FonctionCodage(CodageFctNArguments), new FonctionCalcul(CalcMoy), eFctCategories.FCTCAT_STAT, null);
            aFonctions[8] = new CODAGE_FONCTION("LN", Resource.IDS_VCALC_HLPFCT_LN, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcLn), eFctCategories.FCTCAT_MATH, null);
            aFonctions[9] = new CODAGE_FONCTION("EXP", Resource.IDS_VCALC_HLPFCT_EXP, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcExp), eFctCategories.FCTCAT_MATH, null);
            aFonctions[10] = new CODAGE_FONCTION("FLOOR", Resource.IDS_VCALC_HLPFCT_FLOOR, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcFloor), eFctCategories.FCTCAT_MATH, null);
            aFonctions[11] = new CODAGE_FONCTION("CEIL", Resource.IDS_VCALC_HLPFCT_CEIL, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcCeil), eFctCategories.FCTCAT_MATH, null);
            aFonctions[12] = new CODAGE_FONCTION("ROUND", Resource.IDS_VCALC_HLPFCT_ROUND, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcRound), eFctCategories.FCTCAT_MATH, null);
            aFonctions[13] = new CODAGE_FONCTION("SINH", Resource.IDS_VCALC_HLPFCT_SINH, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcSinh), eFctCategories.FCTCAT_MATH, null);
            aFonctions[14] = new CODAGE_FONCTION("COSH", Resource.IDS_VCALC_HLPFCT_COSH, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcCosh), eFctCategories.FCTCAT_MATH, null);
            aFonctions[15] = new CODAGE_FONCTION("SIN", Resource.IDS_VCALC_HLPFCT_SIN, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcSin), eFctCategories.FCTCAT_MATH, null);
            aFonctions[16] = new CODAGE_FONCTION("COS", Resource.IDS_VCALC_HLPFCT_COS, new FonctionCodage(CodageFctUnOperande), new FonctionCalcul(CalcCos), eFctCategories.FCTCAT_MATH, null);
            // T gives the document's calculation timestamp. CT, DW, DM, MONTH and YEAR give parts
            // of its calculation date. None of them takes an argument.
            aFonctions[17] = new CODAGE_FONCTION("T", Resource.IDS_VCALC_HLPFCT_TIME, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcTemps), eFctCategories.FCTCAT_MISC, null);
            // The burst statistics take a burst and a duration. Their entry hook is SaiArgsStatV.
            aFonctions[18] = new CODAGE_FONCTION("MAXB", Resource.IDS_VCALC_HLPFCT_MAXB, new FonctionCodage(CodageArgChanAndTime), new FonctionCalcul(CalcMaxV), eFctCategories.FCTCAT_STAT, new FonctionSaisieArgs(SaiArgsStatV));
            aFonctions[19] = new CODAGE_FONCTION("MINB", Resource.IDS_VCALC_HLPFCT_MINB, new FonctionCodage(CodageArgChanAndTime), new FonctionCalcul(CalcMinV), eFctCategories.FCTCAT_STAT,new FonctionSaisieArgs(SaiArgsStatV));
            aFonctions[20] = new CODAGE_FONCTION("AVEB", Resource.IDS_VCALC_HLPFCT_MOYB, new FonctionCodage(CodageArgChanAndTime), new FonctionCalcul(CalcMoyV), eFctCategories.FCTCAT_STAT,new FonctionSaisieArgs(SaiArgsStatV));
            aFonctions[21] = new CODAGE_FONCTION("DEVB", Resource.IDS_VCALC_HLPFCT_ECTB, new FonctionCodage(CodageArgChanAndTime), new FonctionCalcul(CalcEctV), eFctCategories.FCTCAT_STAT,new FonctionSaisieArgs(SaiArgsStatV));
            aFonctions[22] = new CODAGE_FONCTION("HISTB", Resource.IDS_VCALC_HLPFCT_HISTB, new FonctionCodage(CodageArgChanAndTime), new FonctionCalcul(CalcHistV), eFctCategories.FCTCAT_STAT, new FonctionSaisieArgs(SaiArgsStatV));
            // CORRSEG and CORRPOL read a calibration file while compiling, and the points or
            // coefficients are stored in the compiled bytes. So a later edit to the file takes
            // effect only when the expression is compiled again.
            aFonctions[23] = new CODAGE_FONCTION("CORRSEG", Resource.IDS_VCALC_HLPFCT_LINSEG, new FonctionCodage(CodageArgFctLinSeg), new FonctionCalcul(CalcFctLinSeg), eFctCategories.FCTCAT_LIN, new FonctionSaisieArgs(SaiArgsLin));
            aFonctions[24] = new CODAGE_FONCTION("CORRPOL", Resource.IDS_VCALC_HLPFCT_LINPOL, new FonctionCodage(CodageArgFctLinPol), new FonctionCalcul(CalcFctLinPol), eFctCategories.FCTCAT_LIN, new FonctionSaisieArgs(SaiArgsLin));
            aFonctions[25] = new CODAGE_FONCTION("CT", Resource.IDS_VCALC_HLPCTE_HJ, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcHJ), eFctCategories.FCTCAT_MISC, null);
            aFonctions[26] = new CODAGE_FONCTION("DW", Resource.IDS_VCALC_HLPCTE_JS, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcJS), eFctCategories.FCTCAT_MISC, null);
            aFonctions[27] = new CODAGE_FONCTION("DM", Resource.IDS_VCALC_HLPCTE_JM, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcJM), eFctCategories.FCTCAT_MISC, null);
            aFonctions[28] = new CODAGE_FONCTION("MONTH", Resource.IDS_VCALC_HLPCTE_MOIS, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcMois), eFctCategories.FCTCAT_MISC, null);
            aFonctions[29] = new CODAGE_FONCTION("YEAR", Resource.IDS_VCALC_HLPCTE_ANNEE, new FonctionCodage(CodageFctSansArg), new FonctionCalcul(CalcAnnee), eFctCategories.FCTCAT_MISC, null);
            // HOUR takes a duration and returns it in hours.
            aFonctions[30] = new CODAGE_FONCTION("HOUR", Resource.IDS_VCALC_HLPCTE_HEURE, new FonctionCodage(CodageFctArgTime), new FonctionCalcul(CalcHeure), eFctCategories.FCTCAT_MISC, null);

            aFonctions[NB_FONCTIONS] = new CODAGE_FONCTION(null, null, null, null, eFctCategories.FCTCAT_MISC, null);
        
            /* Constantes */
            aConstantes = new CODAGE_CONSTANTE[NB_CONSTANTES + 1];

            // The value is written as a CONST item at compile time. Each compiled expression
            // therefore carries its own copy.
            aConstantes[0] = new CODAGE_CONSTANTE("PI", Resource.IDS_VCALC_HLPCTE_PI, eFctCategories.FCTCAT_MATH, 3.1415926535);

            aConstantes[NB_CONSTANTES] = new CODAGE_CONSTANTE(null, null, eFctCategories.FCTCAT_MISC, 0);

        }
        /// <summary>
        /// Evaluate compares stored operator indices with this count to catch bytes that are out of
        /// step.
        /// </summary>
        public int GetOperatorsQty()
        {
            return NB_OPERATEURS;
        }


        private int GetFonctionsQty()
        {
            return NB_FONCTIONS;
        }


        private int GetConstantesQty()
        {
            return NB_CONSTANTES;
        }

        CODAGE_OPERATEUR[] aOperateurs;
        CODAGE_FONCTION[] aFonctions;
        CODAGE_CONSTANTE[] aConstantes;

        /// <summary>
        /// Builds the text of a calibration call from the user's choices. First a calibration file
        /// is picked in a dialog, then one of its lines is picked by its first tab-separated field.
        /// The result is sText up to and including its first ';', then the file path made relative
        /// to the configuration file, then ';', the chosen entry and ')'. For sText "CORRSEG(X;",
        /// relative path cal.txt and entry PROBE1, it returns "CORRSEG(X;cal.txt;PROBE1)". A cancel
        /// or a file error returns an empty string.
        /// </summary>
        private string SaiArgsLin(int iFct, string sText, CCalcul pCalc)
        {

            string szPath;
            string line;
            int nLigne;
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Title = _resourceFile.GetString("IDS_DLG_SEL_ETAL_FILE");

           DialogResult result = fileDlg.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                sText = "";
                return sText;
            }

            szPath = fileDlg.FileName;


            FileStream fs;
            try
            {
                fs = new FileStream(szPath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(Resource.IDS_ERR_VCALC_CANTOPENFILE+ e.Message, DatacalApp.Title + " : " +Resource.IDS_DLG_SEL_ETAL_FILE,
                    System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
                
                sText = "";
                return sText;
            }
            
            
            StreamReader sr = new StreamReader(fs,System.Text.Encoding.Default);

            line = "";
            string strListe = "";

            try
            {
                nLigne = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    int ind;
                    // Only lines with a tab after a non-empty first field are listed. Just that
                    // first field is offered for selection, one entry per line.
                    ind = line.IndexOf('\t');
                    if (ind > 0)
                    {
                        line = line.Substring(0, ind);
                        strListe += line;
                        strListe += '\n';
                    }
                    nLigne++;
                }

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(Resource.IDS_ERR_VCALC_CANTREADFILE + e.Message, DatacalApp.Title + " : " + Resource.IDS_DLG_SEL_ETAL_FILE,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
            
                sText = "";
                return sText;

            }

            sr.Close();
            fs.Close();
            sr.Dispose();
            fs.Dispose();




            DlgSelInListe slDlg = new DlgSelInListe();
            slDlg.Text = Resource.IDS_SELETALCAPT;
            slDlg.ListeElem = strListe;

            result = slDlg.ShowDialog();

            if (result != DialogResult.OK)
            {
                sText = "";
                return sText;
            }
            
            // When sText has no ';', IndexOf gives -1 and the prefix is empty.
            int ind2 = sText.IndexOf(GetArgFctSeparator());
            line = sText.Substring(0, ind2 + 1);

            string Chemin;
            string szDocFic;

            if (_ddoc != null)
            {
                Chemin = "";
                szDocFic = _ddoc.ConfigFileName;
                // With a document, the path is stored relative to the configuration file.
                // CodeArgFctLin turns it back into an absolute path with RelToAbs at compile time.
                Repert.AbsToRel(szPath, szDocFic, ref Chemin);
                szPath = Chemin;
            }

            line += szPath;
            line += GetArgFctSeparator();
            line += slDlg.ListeSelection;
            line += ')';

            return line;
        }

        /// <summary>
        /// Parses "(expr;path;title)". The expression is compiled normally and closed by FINARG,
        /// the path and title are read as raw text up to the next ';' and ')', and the file is
        /// opened now. The first line whose upper-cased text contains the title supplies the
        /// points, which CoderLinPoints appends. The title comes from the upper-cased expression,
        /// so the match ignores case.
        /// </summary>
        private eCalculErreur CodeArgFctLin(bool bLinSeg)
        {
            int nPosFin;

            skipSpace();
            if (_sExpr[_iExpr] != '(')
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHOUV;
            _iExpr++;

            skipSpace();
            eCalculErreur eErr = CodeExpression();
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;



            // No skipSpace is needed here, because the final operator check in CodeExpression has
            // already stopped on the next non-blank character.
            if (_sExpr[_iExpr]!=GetArgFctSeparator())
                return eCalculErreur.IDS_VCALC_ERR_MANQUESEPARG;
            _iExpr++;
            _abyExpr.Add(CALC_FCT_FINARG);

            skipSpace();

            string strMclChemin;

            // The path ends at the next ';', so a path cannot itself contain ';'.
            nPosFin = _sExpr.IndexOf(GetArgFctSeparator(), _iExpr);
            if (nPosFin == -1)
                return eCalculErreur.IDS_VCALC_ERR_MANQUESEPARG;
            //copier la variable de chemin du fichier sans conversion
            strMclChemin = _sExpr.Substring(_iExpr, nPosFin - _iExpr);  
         
            
            // convertir le chemin de la variable en chemin du fichier

            string strPath = strMclChemin;

            string szDocFic, szECACRes;

            if (_ddoc != null)
            {
                
                szDocFic = _ddoc.ConfigFileName; // fichier de conf en cours
                szECACRes = "";
                // Without a document, the path text is used as written.
                Repert.RelToAbs(ref szECACRes,szDocFic, strMclChemin);
                strPath = szECACRes;
            }
           





          
            _iExpr = nPosFin + 1;
            skipSpace();
            nPosFin = _sExpr.IndexOf(')', _iExpr);
            if (nPosFin == -1)
                return eCalculErreur.IDS_VCALC_ERR_MANQUEPARENTHFERM;
            // The title is the text up to the next ')', including any spaces inside it.
            string strTitre = _sExpr.Substring(_iExpr, nPosFin - _iExpr);
            _iExpr = nPosFin + 1;

            FileStream fs;

            try
            {

                fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                    return eCalculErreur.IDS_VCALC_ERR_CANTOPENFILE;
            }
            StreamReader sr = new StreamReader(fs,System.Text.Encoding.Default);
            string strLigneLue;
            bool stop;

            try
            {
                 stop=false;
	            do
                {
                    // Reaching the end of the file without a matching line gives
                    // IDS_VCALC_ERR_CANTFINDLINE.
                    if ((strLigneLue = sr.ReadLine())==null)
                    {
                        sr.Close();
                        return eCalculErreur.IDS_VCALC_ERR_CANTFINDLINE;
                    }
                    // Upper-casing the file line lets it match the upper-cased title, so "Probe1"
                    // in the file matches PROBE1.
                    strLigneLue = strLigneLue.ToUpper();
                    stop = strLigneLue.Contains(strTitre);
                } while (!stop);
            }
            catch (Exception)
            {
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
                
                return eCalculErreur.IDS_VCALC_ERR_CANTREADFILE;
            }

            sr.Close();
            fs.Close();
            sr.Dispose();
            fs.Dispose();
            return CoderLinPoints(strLigneLue, bLinSeg);
        }

        /// <summary>
        /// A line holds two leading tab-separated fields, then any number of "true;read" fields.
        /// For "PROBE1\tinfo\t10;9.8\t20;19.9", the points are (read 9.8, true 10) and (read 19.9,
        /// true 20). Numbers are converted with the current culture, and any conversion exception
        /// yields IDS_VCALC_ERR_BADLINEFORMAT.
        /// </summary>
        private eCalculErreur CoderLinPoints(string sLine, bool bLinSeg)
        {
            try
            {
                List<sLinPoint> p4ConvList = new List<sLinPoint>();


                int nFinTab;
                int ind;
                // Skips the first two fields. A line with fewer than two tabs gives
                // IDS_VCALC_ERR_LINEFMT.
                nFinTab = sLine.IndexOf('\t');
                if (nFinTab >= 0)
                    nFinTab = sLine.IndexOf('\t', nFinTab+1);
                if (nFinTab < 0)
                    return eCalculErreur.IDS_VCALC_ERR_LINEFMT;

                sLine = sLine.Substring(nFinTab + 1);

                string sCoordPoint = "";

                bool bSuite = false;
                do
                {

                    ind = sLine.IndexOf('\t');
                    if (ind >= 0)
                    {
                        bSuite = true;
                        sCoordPoint = sLine.Substring(0, ind);
                        sLine = sLine.Substring(ind+1);
                    }
                    else
                    {
                        sCoordPoint = sLine;
                        bSuite = false;
                    }

                    // The true value comes before ';' and the read value after it. A field with no
                    // ';' after at least one character is ignored.
                    ind = sCoordPoint.IndexOf(';');
                    if (ind > 0)
                    {
                        sLinPoint tPt4Conv;
                        string sval = "";
                        sval = sCoordPoint.Substring(0, ind);
                        tPt4Conv.dVraie = System.Convert.ToDouble(sval);
                        sval = sCoordPoint.Substring(ind + 1);
                        tPt4Conv.dLue = System.Convert.ToDouble(sval);
                        p4ConvList.Add(tPt4Conv);
                    }

                } while (bSuite);

                // At least one point is needed. With a single point, segment mode applies a
                // constant offset and polynomial mode fits order 0.
                if (p4ConvList.Count < 1)
                    return eCalculErreur.IDS_VCALC_ERR_NOTENOUGHPOINTS;



                // trier (tri à bulles) les points par ordre croissant des valeurs lues
                bool bBoucle = false;

                // Ascending read values let CalcFctLinSeg find the bracketing points in one
                // forward pass.
                do
                {
                    bBoucle = false;

                    for (int i = 0; i < (p4ConvList.Count - 1); i++)
                        if (p4ConvList[i].dLue > p4ConvList[i + 1].dLue)
                        {
                            sLinPoint ptbidon;
                            ptbidon = p4ConvList[i];
                            p4ConvList[i] = p4ConvList[i + 1];
                            p4ConvList[i + 1] = ptbidon;
                            bBoucle = true;
                        }


                } while (bBoucle);



                // interpolation lineaire par segment
                if (bLinSeg)
                {
                    // Segment mode stores the point count as one byte, then each point as its read
                    // value followed by its true value, in ascending read order.
                    _abyExpr.Add((byte)p4ConvList.Count);

                    for (int i = 0; i < p4ConvList.Count; i++)
                    {
                        AddDouble(p4ConvList[i].dLue);
                        AddDouble(p4ConvList[i].dVraie);
                    }

                    return eCalculErreur.IDS_VCALC_ERR_NOERROR;
                }
                else
                {
                    // Polynomial mode fits the correction, true minus read, against the read
                    // value. The order is the number of points minus one, capped at
                    // MAX_ORDRE_POLYLIN: one point gives order 0, and three points give order 2.
                    int nOrdre = p4ConvList.Count - 1;
                    if (nOrdre > MAX_ORDRE_POLYLIN)
                        nOrdre = MAX_ORDRE_POLYLIN;


                    // moindre carre
                    double[] ListOfCoef = new double[nOrdre + 1];
                    double[] pdfYData = new double[p4ConvList.Count];
                    double[] pdfXData = new double[p4ConvList.Count];

                    for (int i = 0; i < p4ConvList.Count; i++)
                    {
                        // Fitting the difference rather than the true value lets CalcFctLinPol add
                        // the correction to its input.
                        pdfYData[i] = p4ConvList[i].dVraie - p4ConvList[i].dLue;
                        pdfXData[i] = p4ConvList[i].dLue;
                    }


                    int nErr = CMath.MoindreCarre(ListOfCoef, pdfYData, pdfXData, p4ConvList.Count, nOrdre);
                    if (nErr == 0)
                    {
                        // The order byte comes first, followed by order + 1 coefficients.
                        // CalcFctLinPol treats the first stored coefficient as the one of the
                        // highest power.
                        _abyExpr.Add((byte)nOrdre);

                        for (int i = 0; i < (nOrdre + 1); i++)
                            AddDouble(ListOfCoef[i]);
                    }

                    // When the fit fails, no order or coefficients are written. The error travels
                    // up to SetExpr, which then restores the previous expression.
                    return nErr==0?eCalculErreur.IDS_VCALC_ERR_NOERROR: eCalculErreur.IDS_VCALC_ERR_CANTCOMPUTEPOLY;
                }

            }
            catch (Exception)
            {
                return eCalculErreur.IDS_VCALC_ERR_BADLINEFORMAT;
            }
    
        }

        private eCalculErreur CodageArgFctLinSeg(CCalcul pCalcul)
        {
            return pCalcul.CodeArgFctLin(true);
        }

        /// <summary>
        /// Evaluates the argument expression, checks the FINARG byte, then walks every stored
        /// point, even after the bracket is found, so that _iExpr ends past the table. PtInf ends
        /// as the last point below the value, excluding the final point. PtSup ends as the first
        /// point at or above the value, or else the final point. Values outside the table therefore
        /// extrapolate the nearest segment.
        /// </summary>
        private eCalculErreur CalcFctLinSeg(CCalcul pCalcul, ref double pdfVal)
        {
            eCalculErreur eErr;

            eErr = pCalcul.Evaluate(ref pdfVal);
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;

            if (pCalcul.XTractByte() != CALC_FCT_FINARG)
                return eCalculErreur.IDS_VCALC_ERR_EXPR;

            sLinPoint PtInf;
	        sLinPoint PtSup;
	        sLinPoint PtCorr;
	        int Nb;
	        bool bValSup;

            PtInf.dLue = 0;
            PtInf.dVraie = 0;
            PtSup.dLue = 0;
            PtSup.dVraie = 0;
            PtCorr.dLue = 0;
            PtCorr.dVraie = 0;

            // The count byte follows FINARG, as CoderLinPoints wrote it.
            Nb = pCalcul.XTractByte();

	        bValSup=false;
            for (int i = 0; i < Nb; i++)
            {
                pCalcul.XTractDouble(ref PtCorr.dLue);
                pCalcul.XTractDouble(ref PtCorr.dVraie);

                // Take points (0,0), (10,11) and (20,21) as (read, true) and the value 15. PtInf
                // becomes (10,11) and PtSup (20,21), and slope 1 with offset 1 gives 16. For the
                // value 25, PtInf stays (10,11) and the last point becomes PtSup, which gives 26.
                if (PtCorr.dLue< pdfVal || i == 0)
                {
                    if (i < (Nb - 1))
                        PtInf = PtCorr;
                    else
                        PtSup = PtCorr;
                }
                else if (!bValSup)
                {
                    PtSup = PtCorr;
                    bValSup = true;
                }
            }

            // With a single point, the correction is a constant offset. For example, point (read
            // 9.8, true 10.0) adds 0.2 to every value. That point, being the last, is in PtSup.
            if (Nb == 1)
                pdfVal += PtSup.dVraie - PtSup.dLue;
            else if (Nb > 1)
            {
                double dfPente;
                double dfOfs;

                dfPente = (PtSup.dVraie - PtInf.dVraie) / (PtSup.dLue - PtInf.dLue);
                dfOfs = PtInf.dVraie - dfPente * PtInf.dLue;
                pdfVal = (pdfVal) * dfPente + dfOfs;
            }

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
        }


        private eCalculErreur CodageArgFctLinPol(CCalcul pCalcul)
        {
            return pCalcul.CodeArgFctLin(false);
        }

        /// <summary>
        /// Horner's scheme over the stored coefficients, with the result added to the input. With
        /// order 1, coefficients 0.01 then 0.1, and the value 20, the correction is 0.01*20 + 0.1 =
        /// 0.3 and the result is 20.3.
        /// </summary>
        private eCalculErreur CalcFctLinPol(CCalcul pCalcul, ref double pdfVal)
        {
            eCalculErreur eErr;

            eErr = pCalcul.Evaluate(ref pdfVal);
            if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                return eErr;

            if (pCalcul.XTractByte() != CALC_FCT_FINARG)
                return eCalculErreur.IDS_VCALC_ERR_EXPR;


            int nb;
	        double dfVal = 0;
	        double dfCoef;

            // nb is the polynomial order, so order + 1 coefficients follow.
            nb = pCalcul.XTractByte();

	        dfCoef = 0;
            // The loop runs nb + 1 times, because nb is tested before it is decremented.
            do
            {
                dfCoef *= pdfVal;
                pCalcul.XTractDouble(ref dfVal);
                dfCoef += dfVal;
            } while (nb-- != 0);

            pdfVal = pdfVal + dfCoef;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;

        }

        

        #region Calculs

        /// <summary>
        /// Entry point for a value. It compiles on demand when the byte list is empty, evaluates
        /// from byte 0, and requires the closing FINEXPR byte. A failed on-demand compilation is
        /// reported only as IDS_VCALC_ERR_EXPR, without the parser's own code.
        /// </summary>
        public eCalculErreur DoCalc(ref double pdfVal)
        {
            eCalculErreur eErr;

            if (_bCalcEnCours)
                return eCalculErreur.IDS_VCALC_ERR_REFCIRC;

            // An instance that has text but no bytes is compiled here first. That includes one
            // filled by Deserialize, or by the Expr setter on a fresh object.
            if (_abyExpr.Count == 0)
            {
                int pos = 0;
                eErr = SetExpr(_sExpr, ref pos);
                if (eErr != eCalculErreur.IDS_VCALC_ERR_NOERROR)
                    return eCalculErreur.IDS_VCALC_ERR_EXPR;
            }

            _bCalcEnCours = true;

            _iExpr = 0;
            eErr = Evaluate(ref pdfVal);
            // This is the FINEXPR byte that SetExpr appended on success.
            if ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (XTractByte() != CALC_OPRDE_FINEXPR))
                eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;

            _bCalcEnCours = false;

            return eErr;
        }

        /// <summary>
        /// Truth uses the same 0.5 threshold as AND, OR and NOT. An evaluation error counts as
        /// false.
        /// </summary>
        private bool IsExprTrue()
        {
            double dfVal=0;
            eCalculErreur iEr = DoCalc(ref dfVal);
            return ((iEr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (dfVal > 0.5));
        }

        /// <summary>
        /// Operator-precedence evaluation with two stacks, over the bytes from _iExpr up to the
        /// first item that is not an operator. Before an operator is pushed, every stacked operator
        /// of equal or higher priority is applied; at the end, everything left is applied. For
        /// "1+2*3": 1 is read and + pushed, 2 is read and * pushed over + because 4 &gt; 3, then 3
        /// is read. At the end * gives 6 and + gives 7.
        /// </summary>
        private eCalculErreur Evaluate(ref double pdfVal)
        {
            // After each round of reductions, the stacked priorities strictly increase. With six
            // levels, 0 to 5, at most six operators and seven operands are held at once.
            double[] OprdStack = new double[7 + 1];	// Une stack de 7 reels suffit toujours
            byte[] OprtrStack = new byte[6 + 1]; // pire des cas : ( ( ( A op1 B ) op2 C ) op3 D )

	        int nOprdStack = 0, nOprtrStack = 0;
	        int Prty = 0;
            int nIndOp = 0;
	        eCalculErreur eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;
	        bool bBreak = false;

	        do
	        {
		        // Operands and operators alternate, so equal heights mean an operand is due.
		        if (nOprdStack == nOprtrStack)
                    eErr = LecOperande(ref OprdStack[nOprdStack++]);
                else
                {
                    // The terminator that ends this level (FINEXPR, FINARG or FINLISTARG) is left
                    // unread for the caller to check.
                    if (_abyExpr[_iExpr] == CALC_OPRTR)
                    {
                        XTractByte();
                        nIndOp = XTractByte();
                        if (nIndOp >= GetOperatorsQty())
                        {
                            eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;
                            break;
                        }
                        Prty = aOperateurs[nIndOp].nPriorite;
                    }
                    else
                    {
                        bBreak = true;
                        Prty = 0;
                    }

                    /* Calcul des operations deja enregistrees */
                    while ((nOprtrStack != 0) && (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) &&
                        ((aOperateurs[OprtrStack[nOprtrStack - 1]].nPriorite >= Prty) || bBreak))
                    {
                        // The two top operands combine into the lower slot as left op right, and
                        // the result stays in that slot.
                        eErr = Opere(aOperateurs[OprtrStack[nOprtrStack - 1]].nCodOp, ref OprdStack[nOprdStack - 2], ref OprdStack[nOprdStack - 1]);
                        nOprdStack--;
                        nOprtrStack--;
                    }

                    // At the end nothing is pushed, and the loop exits with one operand left in
                    // slot 0.
                    if (!bBreak)
                        OprtrStack[nOprtrStack++] = (byte)nIndOp;
                }

	        } while (!bBreak && (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR));


            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = OprdStack[0];

            return eErr;
        }



        /// <summary>
        /// Reads one tagged operand. Nested parentheses and function calls recurse through Evaluate
        /// or through the function's calc delegate, and each of these consumes its own bytes.
        /// </summary>
        private eCalculErreur LecOperande(ref double pdfVal)
        {
            eCalculErreur eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;
	        int nCodFon = 0;
            uint dwChanId = 0;


            switch (XTractByte())
            {
                case CALC_OPRDE_DEBEXPR: /* Expression */
                    // The nested Evaluate stops at the FINEXPR written by CodeOperande, which is
                    // read here.
                    eErr = Evaluate(ref pdfVal);
                    if ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (XTractByte() != CALC_OPRDE_FINEXPR))
                        eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;
                    break;

                case CALC_OPRDE_CONST: /* Constante */
                    XTractDouble(ref pdfVal);
                    break;

                case CALC_OPRDE_X:
                    eErr = GetChanValue(CALC_MYCHANID, ref pdfVal);
                    break;
                case CALC_OPRDE_FONCTION: /* Fonction */
                    // A function index beyond the table means the bytes are out of step, and it is
                    // reported as IDS_VCALC_ERR_EXPR.
                    nCodFon = XTractByte();
                    if (nCodFon >= GetFonctionsQty())
                        eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;
			        else
                        eErr = aFonctions[nCodFon].FctCalcul(this,ref pdfVal);
                    break;

                case CALC_OPRDE_VARIABLE: /* Statistiques */
                    // The four ident bytes that follow the tag are the ones CodeNumVoie wrote.
                    XTractDword(ref dwChanId);
                    eErr = GetChanValue(dwChanId, ref pdfVal);

                    break;
		        default:
                    eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;
                    break;
            }
            return eErr;
        }



        /// <summary>
        /// Applies operator code nCodop to pdfFirst (the left operand) and pdfSec (the right
        /// operand), and leaves the result in pdfFirst. Comparisons and logic operators give 1 or
        /// 0.
        /// </summary>
        private eCalculErreur Opere(int nCodop, ref double pdfFirst, ref double pdfSec)
        {

	        eCalculErreur eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;
	        long dwHlp;

            switch (nCodop)
            {
                case CALC_ADD:
                    pdfFirst += pdfSec;
                    break;
                case CALC_SUB:
                    pdfFirst -= pdfSec;
                    break;
                case CALC_MUL:
                    pdfFirst *= pdfSec;
                    break;
                case CALC_DIV:
			        if (pdfSec == 0.0)
				        eErr = eCalculErreur.IDS_VCALC_ERR_DIV0;
			        else
                        pdfFirst /= pdfSec;
                    break;
                // A NaN or infinite power, such as 0^-1 or (-8)^0.5, is reported as
                // IDS_VCALC_ERR_POW0.
                case CALC_POW:
                    pdfFirst = Math.Pow(pdfFirst, pdfSec);
                    if (double.IsNaN(pdfFirst) || double.IsInfinity(pdfFirst))
				        eErr = eCalculErreur.IDS_VCALC_ERR_POW0;
                    break;
                case CALC_DIVENT:
                case CALC_MOD:
			        if (pdfSec==0.0)
				        eErr = eCalculErreur.IDS_VCALC_ERR_DIV0;
			        else
			        {
				        // Integer division truncates toward zero through a long cast. For example,
				        // 7 DIV 2 = 3 and -7 DIV 2 = -3. MOD keeps the sign of the dividend: -7
				        // MOD 2 = -7 - (-3*2) = -1.
				        dwHlp = (long)(pdfFirst/pdfSec);
				        if (nCodop == CALC_DIVENT)
                            pdfFirst = dwHlp;
				        else
					        pdfFirst = pdfFirst-dwHlp*pdfSec;
            		}
                    break;
        		    
                case CALC_INF:
                    pdfFirst = (pdfFirst < pdfSec) ? 1 : 0;
                    break;
                case CALC_INFEG:
                    pdfFirst = (pdfFirst <= pdfSec) ? 1 : 0;
                    break;
                case CALC_EG:
                    pdfFirst = (pdfFirst == pdfSec) ? 1 : 0;
                    break;
                case CALC_SUPEG:
                    pdfFirst = (pdfFirst >= pdfSec) ? 1 : 0;
                    break;
                case CALC_SUP:
                    pdfFirst = (pdfFirst > pdfSec) ? 1 : 0;
                    break;
                case CALC_DIF:
                    pdfFirst = (pdfFirst != pdfSec) ? 1 : 0;
                    break;
                case CALC_ET:
                    // Both sides are tested against 0.5. There is no short-circuit, because
                    // LecOperande has already evaluated both operands before Opere runs.
                    pdfFirst = ((pdfFirst > 0.5) && (pdfSec > 0.5)) ? 1 : 0;
                    break;
                case CALC_OU:
                    pdfFirst = ((pdfFirst > 0.5) || (pdfSec > 0.5)) ? 1 : 0;
                    break;
                default:
                    eErr = eCalculErreur.IDS_VCALC_ERR_BADOPRTR;
                    break;
	            }
	        return eErr;
        }


        /// <summary>
        /// Reads one operand only, which is why unary minus binds tighter than any binary operator.
        /// </summary>
        private eCalculErreur CalcMoins(CCalcul calcul, ref double dfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref dfVal);
            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
                dfVal = -(dfVal);
            
            return eErr;
        }

        /// <summary>
        /// A value of 0.5 or less becomes 1, and anything above becomes 0, so NOT 0.7 gives 0.
        /// </summary>
        private eCalculErreur CalcNot(CCalcul calcul, ref double dfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref dfVal);
            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
                dfVal = (dfVal <= 0.5) ? 1 : 0;
            
            return eErr;
        }

        /// <summary>
        /// A negative argument gives IDS_VCALC_ERR_RACNEG, and the value is left as read.
        /// </summary>
        private eCalculErreur CalcRacine(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr= calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
            {
                if (pdfVal<0)
                    eErr = eCalculErreur.IDS_VCALC_ERR_RACNEG;
                else
                    pdfVal = Math.Sqrt(pdfVal);
    	    }
    	    return eErr;
        }

        /// <summary>
        /// Base-10 logarithm. Zero or below gives IDS_VCALC_ERR_LOGNEG, which LN shares.
        /// </summary>
        private eCalculErreur CalcLog(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
	        {
                if (pdfVal<=0)
			        eErr = eCalculErreur.IDS_VCALC_ERR_LOGNEG;
		        else
            		pdfVal = Math.Log10(pdfVal);
	        }
    	    return eErr;
        }

        private eCalculErreur CalcLn(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
	        {
                if (pdfVal<=0)
			        eErr = eCalculErreur.IDS_VCALC_ERR_LOGNEG;
		        else
            		pdfVal = Math.Log(pdfVal);
	        }
    	    return eErr;
        }

        private eCalculErreur CalcExp(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Exp(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcFloor(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Floor(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcCeil(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Ceiling(pdfVal);
    	    return eErr;
        }

        /// <summary>
        /// Halves round upward: 2.5 gives 3 and -2.5 gives -2.
        /// </summary>
        private eCalculErreur CalcRound(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Floor(pdfVal + 0.5);
    	    return eErr;
        }

        private eCalculErreur CalcSin(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Sin(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcCos(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Cos(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcSinh(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Sinh(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcCosh(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
	        if (eErr==eCalculErreur.IDS_VCALC_ERR_NOERROR)
                pdfVal = Math.Cosh(pdfVal);
    	    return eErr;
        }

        private eCalculErreur CalcAbs(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = calcul.LecOperande(ref pdfVal);
            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR && pdfVal < 0)
                pdfVal = -pdfVal;
    	    return eErr;
        }

        /// <summary>
        /// Evaluates the first argument into pdfVal, then each further argument while FINARG bytes
        /// follow, and finally requires FINLISTARG. AVE(1;2;6) sums to 9 over three values and
        /// gives 3. When the first argument fails, nChOp is still 0, but the closing check is
        /// skipped because eErr is already set.
        /// </summary>
        private eCalculErreur CalcStat(ref double pdfVal, int nElemStat)
        {
            eCalculErreur eErr;
	        double dfVal = 0;
	        int nNb=1;
            byte nChOp = 0;

            eErr = Evaluate(ref pdfVal);

            while ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && ((nChOp = XTractByte()) == CALC_FCT_FINARG))
	        {
	            eErr = Evaluate(ref dfVal);
	            if (eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR)
	            {
	                switch (nElemStat)
	                {
                        case CALC_MINI:
                            if (pdfVal > dfVal)
                                pdfVal = dfVal;
                            break;
                        case CALC_MAXI:
                            if (pdfVal < dfVal)
                                pdfVal = dfVal;
                            break;
                        case CALC_MOY:
                            pdfVal += dfVal;
                            nNb++;
                            break;
                        default:
                            break;
                    }
                }
            }
                
	        if ((eErr == eCalculErreur.IDS_VCALC_ERR_NOERROR) && (nChOp != CALC_FCT_FINLISTARG))
                eErr = eCalculErreur.IDS_VCALC_ERR_EXPR;

            // The count covers every argument, the first one included.
            if (nElemStat == CALC_MOY)
                pdfVal /= nNb;
    	    return eErr;
        }

        private eCalculErreur CalcMax(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStat(ref pdfVal, CALC_MAXI);
        }

        private eCalculErreur CalcMin(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStat(ref pdfVal, CALC_MINI);
        }

        private eCalculErreur CalcMoy(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStat(ref pdfVal, CALC_MOY);
        }

        /// <summary>
        /// T yields the document's calculation timestamp, the same time base that CalcStatV uses
        /// for its windows.
        /// </summary>
        private eCalculErreur CalcTemps(CCalcul calcul, ref double pdfVal)
        {
            eCalculErreur eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;

            if (_ddoc != null)
                pdfVal = _ddoc.GetCalculCurrentTimeStamp();
            else
                eErr = eCalculErreur.IDS_VCALC_ERR_NODOCUMENT; 
            
            return eErr;
        }

        /// <summary>
        /// Computes a statistic over a burst's points inside a window. The window ends at the
        /// document's calculation timestamp and reaches back by the stored duration, clamped at 0.
        /// It starts from the point position the burst gives for that timestamp and walks backward
        /// while points stay inside the window. A non-zero measure error is returned along with the
        /// value, and the one met last in the backward walk wins.
        /// </summary>
        private eCalculErreur CalcStatV(ref double pdfVal, int nElemStat)
        {
            eCalculErreur eErr = eCalculErreur.IDS_VCALC_ERR_NOERROR;
            uint dwIdent = 0;
	        double dfReel;
            double dfMin=0, dfDuree=0;
	        double dfSomme=0, dfSomme2=0;

            // VARIABLE tag, then the burst ident.
            XTractByte();
            XTractDword(ref dwIdent);
	
            // Skips the TIMESPAN tag, then reads the window length in seconds into dfDuree.
            XTractByte();
            XTractDouble(ref dfDuree);

            if (_ddoc == null)
                return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;

            MemBurstElem memElem = _ddoc.GetMemoryBurstElemByIdent(dwIdent);
            if (memElem == null)
                return eCalculErreur.IDS_VCALC_ERR_NOTABURSTNAME;

            // The burst's points are loaded from its file on first use.
            if (!memElem.IsPointsLoaded())
            {
                if (Document.LoadMemoryBurstFile(memElem.MemBurst, memElem.PathName, false) != 0)
                    return eCalculErreur.IDS_VCALC_ERR_LOADBURSTNAME;
            }
           
            MemoryBurst mb=memElem.MemBurst;


            // With a calculation timestamp of 1000 and a 600-second window, points stamped 400 or
            // later count. A window longer than the timestamp reaches back to 0.
            dfMin = _ddoc.GetCalculCurrentTimeStamp() - dfDuree; 
	        if (dfMin < 0)
		        dfMin=0;

            int nIndex = 0;
            // When the burst gives no position for the calculation timestamp, there is nothing to
            // compute from, and the result is IDS_VCALC_ERR_NORECORD.
            if (!mb.GetLastMemoryPointPosition(_ddoc.GetCalculCurrentTimeStamp(), ref nIndex)) 
                return eCalculErreur.IDS_VCALC_ERR_NORECORD;

            MemoryPoint mp = new MemoryPoint();
            if (!mb.GetMemoryPoint(nIndex, ref mp))
                return eCalculErreur.IDS_VCALC_ERR_NORECORD;

            // The newest point seeds the value and both running sums, and counts as point 1. If
            // even this point is older than the window start, the result is
            // IDS_VCALC_ERR_NORECORD.
            pdfVal = dfSomme = mp.measure;
            if (mp.erreur != 0)
                eErr = ConvertMeasErreur(mp.erreur);
            if (mp.timeStamp < dfMin)
                return eCalculErreur.IDS_VCALC_ERR_NORECORD;
            dfSomme2 = dfSomme * dfSomme;

            int nbpoints = 1;

            // Each step back fetches the earlier point, and the walk stops at the first point
            // older than the window start.
            while (mb.GetPrevMemoryPointPosition(ref nIndex))
            {
                mb.GetMemoryPoint(nIndex, ref mp);
                dfReel = mp.measure;
                if (mp.timeStamp < dfMin)
                    break;
                nbpoints++;
                switch (nElemStat)
                {
                    case CALC_MINI:
                        if (pdfVal > dfReel)
                            pdfVal = dfReel;
                        break;
                    case CALC_MAXI:
                        if (pdfVal < dfReel)
                            pdfVal = dfReel;
                        break;
                    // The walk goes backward in time, so HISTB ends with the oldest point inside
                    // the window.
                    case CALC_HIST:
                        pdfVal=dfReel;  // on garde le dernier
                        break;
                    case CALC_ECT:
                        dfSomme2 += dfReel * dfReel;
                        dfSomme += dfReel;
                        break;
                    case CALC_MOY:
                        dfSomme += dfReel;
                        break;
                    default:
                        break;
                }
                if (mp.erreur != 0)
                    eErr = ConvertMeasErreur(mp.erreur);
            }

            if ((nElemStat == CALC_MOY) || (nElemStat == CALC_ECT))
            {
                double dfAver = dfSomme / nbpoints;

                if (nElemStat == CALC_MOY)
                    pdfVal = dfAver;
                else
                {
                    // Population standard deviation from the running sums. For 2, 4, 4, 4, 5, 5,
                    // 7, 9 the mean of squares is 29 and the squared mean is 25, so DEVB gives 2.
                    // Rounding can push the difference slightly below zero, which is why it is
                    // clamped.
                    pdfVal = (dfSomme2 / nbpoints) - dfAver * dfAver;
                    if (pdfVal<0.0)
                        pdfVal=0.0;
                    pdfVal = Math.Sqrt(pdfVal);
                }
            }

            return eErr;
        }


        private eCalculErreur CalcMaxV(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStatV(ref pdfVal, CALC_MAXI);
        }

        private eCalculErreur CalcMinV(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStatV(ref pdfVal, CALC_MINI);
        }

        private eCalculErreur CalcMoyV(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStatV(ref pdfVal, CALC_MOY);
        }

        private eCalculErreur CalcEctV(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStatV(ref pdfVal, CALC_ECT);
        }

        private eCalculErreur CalcHistV(CCalcul calcul, ref double pdfVal)
        {
            return calcul.CalcStatV(ref pdfVal, CALC_HIST);
        }

	    /// <summary>
	    /// CT gives the hour of the document's calculation date, from 0 to 23.
	    /// </summary>
	    private eCalculErreur CalcHJ(CCalcul calcul, ref double pdfVal)
	    {
		    if (_ddoc == null)
			    return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;

            DateTime stmp = _ddoc.GetCalculCurrentDateTime();
            pdfVal = stmp.Hour;

            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }

        /// <summary>
        /// DW follows DayOfWeek numbering, from Sunday 0 to Saturday 6.
        /// </summary>
        private eCalculErreur CalcJS(CCalcul calcul, ref double pdfVal)
	    {
		    if (_ddoc == null)
			    return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;

		    DateTime stmp= _ddoc.GetCalculCurrentDateTime();
            pdfVal = (int)stmp.DayOfWeek;
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }

        /// <summary>
        /// DM gives the day of the month, from 1 to 31.
        /// </summary>
        private eCalculErreur CalcJM(CCalcul calcul, ref double pdfVal)
	    {
		    if (_ddoc == null)
			    return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;

            DateTime stmp = _ddoc.GetCalculCurrentDateTime();
            pdfVal = stmp.Day;
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }

        private eCalculErreur CalcMois(CCalcul calcul, ref double pdfVal)
	    {
		    if (_ddoc == null)
			    return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;
            DateTime stmp = _ddoc.GetCalculCurrentDateTime();
            pdfVal = stmp.Month;
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }

        private eCalculErreur CalcAnnee(CCalcul calcul, ref double pdfVal)
	    {
		    if (_ddoc == null)
			    return eCalculErreur.IDS_VCALC_ERR_NODOCUMENT;
            DateTime stmp = _ddoc.GetCalculCurrentDateTime();
            pdfVal = stmp.Year;
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }

       	private eCalculErreur CalcHeure(CCalcul calcul, ref double pdfVal)
	    {
            // CodeFctArgTime stores a TimeSpan; it is given in hours, as CT gives the current hour.
            TimeSpan tsVal;
            calcul.XTractTimeSpan(out tsVal);
            // With ':' as the hour separator, HOUR(1:30) gives 1.5.
            pdfVal = tsVal.TotalHours;
            return eCalculErreur.IDS_VCALC_ERR_NOERROR;
	    }


        #endregion
    }


    /// <summary>
    /// Writes a function's argument bytes after its index while _iExpr walks the text, and returns
    /// the first parse error.
    /// </summary>
    public delegate eCalculErreur FonctionCodage(CCalcul calc);

    /// <summary>
    /// Consumes exactly the bytes its coder wrote and leaves the result in pdfval.
    /// </summary>
    public delegate eCalculErreur FonctionCalcul(CCalcul calc, ref double pdfval);

    /// <summary>
    /// Argument-entry hook that receives a function index and the current call text and returns the
    /// text to use. SaiArgsLin returns an empty string when the user cancels.
    /// </summary>
    public delegate string FonctionSaisieArgs(int iFct, string sText, CCalcul pCalc);


    /// <summary>
    /// One row of the operator table. The row's index, not nCodOp, is what gets written into
    /// compiled expressions.
    /// </summary>
    public class CODAGE_OPERATEUR
    {
        // Le caractère désignant l'opérateur
        public string sIdsMotCle;
        // référence de l'aide en ligne
        public string sIdsHlp;
        // Identifiant de l'operateur
        public int nCodOp;
        // La priorité de l'opérateur
        public int nPriorite;
        // La categorie de l'operateur
        public eOprtrCategories Categorie;
    	
        public CODAGE_OPERATEUR(string _sIdsMotCle, string _sIdsHlp, int _codop, int _prio,eOprtrCategories _cat)
        {
            sIdsMotCle = _sIdsMotCle;
            sIdsHlp = _sIdsHlp;
            nCodOp = _codop;
            nPriorite = _prio;
            Categorie = _cat;
        }

    }

    /// <summary>
    /// One row of the function table. FctCodage and FctCalcul form a pair that must agree on the
    /// argument bytes.
    /// </summary>
    public class CODAGE_FONCTION
    {
        // réference de la chaine designant la fonction
	    public string sIdsMotCle;
        // reference de l'aide en-ligne
        public string sIdsHlp;
        // pointeur sur les procs	
        public FonctionCodage FctCodage;	// Codage de la fonction
        public FonctionCalcul FctCalcul;	// Calcul de la fonction
        public eFctCategories Categorie;	// categorie
        public FonctionSaisieArgs FctSaiArgs;
   	    // Saisie des argument (optionnel)

        public CODAGE_FONCTION(string _sIdsMotCle, string _sIdsHlp, FonctionCodage _fctcodage,
            FonctionCalcul _fctcalcul, eFctCategories _cat, FonctionSaisieArgs _fctsaiargs)
        {
            sIdsMotCle = _sIdsMotCle;
            sIdsHlp = _sIdsHlp;
            FctCodage = _fctcodage;
            FctCalcul = _fctcalcul;
            Categorie = _cat;
            FctSaiArgs = _fctsaiargs;
        }
    }

    /// <summary>
    /// One row of the constant table. dfValue is copied into each expression at compile time.
    /// </summary>
    public class CODAGE_CONSTANTE
    {
        public string sIdsMotCle;	// chaine designant la fonction
        public string sIdsHlp;	// reference de l'aide en-ligne
        public double dfValue;
        public eFctCategories Categorie;	// categorie

        public CODAGE_CONSTANTE(string _sIdsMotCle,string _sIdsHlp, eFctCategories _cat, double _dfValue)
        {
            sIdsMotCle = _sIdsMotCle;
            sIdsHlp = _sIdsHlp;
            Categorie=_cat;
            dfValue=_dfValue;
        }
    }

	// Defines a point for linear interpolation
	public struct sLinPoint
    {
        /// <summary>
        /// Reading side of a calibration pair: the value compared with the input being corrected.
        /// Tables are sorted on this field.
        /// </summary>
        public double dLue;
		public double dVraie;	// Value from transfer file
	}


}
