/*
 * Builds one comma-separated string per field from the Okladka values and the Dzial1 PolozenieList
 * entries of each KsiegaWieczysta in a list, keeping each value once and in the order first seen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace KW_reader
{
    class DefaultParamsKw
    {
        public string NazwaSadu ;
        public string SiedzibaSadu ;
        public string KodWydzialu ;
        public string NumerWydzialu ;
        public string NazwaWydzialu;
        public string Wojewodztwo ;        
        public string Powiat ;
        public string Gmina;
        public string Miejscowosc;
        



        public DefaultParamsKw()
        {
            this.NazwaSadu = "";
            this.SiedzibaSadu = "";
            this.KodWydzialu = "";
            this.NumerWydzialu = "";
            this.NazwaWydzialu = "";
            this.Wojewodztwo = "";
            this.Powiat = "";
            this.Gmina = "";
            this.Miejscowosc = "";
        }
        /// <summary>
        /// this() runs first so every field is "" before AppendList splits it. An empty list leaves
        /// all fields empty.
        /// </summary>
        public DefaultParamsKw(List<KsiegaWieczysta> listaKw)
            : this()
        {
            foreach (KsiegaWieczysta kw in listaKw)
            {
                AppendList(ref this.NazwaSadu, kw.Okladka.NazwaSadu);
                AppendList(ref this.SiedzibaSadu, kw.Okladka.SiedzibaSadu);
                AppendList(ref this.KodWydzialu, kw.Okladka.KodWydzialu);
                AppendList(ref this.NumerWydzialu, kw.Okladka.NumerWydzialu);
                AppendList(ref this.NazwaWydzialu, kw.Okladka.NazwaWydzialu);
                foreach (Dz_1.Dz1Polozenie pol in kw.Dzial1.PolozenieList)
                {
                    AppendList(ref this.Wojewodztwo, pol.Wojewodztwo);
                    AppendList(ref this.Powiat, pol.Powiat);
                    AppendList(ref this.Gmina, pol.Gmina);
                    AppendList(ref this.Miejscowosc, pol.Miejscowosc);
                }
            }
        }
        private void AppendList(ref string lista, string add)
        {
            // Null, empty and "---" values are never added. Example: with lista "A,B", adding "B"
            // leaves it unchanged and adding "C" gives "A,B,C"; the first value goes in without a
            // leading comma.
            if (add == null || add == "" || add == "---") return;

            // The check compares with each separate item.
            if (Array.IndexOf(lista.Split(','), add) < 0)
                if(lista != "")
                    lista += "," + add;
                else
                    lista += add;
        }
        /// <summary>
        /// Puts a comma after each item, so {"a","b"} gives "a,b," with a trailing comma, and an
        /// empty array gives "".
        /// </summary>
        private string PrintList(string[] a)
        {
            string ret = "";
            foreach (string temp in a)
            {
                ret += temp + ",";
            } 
            return ret;
        }
    }
}
