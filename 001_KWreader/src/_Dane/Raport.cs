/*
 * Holds comparison rows: each RaportRow pairs a compared value with its KW value for four
 * attributes (nrDz, obr, pow, wlasciciel), keeps a bool flag per pair and two remark strings.
 * isValid sets the flags, and GetHeader and ToList return matching sixteen-column lists for a
 * tabular export. Raport just gathers rows in a list, and Kolory holds shared short values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KW_reader._Dane
{
    public class RaportRow
    {
        public int Lp;
        public string nrKW;
        # region dzialki
        public string nrDzPorownanie;

        public string nrDzKW;

        public bool nrDzOK;
        #endregion

        #region MR

        public string powPorownanie;

        public string powKW;

        public bool powOK;
        #endregion

        #region Wlasciciele

        public string wlascicielPorownanie;

        public string wlascicielKW;

        public bool wlascicielOK;

        #endregion

        public string uwagi;

        public string uwagiDoRozbieznosci;

        #region obreb
        public string obrPorownanie;

        public string obrKw;

        public bool obrOK;

        #endregion

        /// <summary>
        /// Space-separated dump of the set fields, without Lp; null strings are skipped but the
        /// four flags always appear, so an empty row gives "False False False False ".
        /// </summary>
        public override string ToString()
        {
            string s = "";
            if (nrKW != null) s += nrKW + " ";

            if (nrDzPorownanie != null)
                s += nrDzPorownanie + " ";

            if (nrDzKW != null) s += nrDzKW + " ";

            s += nrDzOK.ToString() + " ";

            if (obrPorownanie != null)
                s += obrPorownanie + " ";

            if (obrKw != null) s += obrKw + " ";

            s += obrOK.ToString() + " ";



            if (powPorownanie != null)
                s += powPorownanie + " ";

            if (powKW != null) s += powKW + " ";

            s += powOK.ToString() + " ";


            if (wlascicielPorownanie != null)
                s += wlascicielPorownanie + " ";

            if (wlascicielKW != null) s += wlascicielKW + " ";

            s += wlascicielOK.ToString() + " ";

            if (uwagi != null) s += uwagi + " ";
            if (uwagiDoRozbieznosci != null) s += uwagiDoRozbieznosci + " ";
            return s;
        }

        /// <summary>
        /// Compares each pair after Trim and ToLower, so " 12/3 " and "12/3" match, and stores the
        /// result in that pair's flag. All eight compared strings must be non-null, since each is
        /// lowercased. obrOK is set but left out of the returned value, which is true only when
        /// nrDzOK, powOK and wlascicielOK all hold.
        /// </summary>
        private bool validate()
        {
            if (nrDzPorownanie.ToLower().Trim() == nrDzKW.ToLower().Trim())
            {
                nrDzOK = true;
            }
            else { nrDzOK = false; }
            if (obrPorownanie.ToLower().Trim() == obrKw.ToLower().Trim())
            {
                obrOK = true;
            }
            else { obrOK = false; }
            if (powPorownanie.ToLower().Trim() == powKW.ToLower().Trim())
            {
                powOK = true;
            }
            else { powOK = false; }

            if (wlascicielPorownanie.ToLower().Trim() == wlascicielKW.ToLower().Trim())
            {
                wlascicielOK = true;
            }
            else { wlascicielOK = false; }

            return nrDzOK && powOK && wlascicielOK;

        }

        /// <summary>
        /// Calling this overwrites all four flags, so any flag set by hand beforehand is lost.
        /// </summary>
        public bool isValid()
        {
            return validate();
        }

        /// <summary>
        /// One title per value of ToList, in the same order.
        /// </summary>
        public List<string> GetHeader()
        {
            return new List<string>()
                                         {"Lp", "Kw grunt",                                        
                                         "NR działki", "Nr działki w KW","Błąd działki",    
                                         "obreb", "obreb w KW" ,"Błąd obreb",                
                                         "Powierzchnia","Powierzchnia z KW" ,"Błąd powierzchni",
                                         " Właściciel", "Właściciel z KW" ,"Błąd właścicieli",
                                         "Uwagi", "Uwagi do rozbieżności"};
        }

        /// <summary>
        /// Values in GetHeader's column order. Concatenation turns a null in the padded fields into
        /// spaces, while Lp, nrKW, nrDzPorownanie and obrPorownanie get no padding, and the three
        /// strings among them stay null when unset.
        /// </summary>
        public List<string> ToList()
        {
            return new List<string>() { Lp.ToString(), nrKW,
                                       nrDzPorownanie, nrDzKW + " "        ,nrDzOK.ToString() + " ",
                                       obrPorownanie, obrKw + " "        ,obrOK.ToString() + " ",           
                                       powPorownanie + " ", powKW + "  "   ,powOK.ToString() + "  ",
                                       wlascicielPorownanie + "  ", wlascicielKW + "   "    ,wlascicielOK.ToString() + "   ",           
                                       uwagi + "   ",uwagiDoRozbieznosci + "   "};
        }




    }
    /// <summary>
    /// Rows starts empty and is exposed directly for callers to fill.
    /// </summary>
    public class Raport
    {
        public List<RaportRow> Rows;

        public Raport()
        {
            Rows = new List<RaportRow>();
        }
    }


    /// <summary>
    /// The fields are not readonly, so a change made by any code is seen by every later reader.
    /// </summary>
    public static class Kolory
    {
        public static short normal = 8;
        public static short blad = 10;
        public static short tloNormal = 9;
        public static short tloUwagi = 13;
        public static short tloKW = 52;
        public static short tloHeader = 22;
    }
}
