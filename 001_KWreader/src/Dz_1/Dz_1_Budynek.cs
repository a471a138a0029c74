/*
 * Plain data holders. Dz1Budynek keeps string fields and lists of the small item classes below,
 * whose constructors only copy their arguments into public fields without any checks. Each item
 * class has a debug ToString that opens with a tab and a header line, then adds one tab-indented
 * line per non-null field. Some item classes also have a compact one-line form for tables, built
 * by joining fields with ", " and turning nulls into "". Dz1Budynek itself formats to an empty
 * string.
 */
using System;
using System.Collections.Generic;

namespace KW_reader.Dz_1
{
    public class Dz1Budynek
    {
        public string Lp;
        public string IdentyfikatorBudynku;
        public List<Dz1DzialkaId> IdentyfikatorDzialki;
        public List<Dz1PolozenieId> PolozenieList ;
        public List<Dz1DaneAdresowe> DaneAdresowe;
        public string LiczbaKondygnacji;
        public string LiczbaSamodzielnychLokali;
        public string PowierzchniaUzytkowa;
        public string PrzeznaczenieBudynku;
        public List<Dz1NumerKsiegi> DalszyOpisBudynku;
        public List<Dz1NieruchomoscUsytuowanyBudynek> NieruchomoscUsytuowanyBudynek;
        public string Odrebnosc;
        public Dz1NumerKsiegi OdlaczenieNumerKsiegi;
        public List<Dz1NumerKsiegi> PrzylaczenieNumerKsiegiLista;
        public List<Dz1WyodrebnioneLokale> WyodrebnioneLokale;
        public string CzesciWspolnePoWyodrebnieniu;

        /// <summary>
        /// The constructor leaves every list and the OdlaczenieNumerKsiegi field null, so readers
        /// must check before iterating or dereferencing.
        /// </summary>
        public Dz1Budynek()
        {

        }

        /// <summary>
        /// Returns an empty string whatever the fields hold.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>
    /// List entry pairing Lp with a single value; either may be null.
    /// </summary>
    public class Dz1DzialkaId
    {
        public string Lp;
        public string DzialkaId;

        public Dz1DzialkaId(string lp, string dzialkaId)
        {
            this.Lp = lp;
            this.DzialkaId = dzialkaId;
        }

        public override string ToString()
        {
            // newLine is a tab for the header, then becomes "\n\t" so each field lands on its own
            // tab-indented line: Lp "1" and DzialkaId "7" give "\t=== Dzialka id===\n\tLp:
            // 1\n\tdzialkaId: 7".
            string newLine = "\t";

            string output = newLine + "=== Dzialka id===";

            newLine = "\n" + newLine;

            // Null fields are skipped entirely, so an object with both fields null yields only the
            // header.
            if (this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if (this.DzialkaId != null)
            {
                output = output + newLine + "dzialkaId: " + this.DzialkaId;
            }
            return output;
        }

    }

    public class Dz1DaneAdresowe
    {
        public string Lp;
        public string NazwaUlicy;
        public string NumerPorzadkowyBudynku;

        public Dz1DaneAdresowe()
        {

        }

        public Dz1DaneAdresowe(string lp, string nazwaUlicy, string numerPorzadkowyBudynku)
        {
            this.Lp = lp;
            this.NazwaUlicy = nazwaUlicy;
            this.NumerPorzadkowyBudynku = numerPorzadkowyBudynku;
        }

        /// <summary>
        /// Adds "ul. " only when a street is set, then trims, so a missing part leaves no stray
        /// space: "Długa" and "5" give "ul. Długa 5", only "5" gives "5", and both null give "".
        /// </summary>
        public string ToAdresString()
        {
            string returnString = "";

            if (this.NazwaUlicy != null)
            {
                returnString = returnString + "ul. " + this.NazwaUlicy;
            }
            returnString += " ";
            if (this.NumerPorzadkowyBudynku != null)
            {
                returnString += this.NumerPorzadkowyBudynku;
            }
            
            return returnString.Trim();
        }

        public override string ToString()
        {
            // Same tab-and-newline layout as Dz1DzialkaId.ToString, with one line per non-null
            // field.
            string newLine = "\t";

            string output = newLine + "=== Dz_1_DaneAdresowe===";

            newLine = "\n" + newLine;

            if (this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if(this.NazwaUlicy != null)
            {
                output = output + newLine + "NazwaUlicy: " + this.NazwaUlicy;
            }

            if(this.NumerPorzadkowyBudynku != null)
            {
                output = output + newLine + "NumerPorzadkowyBudynku: " + this.NumerPorzadkowyBudynku;
            }
            return output;
        }

    }

    public class Dz1NumerKsiegi
    {
        public string Lp;
        public string NumerKsiegi;

