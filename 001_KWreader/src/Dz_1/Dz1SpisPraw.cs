/*
 * A plain data holder with four public string fields and two lists, and no logic.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace KW_reader.Dz_1
{
    public class Dz1SpisPraw
    {
        public String Lp;
        public String NumerPrawa;
        public String Napis;
        public String RodzajPrawa;
        public List<Dz1KsiegaPowiazana> KsiegaPowiazana;
        public List<Dz1UdzialZwiazany> UdzialPowiazany;

        /// <summary>
        /// Leaves both lists null, so callers must assign them before adding items.
        /// </summary>
        public Dz1SpisPraw()
        {

        }
    }
}
