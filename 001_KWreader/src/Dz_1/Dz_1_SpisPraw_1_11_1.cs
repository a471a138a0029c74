/*
 * Dz1SpisPraw_1_11_1 gathers KW_Wpis entries and two lists of linked items, and TrescString
 * flattens them into one line of text. The constructor creates every KW_Wpis field and both lists,
 * so TrescString can be read on a freshly built object. RodzajZmianyList is not set there and
 * starts null. Dz1KsiegaPowiazana and Dz1UdzialZwiazany likewise create their KW_Wpis fields up
 * front, and TrescString reads only their NumerKsiegi.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KW_reader.Dz_1
{
    public class Dz1SpisPraw_1_11_1
    {
        public string Lp;
        public KW_Wpis NumerPrawa;

        public KW_WpisLista RodzajZmianyList { get; set; }

        public KW_Wpis Napis;
        public KW_Wpis RodzajPrawa;
        public KW_Wpis TrescPrawa;


        public List<Dz1KsiegaPowiazana> KsiegaPowiazana;
        public List<Dz1UdzialZwiazany> UdzialPowiazany;

        public string TrescString {
            get {
                String returnValue = "";
                // Parts are joined with a space before NumerPrawa and Napis and with "-" before
                // RodzajPrawa and TrescPrawa; parts reported empty are skipped. Example: Lp "1",
                // NumerPrawa "A", empty Napis, RodzajPrawa "X", empty TrescPrawa and one linked
                // item "N1" give "1 A-X N1,".
                if (Lp != null) returnValue += Lp;
                if (!NumerPrawa.isEmpty()) returnValue += " " + NumerPrawa.TrescPola;
                if (!Napis.isEmpty()) returnValue += " " + Napis.TrescPola;
                if (!RodzajPrawa.isEmpty()) returnValue += "-" + RodzajPrawa.TrescPola;
                if (!TrescPrawa.isEmpty()) returnValue += "-" + TrescPrawa.TrescPola;
                // Each linked item, by its book number, is followed by a comma, including the last one.
                if (KsiegaPowiazana.Count > 0) returnValue += " " + KsiegaPowiazana.Aggregate(
                    "",
                    (curr, next) => curr = curr + next.NumerKsiegi.TrescPola+",");

                if (UdzialPowiazany.Count > 0) returnValue += " " + UdzialPowiazany.Aggregate(
                    "",
                    (curr, next) => curr = curr + next.NumerKsiegi.TrescPola + ",");

                // Trimming removes the leading space left when Lp is "".
                return returnValue.Trim();
            } }

        public Dz1SpisPraw_1_11_1()
        {
            Lp = "";
            NumerPrawa = new KW_Wpis();
            Napis = new KW_Wpis();
            RodzajPrawa = new KW_Wpis();
            TrescPrawa = new KW_Wpis();
            KsiegaPowiazana = new List<Dz1KsiegaPowiazana>();
            UdzialPowiazany = new List<Dz1UdzialZwiazany>();
        }
    }

    public class Dz1KsiegaPowiazana
    {
        public string Lp;
        public KW_Wpis NumerKsiegi;
        public KW_Wpis KolejnyNumer;

        public Dz1KsiegaPowiazana(){
            Lp = "";
            NumerKsiegi = new KW_Wpis();
            KolejnyNumer = new KW_Wpis();
        }
    }

    public class Dz1UdzialZwiazany
    {
        public string Lp;
        public KW_Wpis WielkoscUdzialuStanowiGrunt;
        public KW_Wpis WielkoscUdzialuStanowiPrawo;
        public KW_Wpis NumerKsiegi;
        public KW_Wpis NumerUdzialuWPrawie;

        public Dz1UdzialZwiazany(){
            Lp = "";
            WielkoscUdzialuStanowiGrunt = new KW_Wpis();
            WielkoscUdzialuStanowiPrawo = new KW_Wpis();
            NumerKsiegi = new KW_Wpis();
            NumerUdzialuWPrawie = new KW_Wpis();
        }

    }
}
