/*
 * Holds one device entry: a row number, lists of parcel identifiers and locations, a description,
 * a disconnection register number and a list of connection register numbers. ToString builds a
 * labelled dump under a subsection heading and renders the lists through AppTools.PrintList.
 */
using System.Collections.Generic;
using HtmlAgilityPack;

namespace KW_reader.Dz_1
{
    /// <summary>
    /// 1.4.3 Urządzenie
    /// </summary>
    public class Dz1Urzadzenie
    {
        public string Lp;
        public List<Dz1IdentyfikatorDzialki> IdentyfikatorDzialkiLista;
        public List<Dz1PolozenieId> PolozenieList;
        public string Opis;
        public Dz1NumerKsiegi OdlaczenieNumerKsiegi;
        public List<Dz1NumerKsiegi> PrzylaczenieNumerKsiegiLista; 

        public Dz1Urzadzenie()
        {
        }

        public override string ToString()
        {
            string wynik = "=== Podrubryka 1.4.3 - Urządzenie ===";
            if (Lp != null)
            {
                wynik += "\nLp: " + Lp;
            }

            // Only null is skipped, so an empty list still produces its label, followed by
            // whatever AppTools.PrintList returns for it.
            if (IdentyfikatorDzialkiLista != null)
            {
                wynik += "\nIdentyfikatorDzialkiLista: " + AppTools.PrintList(IdentyfikatorDzialkiLista);
            }

            if (PolozenieList != null)
            {
                wynik += "\nPolozenieLista: " + AppTools.PrintList(PolozenieList);
            }

            if (Opis != null)
            {
                wynik += "\nOpis: " + Opis;
            }

            if (OdlaczenieNumerKsiegi != null)
            {
                // String concatenation renders this object through its own ToString.
                wynik += "\nOdlaczenieNumerKsiegi: " + OdlaczenieNumerKsiegi;
            }

            if (PrzylaczenieNumerKsiegiLista != null)
            {
                wynik += "\nPrzylaczenieNumerKsiegiLista: " + AppTools.PrintList(PrzylaczenieNumerKsiegiLista);
            }

            return wynik;
        }
    }
}