        public Dz1NumerKsiegi()
        {

        }

        public Dz1NumerKsiegi(string lp, string numerKsiegi)
        {
            this.Lp = lp;
            this.NumerKsiegi = numerKsiegi;
        }

        public override string ToString()
        {

            string newLine = "\t";

            string output = newLine + "=== Numer ksiegi===";

            newLine = "\n" + newLine;

            if (this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if (this.NumerKsiegi!= null)
            {
                output = output + newLine + "numerKsiegi: " + this.NumerKsiegi;
            }
            return output;
        }

        /// <summary>
        /// Returns NumerKsiegi alone, which is null when it was never set.
        /// </summary>
        public string ToTableString()
        {
            return this.NumerKsiegi;
        }

    }

    public class Dz1NieruchomoscUsytuowanyBudynek
    {
        public string Lp;
        public string NumerKsiegiWieczystej;
        public string NumerObrebuEwidencyjnego;
        public string NumerDzialkiEwidencyjnej;

        public Dz1NieruchomoscUsytuowanyBudynek()
        {

        }

        public Dz1NieruchomoscUsytuowanyBudynek(string lp, string numerKsiegiWieczystej, string numerObrebuEwidencyjnego, string numerDzialkiEwidencyjnej)
        {
            this.Lp = lp;
            this.NumerKsiegiWieczystej = numerKsiegiWieczystej;
            this.NumerObrebuEwidencyjnego = numerObrebuEwidencyjnego;
            this.NumerDzialkiEwidencyjnej = numerDzialkiEwidencyjnej;
        }

        public override string ToString()
        {
            string newLine = "\t";

            string output = newLine + "=== Dz_1_NieruchomoscUsytuowanyBudynek===";

            newLine = "\n" + newLine;

            if (this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if ( this.NumerKsiegiWieczystej!= null)
            {
                output = output + newLine + "NumerKsiegiWieczystej: " + this.NumerKsiegiWieczystej;
            }

            if (this.NumerObrebuEwidencyjnego != null)
            {
                output = output + newLine + "NumerObrebuewidencyjnego: " + this.NumerObrebuEwidencyjnego;
            }

            if(this.NumerDzialkiEwidencyjnej!= null)
            {
                output = output + newLine + "NumerDzialkiEwidencyjnej: " + this.NumerDzialkiEwidencyjnej;
            }
            return output;
        }

        /// <summary>
        /// Joins the three numbers with ", " and turns each null into "", so both separators always
        /// appear: with only NumerDzialkiEwidencyjnej "12" set the result is ", , 12".
        /// </summary>
        public string ToUsytuowanieString()
            {
            string returnString = "";

            returnString = returnString + (this.NumerKsiegiWieczystej == null ? "" : this.NumerKsiegiWieczystej) + ", ";
            returnString = returnString + (this.NumerObrebuEwidencyjnego == null ? "" : this.NumerObrebuEwidencyjnego) + ", ";
            returnString += (this.NumerDzialkiEwidencyjnej == null ? "" : this.NumerDzialkiEwidencyjnej);

            return returnString;
        }

    }

    public class Dz1WyodrebnioneLokale
    {
        public string Lp;
        public string NumerLokalu;
        public string NumerKsiegiWieczystej;

        public Dz1WyodrebnioneLokale()
        {

        }

        public Dz1WyodrebnioneLokale(string lp, string numerLokalu, string numerKsiegiWieczystej)
        {
            this.Lp = lp;
            this.NumerLokalu = numerLokalu;
            this.NumerKsiegiWieczystej = numerKsiegiWieczystej;

        }
        public override string ToString()
        {
            string newLine = "\t";

            string output = newLine + "=== Dz_1_WyodrebnioneLokale===";

            newLine = "\n" + newLine;

            if (this.Lp != null)
            {
                output = output + newLine + "Lp: " + this.Lp;
            }

            if(this.NumerLokalu!= null)
            {
                output = output + newLine + "numerLokalu: " + this.NumerLokalu;
            }

            if(this.NumerKsiegiWieczystej != null)
            {
                output = output + newLine + "numerKsiegiWieczystej: " + this.NumerKsiegiWieczystej;
            }
            return output;
        }

        /// <summary>
        /// Gives "&lt;NumerLokalu&gt;, &lt;NumerKsiegiWieczystej&gt;" with nulls as "", so both
        /// null yield ", ".
        /// </summary>
        public string ToWyodrebnioneString()
        {
            string returnString = "";

            returnString = returnString + (this.NumerLokalu == null ? "" : this.NumerLokalu) + ", ";
            returnString += (this.NumerKsiegiWieczystej == null ? "" : this.NumerKsiegiWieczystej);
            return returnString;
        }

    }
}
