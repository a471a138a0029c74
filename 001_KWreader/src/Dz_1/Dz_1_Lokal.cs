/*
 * Dz1Lokal holds one record as strings and item lists, and can render a short address or compare
 * itself against a free-text address. compareAdres parses the text into street, building number
 * and NumerLokalu parts. It then reports which of the record's parts differ as a "|"-joined set of
 * codes, where "" means everything matched. Dz1OpisLokalu and Dz1OpisPomieszczen are list items
 * with a debug ToString and a "kind: count" one-liner. Dz1Lokal.ToString delegates list printing
 * to AppTools.PrintList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KW_reader.Dz_1
{
    public class Dz1Lokal
    {
        /// 1.3.1
        public string Lp;
        public string IdentyfikatorLokalu;
        public string Ulica; 
        public string NumerBudynku;
        public string NumerLokalu;
        public string PrzeznaczenieLokalu;

        public List<Dz1OpisLokalu> OpisLokaluList ;

        public List<Dz1OpisPomieszczen> OpisPomieszczenList;

        public string Kondygnacja;
        
        public List<Dz1NumerKsiegi> PrzylaczenieNumerKsiegiList;

        public List<Dz1NieruchomoscZabudowanaBudynkiem> NieruchomoscZabudowanaBudynkiemList;

        public string Odrebnosc;
        public Dz1Lokal()
        {

        }

        /// <summary>
        /// Always begins with "ul. " even when Ulica is empty. Street and building are each
        /// followed by a space, so "Długa", "5", "3" give "ul. Długa 5 3", and without a
        /// NumerLokalu the result keeps a trailing space.
        /// </summary>
        public string getAdresString()
        {
            string retValue = "ul. ";
            if (Ulica != null && Ulica != "")
                retValue += Ulica + " ";

            if (NumerBudynku != null && NumerBudynku != "")
                retValue += NumerBudynku + " ";

            if (NumerLokalu != null && NumerLokalu != "")
                retValue += NumerLokalu;

            return retValue;
        }

        public string compareAdres(string adresString)
        {
            // Strips "ulc." and "ul." anywhere in the lowercased text, then trims.
            string adres = adresString.ToLower().Replace("ulc.", "").Trim();
            adres = adres.ToLower().Replace("ul.", "").Trim();
            // indexOfSplit is the number of space-separated tokens, not an index. The last token
            // is the number part; all earlier tokens, rejoined with single spaces, form the
            // street, so "stare miasto 4" gives street "stare miasto".
            int indexOfSplit = adres.Split(' ').Length;
            string plausibleUlica = "";
            string plausibleNumerBudynek = "";
            string plausibleLokal = "";

            if (indexOfSplit > 1)
            {
                for(int i = 0; i < indexOfSplit - 1; i++)
                {
                    if (plausibleUlica != "")
                        plausibleUlica += " ";
                    plausibleUlica += adres.Split(' ')[i];
                }
                // With a "/" the last token splits into building and NumerLokalu ("5/3" gives "5"
                // and "3"). Without one, NumerLokalu defaults to "1", so "Długa 5" parses as
                // "długa", "5", "1".
                if(adres.Split(' ')[indexOfSplit-1].Contains("/"))
                {
                    plausibleNumerBudynek = adres.Split(' ')[indexOfSplit - 1].Split('/')[0];
                    plausibleLokal = adres.Split(' ')[indexOfSplit - 1].Split('/')[1];
                } else
                {
                    plausibleNumerBudynek = adres.Split(' ')[indexOfSplit - 1];
                    plausibleLokal = "1";
                }
            } else if (indexOfSplit == 1)
            {
                // A single token is read as a building number alone, leaving street and
                // NumerLokalu empty, so any non-empty Ulica then reports "ulc".
                plausibleNumerBudynek = adres;
            } else {
                return "blad";
            }
            // Codes accumulate in the fixed order ulc, bud, lok, separated by "|". For a record
            // "Długa", "5", "3", the text "ul. Długa 7" parses to building "7" and NumerLokalu
            // "1", giving "bud|lok"; "ul. Długa 5/3" gives "".
            string returnString = "";

            // A null Ulica or NumerBudynku compares as "".
            if (!(Ulica ?? "").ToLower().Equals(plausibleUlica.ToLower(), StringComparison.CurrentCultureIgnoreCase))
            {
                // Both street forms are written to the console when they differ.
                Console.WriteLine("Ulica: " + Ulica);
                Console.WriteLine("tmpAdres: " + plausibleUlica);
                if (returnString != "") returnString += "|";
                returnString += "ulc";
            }
            
            if (!(NumerBudynku ?? "").Equals(plausibleNumerBudynek, StringComparison.CurrentCultureIgnoreCase))
            {
                if (returnString != "") returnString += "|";
                returnString += "bud";
            }

            // The NumerLokalu check is skipped when AppTools.isEmpty reports it empty, so such
            // records can differ only on street or building.
            if (!AppTools.isEmpty(NumerLokalu))
            {
               // For premises "1" or "", a building-number mismatch or another premises number in
               // the address adds "lok". This lets an address without a premises number match
               // premises 1.
               if (NumerLokalu.Equals("1", StringComparison.CurrentCultureIgnoreCase) ||
                    NumerLokalu.Equals("", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!(NumerBudynku ?? "").Equals(plausibleNumerBudynek, StringComparison.CurrentCultureIgnoreCase) ||
                        (plausibleLokal != "" && !NumerLokalu.Equals(plausibleLokal, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        if (returnString != "") returnString += "|";
                        returnString += "lok";
                    }
                } else
                {
                    // Any other value must equal the parsed one, ignoring case. The default "1"
                    // from an address without "/", or "" from a one-token address, therefore fails
                    // for NumerLokalu "3".
                    if(!NumerLokalu.Equals(plausibleLokal, StringComparison.CurrentCultureIgnoreCase) )
                    {
                        if (returnString != "") returnString += "|";
                        returnString += "lok";
                    }
                }
            }
            Console.WriteLine("=================== returnString " + returnString);
            return returnString;
        }



        /// <summary>
        /// Puts each non-null field on its own "\n"-prefixed line after the word "Lokal", with no
        /// tab indentation; list fields go through AppTools.PrintList.
        /// </summary>
        public override string ToString()
        {
            string retValue = "Lokal";

            if (this.Lp != null)
            {
                retValue += "\nLp: " + this.Lp;
            }

            if (this.IdentyfikatorLokalu != null)
            {
                retValue += "\nidentyfikatorLokalu: " + this.IdentyfikatorLokalu;
            }

            if (this.Ulica != null)
            {
                retValue += "\nulica: " + this.Ulica;
            }

            if (this.NumerBudynku != null)
            {
                retValue += "\nnumerBudynku: " + this.NumerBudynku;
            }

            if (this.NumerLokalu != null)
            {
                retValue += "\nnumerLokalu: " + this.NumerLokalu;
            }

            if (this.PrzeznaczenieLokalu != null)
            {
                retValue += "\nprzeznaczenieLokalu: " + this.PrzeznaczenieLokalu;
            }

            if(this.OpisLokaluList != null)
            {
                retValue += "\nopisLokaluList: " + AppTools.PrintList<Dz1OpisLokalu>(this.OpisLokaluList);
            }

            if (this.OpisPomieszczenList != null)
            {
                retValue += "\nopisPomieszczenList: " + AppTools.PrintList<Dz1OpisPomieszczen>(this.OpisPomieszczenList);
            }

            if (this.Kondygnacja != null)
            {
                retValue += "\nkondygnacja: " + this.Kondygnacja;
            }

            if (this.PrzylaczenieNumerKsiegiList != null)
            {
                retValue += "\nprzylaczenieNumerKsiegiList: " + AppTools.PrintList<Dz1NumerKsiegi>(this.PrzylaczenieNumerKsiegiList);
            }

            if (this.NieruchomoscZabudowanaBudynkiemList != null)
            {
                retValue += "\nnieruchomoscZabudowanaBydynkiemList: " + AppTools.PrintList<Dz1NieruchomoscZabudowanaBudynkiem>(this.NieruchomoscZabudowanaBudynkiemList);
            }

            if(Odrebnosc != null)
            {
                retValue += "\nodrebnosc: " + this.Odrebnosc;
            }
            return retValue;
        }
    }

    public class Dz1OpisLokalu
    {
        public string Lp;
        public string RodzajIzby; /// zarowo 1.3.1 jak 1.3.2
        public string LiczbaIzb;

        public Dz1OpisLokalu()
        {

        }

        public Dz1OpisLokalu(string lp, string rodzajIzby, string liczbaIzb)
        {
            this.Lp = lp;
            this.RodzajIzby = rodzajIzby;
            this.LiczbaIzb = liczbaIzb;
        }

        /// <summary>
        /// Unlike the tab-indented item classes beside Dz1Budynek, these lines start at the margin.
        /// </summary>
        public override string ToString()
        {
            string retValue = "OpisLokalu";

            if (this.Lp != null)
            {
                retValue += "\nLp: " + this.Lp;
            }
            if (this.RodzajIzby != null)
            {
                retValue += "\nRodzajIzby: " + this.RodzajIzby;
            }
            if (this.LiczbaIzb != null)
            {
                retValue += "\nLiczbaIzb: " + this.LiczbaIzb;
            }
            return retValue;
        }

        /// <summary>
        /// Gives "&lt;RodzajIzby&gt;: &lt;LiczbaIzb&gt;" with nulls as "", e.g. "pokój: 3", or just
        /// ": " when both are null.
        /// </summary>
        public string ToOpisLokaluString() {
            string retValue = "";
            retValue += (this.RodzajIzby == null ? "" : this.RodzajIzby );
            retValue += ": ";
            retValue += (this.LiczbaIzb == null ? "" : this.LiczbaIzb);
            return retValue;
        }

    }

    public class Dz1OpisPomieszczen
    {
        public string Lp;
        public string RodzajPomieszczenia; /// zarowo 1.3.1 jak 1.3.2
        public string LiczbaPomieszczen;
        
        public Dz1OpisPomieszczen()
        {

        }

        public Dz1OpisPomieszczen(string lp, string rodzajPomieszczenia, string liczbaPomieszczen)
        {
            this.Lp = lp;
            this.RodzajPomieszczenia = rodzajPomieszczenia;
            this.LiczbaPomieszczen = liczbaPomieszczen;
        }

        public override string ToString()
        {
            string retValue = "OpisPomieszczen";

            if (this.Lp != null)
            {
                retValue += "\nLp: " + this.Lp;
            }
            if (this.RodzajPomieszczenia != null)
            {
                retValue += "\nRodzajPomieszczenia: " + this.RodzajPomieszczenia;
            }
            if (this.LiczbaPomieszczen != null)
            {
                retValue += "\nLiczbaPomieszczen: " + this.LiczbaPomieszczen;
            }
            return retValue;
        }

        /// <summary>
        /// Same shape as ToOpisLokaluString: "&lt;RodzajPomieszczenia&gt;:
        /// &lt;LiczbaPomieszczen&gt;", with nulls as "".
        /// </summary>
        public string ToOpisPomieszczenString()
        {
            string retValue = "";
            retValue += (this.RodzajPomieszczenia == null ? "" : this.RodzajPomieszczenia); 
            retValue += ": ";
            retValue += (this.LiczbaPomieszczen == null ? "" : this.LiczbaPomieszczen);
            return retValue;
        }
    }
}
