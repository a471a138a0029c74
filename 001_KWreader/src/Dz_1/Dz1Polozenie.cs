/*
 * Holds the location entry of a register section: a row number, an ordinal number and the
 * administrative units from voivodeship down to district, all as nullable strings. ToString lists
 * the non-null fields under a heading. ToPolozenieString joins the five administrative units into
 * one comma-separated line.
 */
using HtmlAgilityPack;

namespace KW_reader.Dz_1
{
    public class Dz1Polozenie
    {
        public string Lp = null;
        public string NumerPorzadkowy = null;
        public string Wojewodztwo = null;
        public string Powiat = null;
        public string Gmina = null;
        public string Miejscowosc = null;
        public string Dzielnica = null;

        public Dz1Polozenie()
        {
        }

        /// <summary>
        /// A call with no argument binds to the parameterless constructor, so this one runs only
        /// when a bool is passed explicitly.
        /// </summary>
        public Dz1Polozenie(bool noFile = false)
        {
            if (noFile)
            {
                setBrakDanych();
            }
        }

        void setBrakDanych()
        {
        }

        public override string ToString()
        {
            string wynik = "=== Rubryka 1.3 - Położenie ===";
            if (Lp != null)
            {
                wynik += "\nLp: " + Lp;
            }

            if (NumerPorzadkowy != null)
            {
                wynik += "\nnumerPorzadkowy: " + NumerPorzadkowy;
            }

            if (Wojewodztwo != null)
            {
                wynik += "\nwojewodztwo: " + Wojewodztwo;
            }

            if (Powiat != null)
            {
                wynik += "\npowiat: " + Powiat;
            }

            if (Gmina != null)
            {
                wynik += "\ngmina: " + Gmina;
            }

            if (Miejscowosc != null)
            {
                wynik += "\nmiejscowosc: " + Miejscowosc;
            }

            if (Dzielnica != null)
            {
                wynik += "\ndzielnica: " + Dzielnica;
            }

            return wynik;
        }

        public string ToPolozenieString()
        {
            // The separators are added whatever the values are, so the result always holds four ",
            // " and all-null fields give ", , , , ". Lp and NumerPorzadkowy are left out.
            string wynik = "";
            wynik += (Wojewodztwo == null ? "" : Wojewodztwo) + ", ";
            wynik += (Powiat == null ? "" : Powiat) + ", ";
            wynik += (Gmina == null ? "" : Gmina) + ", ";
            wynik += (Miejscowosc == null ? "" : Miejscowosc) + ", ";
            wynik += (Dzielnica == null ? "" : Dzielnica);
            return wynik;
        }
    }
}
