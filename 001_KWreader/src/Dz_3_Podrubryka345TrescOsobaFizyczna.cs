/*
 * Holds one numbered row of OsobaFizycznaList: seven KW_Wpis fields, all created empty, plus
 * TrescString, which joins the filled ones into a single line.
 */
namespace KW_reader
{
	public class Dz_3_Podrubryka345TrescOsobaFizyczna
	{
		public string Lp { get; set; }
		public KW_Wpis ImiePierwsze { get; set; }
		public KW_Wpis ImieDrugie { get; set; }
		public KW_Wpis Nazwisko { get; set; }
		public KW_Wpis NazwiskoDrugiCzlon { get; set; }
		public KW_Wpis ImieOjca { get; set; }
		public KW_Wpis ImieMatki { get; set; }
		public KW_Wpis Pesel { get; set; }
		public Dz_3_Podrubryka345TrescOsobaFizyczna()
		{
			Lp = "";
			ImiePierwsze = new KW_Wpis();
			ImieDrugie = new KW_Wpis();
			Nazwisko = new KW_Wpis();
			NazwiskoDrugiCzlon = new KW_Wpis();
			ImieOjca = new KW_Wpis();
			ImieMatki = new KW_Wpis();
			Pesel = new KW_Wpis();

		}
		/// <summary>
		/// Skips every field that isEmpty rejects (null, empty or "---"), so blank fields leave no
		/// extra separators. For example, ImiePierwsze "A", Nazwisko "B", NazwiskoDrugiCzlon "C"
		/// and Pesel "1" build "A", then "A B", then "A B-C", then "A B-C Pesel:1".
		/// </summary>
		public string TrescString
		{
			get
			{
				string tresc = "";
				if (!ImiePierwsze.isEmpty()) tresc += ImiePierwsze.TrescPola;
				if (!ImieDrugie.isEmpty()) tresc += " " + ImieDrugie.TrescPola;
				if (!Nazwisko.isEmpty()) tresc += " " + Nazwisko.TrescPola;
				if (!NazwiskoDrugiCzlon.isEmpty()) tresc += "-" + NazwiskoDrugiCzlon.TrescPola;
				if (!ImieOjca.isEmpty()) tresc += " " + ImieOjca.TrescPola;
				if (!ImieMatki.isEmpty()) tresc += " " + ImieMatki.TrescPola;
				if (!Pesel.isEmpty()) tresc += " Pesel:" + Pesel.TrescPola;

				// Trim removes the leading space left when ImiePierwsze is empty; only Nazwisko
				// "B" gives " B", which becomes "B".
				return tresc.Trim();
			}

		}
	}
}
