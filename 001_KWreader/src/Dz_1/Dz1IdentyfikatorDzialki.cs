/*
 * Holds one parcel identifier row, its Lp and Identyfikator strings, and renders them as text for
 * display.
 */
using HtmlAgilityPack;

namespace KW_reader.Dz_1
{
    public class Dz1IdentyfikatorDzialki
    {
        public string Lp = null;
        public string Identyfikator = null;

        public Dz1IdentyfikatorDzialki()
        {
        }

        public Dz1IdentyfikatorDzialki(string lp, string identyfikator)
        {
            Lp = lp;
            Identyfikator = identyfikator;
        }

        public override string ToString()
        {
            string wynik = "idDzialki\n";
            if (Lp != null)
            {
                wynik += "Lp " + Lp;
            }

            if (Identyfikator != null)
            {
                // The newline comes before this label only, so when Lp is null the text reads
                // "idDzialki" followed by a blank line.
                wynik += "\nIdentyfikator " + Identyfikator;
            }

            return wynik;
        }
    }
}
