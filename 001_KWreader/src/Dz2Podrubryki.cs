/*
 * Plain data classes for parties and shares, each with public fields and a ToString that builds a
 * multi-line text dump in which every entry begins with "\n". Container objects build their dump
 * by folding the ToString of their nested items onto their own header, so the blocks stack one
 * under another. Dz2OsobaFizyczna also offers several single-line formatters that differ in name
 * order, upper-casing, the placeholder used for missing parent names and whether a PESEL suffix is
 * added. No state is shared between instances, and no call order is needed beyond filling the
 * fields before formatting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KW_reader
{
    /// <summary>
    /// The lists appended below are inherited from PodrubrykiDzial2. Aggregate does not accept a
    /// null source, so all five lists must be non-null before ToString is called.
    /// </summary>
    public class Dz2UzytkownikWieczysty : PodrubrykiDzial2
    {
        public string Napis;
        public override string ToString()
        {
            // A null Napis concatenates as an empty string, so the header line is always written.
            var result = "\nUżytkownik wieczysty: \n Napis: " + Napis;
            // Each Aggregate is a left fold seeded with the text built so far. Blocks therefore
            // appear in a fixed order: shares, then SkarbPanstwa, JednostkaSamorzadu,
            // InnaOsobaPrawna and OsobaFizyczna entries, each keeping its own list order.
            result = UdzialList.Aggregate(result, (current, item) => current + item.ToString());
            result = SkarbPanstwaList.Aggregate(result, (current, item) => current + item.ToString());
            result = JednostkaSamorzaduList.Aggregate(result, (current, item) => current + item.ToString());
            result = InnaOsobaPrawnaList.Aggregate(result, (current, item) => current + item.ToString());
            result = OsobaFizycznaList.Aggregate(result, (current, item) => current + item.ToString());
            return result;
        }
    }

    /// <summary>
    /// ToString skips only null fields, so an empty string still produces a label with nothing
    /// after it. With Lp "1" and every other field null, the result is
    /// "\nWlascicielWyodrebnionegoLokalu:\n Lp:1".
    /// </summary>
    public class Dz2WlascicielWyodrebnionegoLokalu
    {

        public string Lp;
        public string NumerUdzialuWPrawie;
        public string Napis;
        public string WielkoscUdzialuGrunt;
        public string WielkoscUdzialuPrawo;
        public string NumerKsiegi;
        public string NumerLokali;


        public override string ToString()
        {
            var result = "\nWlascicielWyodrebnionegoLokalu:";
            if (Lp != null)
            {
                result += "\n Lp:" + Lp;
            }
            if (NumerUdzialuWPrawie != null)
            {
                result += "\n NumerUdzialuWPrawie:" + NumerUdzialuWPrawie;
            }
            if (Napis != null)
            {
                result += "\n Napis:" + Napis;
            }
            if (WielkoscUdzialuGrunt != null)
            {
                result += "\n WielkoscUdzialuGrunt:" + WielkoscUdzialuGrunt;
            }
            if (WielkoscUdzialuPrawo != null)
            {
                result += "\n WielkoscUdzialuPrawo:" + WielkoscUdzialuPrawo;
            }
            if (NumerKsiegi != null)
            {
                result += "\n NumerKsiegi:" + NumerKsiegi;
            }
            if (NumerLokali != null)
            {
                result += "\n NumerLokali:" + NumerLokali;
            }
            return result;
        }
    }

    /// <summary>
    /// A numbered share reference. Other classes hold these in ListaWskazanUdzialow, and
    /// isInListaWskazan matches on Value.
    /// </summary>
    public class Dz2WskazanieUdzialu
    {
        public string Lp;
        public string Value;

        public Dz2WskazanieUdzialu(string lp, string value)
        {
            Lp = lp;
            Value = value;
        }
        public override string ToString()
        {
            // With Lp "1" and Value "2", the result is "\nLp:1\tWartość:2".
            return "\nLp:" + Lp + "\tWartość:" + Value;
        }
    }

    /// <summary>
    /// ToString follows the same null-skipping pattern, with the share list written immediately
    /// after Lp.
    /// </summary>
    public class Dz2InnaOsobaPrawna
    {
        public string Lp;
        public List<Dz2WskazanieUdzialu> ListaWskazanUdzialow;
        public string Nazwa;
        public string Siedziba;
        public string Regon;
        public string StanPrzejsciowy;


        public Dz2InnaOsobaPrawna(string lp, List<Dz2WskazanieUdzialu> listaWskazanUdzialow, string nazwa, string siedziba, string regon, string stanPrzejsciowy)
        {
            Lp = lp;
            ListaWskazanUdzialow = listaWskazanUdzialow;
            Nazwa = nazwa;
            Siedziba = siedziba;
            Regon = regon;
            StanPrzejsciowy = stanPrzejsciowy;
        }
        public Dz2InnaOsobaPrawna() { }

        public override string ToString()
        {
            var result = "\nInnaOsobaPrawna: ";
            if (Lp != null)
            {
                result += "\n Lp: " + Lp;
            }
            if (ListaWskazanUdzialow != null)
            {
                result += "\n ListaWskazanUdzialow: ";
                // Each item is prefixed with "\n" and followed by ",". Because the item's own
                // ToString already starts with "\n", every entry is preceded by an empty line. One
                // entry (Lp "1", Value "1/2") adds "\n\nLp:1\tWartość:1/2,".
                result = ListaWskazanUdzialow.Aggregate(result, (current, item) => current + ("\n" + item + ","));
            }
            if (Nazwa != null)
            {
                result += "\n Nazwa: " + Nazwa;
            }
            if (Siedziba != null)
            {
                result += "\n Siedziba: " + Siedziba;
            }
            if (Regon != null)
            {
                result += "\n Regon: " + Regon;
            }
            if (StanPrzejsciowy != null)
            {
                result += "\n StanPrzejsciowy: " + StanPrzejsciowy;
            }
            return result;
        }
    }
    /// <summary>
    /// Has the same layout as Dz2InnaOsobaPrawna, but the three Uprawnionego fields are written
    /// after Regon in place of StanPrzejsciowy.
    /// </summary>
    public class Dz2JednostkaSamorzaduTerytorialnego
    {
        public string Lp;
        public List<Dz2WskazanieUdzialu> ListaWskazanUdzialow;
        public string Nazwa;
        public string Siedziba;
        public string Regon;
        public string NazwaUprawnionego;
        public string SiedzibaUprawnionego;
        public string RegonUprawnionego;



        public Dz2JednostkaSamorzaduTerytorialnego() { }
        public Dz2JednostkaSamorzaduTerytorialnego(string lp, List<Dz2WskazanieUdzialu> listaWskazanUdzialow, string nazwa, string siedziba, string regon, string nazwaUprawnionego, string siedzibaUprawnionego, string regonUprawnionego)
        {
            Lp = lp;
            ListaWskazanUdzialow = listaWskazanUdzialow;
            Nazwa = nazwa;
            Siedziba = siedziba;
            Regon = regon;
            NazwaUprawnionego = nazwaUprawnionego;
            SiedzibaUprawnionego = siedzibaUprawnionego;
            RegonUprawnionego = regonUprawnionego;
        }
        public override string ToString()
        {
            var result = "\nJednostkaSamorząduterytorialnego";
            if (Lp != null)
            {
                result += "\n Lp: " + Lp;
            }
            if (ListaWskazanUdzialow != null)
            {
                result += "\n ListaWskazanUdzialow: ";
				result =
					ListaWskazanUdzialow.Aggregate(result,
						(current, item) => current + ("\n" + item + ","));
            }
            if (Nazwa != null)
            {
                result += "\n Nazwa: " + Nazwa;
            }
            if (Siedziba != null)
            {
                result += "\n Siedziba: " + Siedziba;
            }
            if (Regon != null)
            {
                result += "\n Regon: " + Regon;
            }
            if (NazwaUprawnionego != null)
            {
                result += "\n NazwaUprawnionego: " + NazwaUprawnionego;
            }
            if (SiedzibaUprawnionego != null)
            {
                result += "\n SiedzibaUprawnionego: " + SiedzibaUprawnionego;
            }
            if (RegonUprawnionego != null)
            {
                result += "\n RegonUprawnionego: " + RegonUprawnionego;
            }
            return result;
        }
    }
    /// <summary>
    /// Besides ToString, the formatters below only check the name fields with AppTools.isEmpty. The
    /// parent names use ??, so only null is replaced by a placeholder, and an empty string prints
    /// as nothing.
    /// </summary>
    public class Dz2OsobaFizyczna
    {
        public string Lp;
        public List<Dz2WskazanieUdzialu> ListaWskazanUdzialow;
        public string ImiePierwsze;
        public string ImieDrugie;
        public string Nazwisko;
        public string DrugiCzlonNazwiska;
        public string ImieOjca;
        public string ImieMatki;
        public string Pesel;



        public Dz2OsobaFizyczna() { }
        public Dz2OsobaFizyczna(
            string lp, List<Dz2WskazanieUdzialu> listaWskazanUdzialow, string imiePierwsze, string imieDrugie,
            string nazwisko, string drugiCzlonNazwiska, string imieOjca, string imieMatki, string pesel)
        {
            Lp = lp;
            ListaWskazanUdzialow = listaWskazanUdzialow;
            ImiePierwsze = imiePierwsze;
            ImieDrugie = imieDrugie;
            Nazwisko = nazwisko;
            DrugiCzlonNazwiska = drugiCzlonNazwiska;
            ImieOjca = imieOjca;
            ImieMatki = imieMatki;
            Pesel = pesel;
        }
        public override string ToString()
        {
            // The ToString header has no colon, unlike the other labels in this method.
            var result = "\nOsobaFizyczna";
            if (Lp != null)
            {
                result += "\n Lp: " + Lp;
            }
            if (ListaWskazanUdzialow != null)
            {
                result += "\n ListaWskazanUdzialow: ";
                result = ListaWskazanUdzialow.Aggregate(result, (current, item) => current + ("\n" + item + ","));
            }
            if (ImiePierwsze != null)
            {
                result += "\n ImiePierwsze: " + ImiePierwsze;
            }
            if (ImieDrugie != null)
            {
                result += "\n ImieDrugie: " + ImieDrugie;
            }
            if (Nazwisko != null)
            {
                result += "\n Nazwisko: " + Nazwisko;
            }
            if (DrugiCzlonNazwiska != null)
            {
                result += "\n DrugiCzlonNazwiska: " + DrugiCzlonNazwiska;
            }
            if (ImieOjca != null)
            {
                result += "\n ImieOjca: " + ImieOjca;
            }
            if (ImieMatki != null)
            {
                result += "\n ImieMatki: " + ImieMatki;
            }
            if (Pesel != null)
            {
                result += "\n Pesel: " + Pesel;
            }
            return result;
        }
        /// <summary>
        /// Produces given names first, then the surname. When ImiePierwsze is skipped, the leading
        /// space of the next part is removed by the final Trim. With ImiePierwsze "A", Nazwisko
        /// "B", ImieOjca "E", ImieMatki null and Pesel null, the result is "A B (E, ..)  PESEL: -".
        /// </summary>
        public string toPeselString()
        {
            var result = "";
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += this.ImiePierwsze;
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie;
            if (!AppTools.isEmpty(this.Nazwisko))
                result += " " + this.Nazwisko;
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska;
            // The parentheses are written even when both parent names are missing, giving " (..,
            // ..)".
            result += " (" + (this.ImieOjca ?? "..");
            result += ", " + (this.ImieMatki ?? "..") + ")";
            if (!AppTools.isEmpty(this.Pesel)) result += "  PESEL: " + this.Pesel;
            else result += "  PESEL: - ";
            return result.Trim();
        }
        public bool isInListaWskazan(string numer)
        {
            // No list (the parameterless constructor leaves it null) or no value matches nothing.
            // Both sides are trimmed, so " 1 " matches "1".
            if (this.ListaWskazanUdzialow == null) return false;
            foreach (Dz2WskazanieUdzialu wskazanie in this.ListaWskazanUdzialow)
            {
                // numer must be non-null because it is trimmed unconditionally. An entry whose
                // Value is null yields null from ?. and never equals the trimmed string.
                if (wskazanie.Value?.Trim() == numer.Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Produces the surname first, joined to DrugiCzlonNazwiska by "-", then the given names,
        /// with no PESEL. With Nazwisko "B", DrugiCzlonNazwiska "C", ImiePierwsze "A", ImieOjca
        /// null and ImieMatki "D", the result is "B-C A (.., D)".
        /// </summary>
        internal string ToEwidFormat()
        {   
            var result = "";
            if (!AppTools.isEmpty(this.Nazwisko))
                result += this.Nazwisko;
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska;
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += " " + this.ImiePierwsze;
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie;


            result += " (" + (this.ImieOjca ?? "..");
            result += ", " + (this.ImieMatki ?? "..")+")";

            return result.Trim();
        }
        /// <summary>
        /// Same as ToEwidFormat with the PESEL suffix appended, two spaces before "PESEL:".
        /// </summary>
        public string ToEwidFormatPesel()
        {
            // The name and parent part is built exactly as in ToEwidFormat, so a change to one
            // should be mirrored in the other.
            var result = "";
            if (!AppTools.isEmpty(this.Nazwisko))
                result += this.Nazwisko;
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska;
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += " " + this.ImiePierwsze;
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie;


            result += " (" + (this.ImieOjca ?? "..");
            result += ", " + (this.ImieMatki ?? "..") + ")";
                
            // With an empty Pesel, the trailing space of "  PESEL: - " is removed by Trim, so the
            // output ends in "PESEL: -".
            if (!AppTools.isEmpty(this.Pesel)) result += "  PESEL: " + this.Pesel;
            else result += "  PESEL: - ";
            return result.Trim();
        }

        /// <summary>
        /// ImieOjca is appended with no placeholder, so null adds nothing, while a null ImieMatki
        /// becomes "-". With Nazwisko "B", ImiePierwsze "A", ImieOjca "E" and ImieMatki null, the
        /// result is "B A; Rodz:E, -;" because Trim drops the space after the last semicolon.
        /// </summary>
        internal string ToEWOpisFormat()
        {
            var result = "";
            if (!AppTools.isEmpty(this.Nazwisko))
                result += this.Nazwisko;
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska;
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += " " + this.ImiePierwsze;
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie;
            result += "; Rodz:";
            result += this.ImieOjca;
            result += ", " + (this.ImieMatki ?? "-") + "; ";

            return result.Trim();
        }

        /// <summary>
        /// Produces given names first, all upper-cased with ToUpper, which uses the current
        /// culture. Each name part adds a leading space that Trim removes at the end. With
        /// ImiePierwsze "a", Nazwisko "b", ImieOjca "e" and ImieMatki "f", the result is "A B, im.
        /// rodz.: E, F;".
        /// </summary>
        internal string ToSwdeManagerFormat()
        {
            var result = "";
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += " "+this.ImiePierwsze.ToUpper();
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie.ToUpper();
            if (!AppTools.isEmpty(this.Nazwisko))
                result += " " + this.Nazwisko.ToUpper();
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska.ToUpper();
            result += ", im. rodz.: ";
            // A null parent name is replaced by a single space, so both null produce ", im. rodz.:
            // ,  ;".
            result += (this.ImieOjca ?? " ").ToUpper();
            result += ", " + (this.ImieMatki ?? " ").ToUpper() + ";";

            return result.Trim();
        }
        /// <summary>
        /// Identical to ToSwdeManagerFormat except that the PESEL part comes before the closing
        /// ";". With an empty Pesel, the output ends in ", F PESEL: - ;".
        /// </summary>
        internal string ToSwdeManagerFormatWithPesel()
        {
            var result = "";
            if (!AppTools.isEmpty(this.ImiePierwsze))
                result += " " + this.ImiePierwsze.ToUpper();
            if (!AppTools.isEmpty(this.ImieDrugie))
                result += " " + this.ImieDrugie.ToUpper();
            if (!AppTools.isEmpty(this.Nazwisko))
                result += " " + this.Nazwisko.ToUpper();
            if (!AppTools.isEmpty(this.DrugiCzlonNazwiska))
                result += "-" + this.DrugiCzlonNazwiska.ToUpper();
            result += ", im. rodz.: ";
            result += (this.ImieOjca ?? " ").ToUpper();
            result += ", " + (this.ImieMatki ?? " ").ToUpper();
            if (!AppTools.isEmpty(this.Pesel)) result += " PESEL: " + this.Pesel;
            else result += " PESEL: - ";
            result += ";";

            return result.Trim();
        }

    }

    /// <summary>
    /// ToString writes labels directly before their values with no colon or space, so Lp "1"
    /// appears as "\nLp1". Only the share list header keeps the " ListaWskazanUdzialow: " form.
    /// </summary>
    public class Dz2SkarbPanstwa
    {
        public string Lp;
        public List<Dz2WskazanieUdzialu> ListaWskazanUdzialow;
        public string Nazwa;
        public string Siedziba;
        public string Regon;
        public string RolaInstytucji;


        public Dz2SkarbPanstwa(string lp, List<Dz2WskazanieUdzialu> listaWskazanUdzialow, string nazwa, string siedziba, string regon, string rolaInstytucji)
        {
            Lp = lp;
            ListaWskazanUdzialow = listaWskazanUdzialow;
            Nazwa = nazwa;
            Siedziba = siedziba;
            Regon = regon;
            RolaInstytucji = rolaInstytucji;
        }
        public Dz2SkarbPanstwa() { }

        public override string ToString()
        {
            var result = "\nSkarbPaństwa";
            if (Lp != null)
                result += "\nLp" + Lp;
            if (ListaWskazanUdzialow != null)
            {
                result += "\n ListaWskazanUdzialow: ";
                result = ListaWskazanUdzialow.Aggregate(result, (current, item) => current + ("\n" + item + ","));
            }
            if (Nazwa != null)
                result += "\nNazwa" + Nazwa;
            if (Siedziba != null)
                result += "\nSiedziba" + Siedziba;
            if (Regon != null)
                result += "\nRegon" + Regon;
            if (RolaInstytucji != null)
                result += "\nRolaInstytucji" + RolaInstytucji;
            return result;
        }
    }
    /// <summary>
    /// WielkoscUdzialu is normalised on every assignment. The parameterless constructor leaves it
    /// null, and ToString then omits it.
    /// </summary>
    public class Dz2Udzial
    {
        public string Lp;
        public string NumerUdzialuWPrawie;

	    private string _wielkoscUdzialu;
		public string WielkoscUdzialu
		{
			get { return _wielkoscUdzialu; }
			// Removes every space and newline, so " 1 / 2\n" is stored as "1/2". Assigning null
			// throws because Replace is called on the value.
			set { _wielkoscUdzialu = value.Replace(" ", String.Empty).Replace("\n", String.Empty); }
		}

        public string RodzajWspolnosci;

        public Dz2Udzial(){}

        public Dz2Udzial(string lp, string numerUdzialuWPrawie, string wielkoscUdzialu, string rodzajWspolnosci)
        {
            Lp = lp;
            NumerUdzialuWPrawie = numerUdzialuWPrawie;
            // Spaces are removed here and again by the setter. wielkoscUdzialu must be non-null
            // for this constructor.
            WielkoscUdzialu = wielkoscUdzialu.Replace(" ",String.Empty);
            RodzajWspolnosci = rodzajWspolnosci;
        }
        public override string ToString()
        {
	        return ToString("");
        }

	    /// <summary>
	    /// sep is inserted after each newline and before each label, which indents every field
	    /// while the "Udzial" header stays unindented. With sep "  " and Lp "1", the result is
	    /// "\nUdzial\n  Lp:1". ToString() passes "" for no indentation.
	    /// </summary>
	    public string ToString(string sep)
	    {
			var result = "\nUdzial";
			if (Lp != null)
				result += "\n"+sep + "Lp:" + Lp;
			if (NumerUdzialuWPrawie != null)
				result += "\n" + sep + "NumerUdzialuWPrawie:" + NumerUdzialuWPrawie;
			if (WielkoscUdzialu != null)
				result += "\n" + sep + "WielkoscUdzialu:" + WielkoscUdzialu;
			if (RodzajWspolnosci != null)
				result += "\n" + sep + "RodzajWspolnosci:" + RodzajWspolnosci;
			return result;
	    }
    }
}
