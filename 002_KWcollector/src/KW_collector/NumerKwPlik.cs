/*
 * Pairs a NumerKW with a state marker string; the setters store '+', '-', '#', '_' or "", the same
 * characters ListaKwPlik reads as a line's leading marker, and ToString puts the marker before the
 * number.
 */
using System;

namespace KW_collector
{
    class NumerKwPlik
    {
        public NumerKW NrKw;
        public string Stan = " ";


        public NumerKwPlik(NumerKW nrKw)
        {
            this.NrKw = nrKw;
        }

        public NumerKwPlik(String numerString)
        {
            this.NrKw = new NumerKW(numerString);}

        public NumerKwPlik(String stan, string numerString)
        {
    this.Stan = stan;
    this.NrKw = new NumerKW(numerString);
        }

        public void setPobrano()
        {
            this.Stan = "+";
        }

        public void setNieMaTakiegoKW()
        {
            this.Stan = "-";
        }

        public void setZamknieta()
        {
            this.Stan = "#";
        }

        public void setjakisBlad()
        {
            this.Stan = "";
        }




        public override string ToString()
        {
            // " " means no state and prints the bare number; "" from setjakisBlad prints the same,
            // but is a distinct value.
            if (Stan == " ") return NrKw.ToString(); else return (Stan + NrKw.ToString());
        }

        internal void setNiepelne()
        {
            this.Stan = "_";
        }
    }
}
