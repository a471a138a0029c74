/*
 * Holds one row about a property built up with a building: its Lp, land register number, survey
 * district number and parcel number, all as plain strings. ToString gives a labelled multi-line
 * dump for display. ToZabudowanaBudynkiemString gives a compact one-line form that leaves out
 * absent and "---" fields.
 */
using HtmlAgilityPack;

namespace KW_reader.Dz_1
{
    public class Dz1NieruchomoscZabudowanaBudynkiem
    {
        public string Lp;
        public string NumerKsiegiWieczystej;
        public string NumerObrebuEwidencyjnego;
        public string NumerDzialkiEwidencyjnej;

        public Dz1NieruchomoscZabudowanaBudynkiem()
        {
        }

        public Dz1NieruchomoscZabudowanaBudynkiem(string lp, string numerKsiegiWieczystej, string numerObrebuEwidencyjnego, string numerDzialkiEwidencyjnej)
        {
            Lp = lp;
            NumerKsiegiWieczystej = numerKsiegiWieczystej;
            NumerObrebuEwidencyjnego = numerObrebuEwidencyjnego;
            NumerDzialkiEwidencyjnej = numerDzialkiEwidencyjnej;
        }

        public override string ToString()
        {
            // Each field gets its own line only when it is not null, and the header line is always
            // present.
            string r = "Nieruchomość zabudowana budynkiem";
            if (Lp != null)
            {
                r += "\nLp: " + Lp;
            }

            if (NumerKsiegiWieczystej != null)
            {
                r += "\nNumerKsiegiWieczystej: " + NumerKsiegiWieczystej;
            }

            if (NumerObrebuEwidencyjnego != null)
            {
                r += "\nNumerObrebuewidencyjnego: " + NumerObrebuEwidencyjnego;
            }

            if (NumerDzialkiEwidencyjnej != null)
            {
                r += "\nNumerDzialkiEwidencyjnej: " + NumerDzialkiEwidencyjnej;
            }

            return r;
        }

        public string ToZabudowanaBudynkiemString()
        {
            // For example, kw "A/1", obr "---" and dz "12/3" give "kw:A/1 dz:12/3 ". Every kept
            // part ends with a space, and fields that are all null or all "---" give an empty
            // string.
            string z = "";
            if (NumerKsiegiWieczystej != null)
                z += NumerKsiegiWieczystej == "---" ? "" : "kw:" + NumerKsiegiWieczystej + " ";

            if (NumerObrebuEwidencyjnego != null)
                z += NumerObrebuEwidencyjnego == "---" ? "" : "obr:" + NumerObrebuEwidencyjnego + " ";

            if (NumerDzialkiEwidencyjnej != null)
                z += NumerDzialkiEwidencyjnej == "---" ? "" : "dz:" + NumerDzialkiEwidencyjnej + " ";

            return z;
        }
    }
}
