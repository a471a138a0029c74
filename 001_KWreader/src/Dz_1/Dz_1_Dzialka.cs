/*
 * Dz1Dzialka holds one record as strings plus lists of item objects, and renders itself for debug
 * output with every non-null field on its own line under a fixed header. Lists are printed by
 * concatenating each element's own ToString, so the tab-indented Dz1PolozenieId, Dz1UlicaId and
 * Dz1NumerKsiegi layouts appear inline after the field label. The constructor sets nothing, so
 * every list stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace KW_reader.Dz_1
{
    public class Dz1Dzialka
    {
        public string Lp;
        public string IdentyfikatorDzialki; /// 14.1101.12.3
        public string NumerDzialki; /// 14/3
        public string NumerObrebu; /// 0002
        public string NazwaObrebu;  /// AK

        public List<Dz1PolozenieId> PolozenieList ;
        public List<Dz1UlicaId> UlicaList ;
        public string SposobKorzystania;
        public string OdlaczenieNumerKsiegi;
        public string OdlaczenieObszar;
        public string PrzylaczenieNumerKsiegi;
        public string PrzylaczenieObszar;
        public List<Dz1NumerKsiegi> NumerKsiegiZaginionejList ;
        public List<Dz1NumerKsiegi> NumerKsiegiZniszczonejList ;
        public List<Dz1NumerKsiegi> NumerKsiegiDawnejList ;
        public List<Dz1NumerKsiegi> OznaczenieZbioruDokumentowList ;

        public Dz1Dzialka()
        {

        }

        /// <summary>
        /// Fields are emitted in declaration order; null strings and null lists are omitted, while
        /// an empty list still prints its label followed by nothing.
        /// </summary>
        public override string ToString()
        {
            string headerString = "=== Podrubryka 1.4.1 - Działka ewidencyjna ===";
            if (this.Lp != null)
            {
                headerString += "\nLp: " + this.Lp;
            }

            if (this.IdentyfikatorDzialki != null)
            {
                headerString += "\nidentyfikatorDzialki: " + this.IdentyfikatorDzialki;
            }

            if (this.NumerDzialki != null)
            {
                headerString += "\nNumerDzialki: " + this.NumerDzialki;
            }

            if (this.NumerObrebu != null)
            {
                headerString += "\nnumerObrebu: " + this.NumerObrebu;
            }

            if (this.NazwaObrebu != null)
            {
                headerString += "\nnazwaObrebu: " + this.NazwaObrebu;
            }

            // Each element's text opens with a tab, so the first element's header follows the
            // label on the same line, e.g. "\npolozenieList: \t=== Polozenie id===\n\tLp: 1".
            if (this.PolozenieList != null)
            {
                headerString += "\npolozenieList: " + this.PrintList<Dz1PolozenieId>(this.PolozenieList);
            }

            if (this.UlicaList != null)
            {
                headerString += "\nUlicaList: " + this.PrintList<Dz1UlicaId>(this.UlicaList);
            }

            if(this.SposobKorzystania != null)
            {
                headerString += "\nsposobKorzystania: " + this.SposobKorzystania;
            }

            if(this.OdlaczenieNumerKsiegi != null)
            {
                headerString += "\nodlaczenieNumerKsiegi: " + this.OdlaczenieNumerKsiegi;
            }

            if(this.OdlaczenieObszar != null)
            {
                headerString += "\nodlacznieObszar: " + this.OdlaczenieObszar;
            }

            if(this.PrzylaczenieNumerKsiegi!= null)
            {
                headerString += "\nprzylaczenieNumerKsiegi: " + this.PrzylaczenieNumerKsiegi;
            }

            if(this.PrzylaczenieObszar != null) {
                headerString += "\nprzylaczenieObszar: " + this.PrzylaczenieObszar;
            }

            if (this.NumerKsiegiZaginionejList != null)
            {
                headerString += "\nnumerKsiegiZaginionejList: " + this.PrintList<Dz1NumerKsiegi>(this.NumerKsiegiZaginionejList);
            }

            if(this.NumerKsiegiZniszczonejList != null)
            {
                headerString += "\nnumerKsiegiZniszczonejList: " + this.PrintList<Dz1NumerKsiegi>(this.NumerKsiegiZniszczonejList);
            }

            if(this.NumerKsiegiDawnejList != null)
            {
                headerString += "\nnuemrKsiegiDawnejList: " + this.PrintList<Dz1NumerKsiegi>(this.NumerKsiegiDawnejList);
            }

            if(this.OznaczenieZbioruDokumentowList != null)
            {
                headerString += "\noznaczenieZbioruDokumentowList: " + this.PrintList<Dz1NumerKsiegi>(this.OznaczenieZbioruDokumentowList);
            }

            return headerString;
        }

        /// <summary>
        /// Concatenates element texts with no separator, and an empty list gives "". Because an
        /// item ends without a newline and the next begins with "\t===", consecutive items meet on
        /// one line, as in "...polozenieId: A\t=== Polozenie id===...".
        /// </summary>
        private string PrintList<T>(List<T> l)
        {
            string returnString = "";
            
            foreach (T i in l)
            {
                returnString += i.ToString();
            }

            return returnString;
        }


    }

    public class Dz1PolozenieId
    {
        public string Lp;
        public string PolozenieId;

        public Dz1PolozenieId(string lp, string polozenieId)
        {
            this.Lp = lp;
            this.PolozenieId = polozenieId;
        }
        /// <summary>
        /// newLine becomes "\n\t" after the header so each non-null field is a tab-indented line;
        /// with both fields null only "\t=== Polozenie id===" remains.
        /// </summary>
        public override string ToString()
        {
            string newLine = "\t";

            string output = newLine + "=== Polozenie id===";

            newLine = "\n" + newLine;

            if(this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if(this.PolozenieId != null)
            {
                output = output + newLine + "polozenieId: " + this.PolozenieId;
            }
            return output;
        }

    }

    public class Dz1UlicaId
    {
        public string Lp;
        public string UlicaId;

        public Dz1UlicaId(string lp, string ulicaId)
        {
            this.Lp = lp;
            this.UlicaId = ulicaId;
        }

        /// <summary>
        /// Same layout as Dz1PolozenieId.ToString, with its own header text.
        /// </summary>
        public override string ToString()
        {

            string newLine = "\t";

            string output = newLine + "=== Ulica id===";

            newLine = "\n" + newLine;

            if(this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if(this.UlicaId != null)
            {
                output = output + newLine + "ulicaId: " + this.UlicaId;
            }
            return output;
        }

    }
}
