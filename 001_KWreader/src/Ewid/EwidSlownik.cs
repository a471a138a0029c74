/*
 * Holds the fixed display texts for a register record's sections and fields. These are section
 * titles for Rubryka 0.1 and 1.2 to 1.5 with the four Podrubryka parts of 1.4, message texts for
 * value problems, and numbered field labels for the court data, the location and the four tables
 * of section 1.4. Every member is a static, read-only property whose getter returns one string
 * literal, so callers read the text by name and cannot change it.
 */
namespace KW_reader.Ewid
{
	/// <summary>
	/// Being static with no fields, the class needs no instance and no set-up, and each getter
	/// returns the same text on every call.
	/// </summary>
	public static class EwidSlownik
	{
		/// <summary>
		/// Section titles follow one pattern: Rubryka or Podrubryka, the section number, a spaced
		/// dash, then the section name, for example Rubryka 0.1 - Informacje podstawowe.
		/// </summary>
		public static string RubInfPodst   /*rubryka0.1*/ { get { return "Rubryka 0.1 - Informacje podstawowe"; } }
		public static string RubNrNier	   /*rubryka1.2*/ { get { return "Rubryka 1.2 - Numer nieruchomości"; } }
		public static string RubPolozenie  /*rubryka1.3*/ { get { return "Rubryka 1.3 - Położenie"; } }
		public static string RubOznacz	   /*rubryka1.4*/ { get { return "Rubryka 1.4 - Oznaczenie"; } }
		/// <summary>
		/// The four Podrubryka titles, 1.4.1 to 1.4.4, match in order the Tabela 1 to Tabela 4
		/// label groups further down.
		/// </summary>
		public static string PodRubDzialka  /*podrubryka1.4.1*/ { get { return "Podrubryka 1.4.1 - Działka ewidencyjna"; } }
		public static string PodRubBudynek  /*podrubryka1.4.2*/ { get { return "Podrubryka 1.4.2 - Budynek"; } }
		public static string PodRubUrzadzenie  /*podrubryka1.4.3*/ { get { return "Podrubryka 1.4.3 - Urządzenie"; } }
		public static string PodRubLokal 	/*podrubryka1.4.4*/ { get { return "Podrubryka 1.4.4 - Lokal"; } }
		public static string RubObszar	 /*rubryka1.5*/ { get { return "Rubryka 1.5 - Obszar"; } }
		
		/// <summary>
		/// Unlike the labels, the Bl group carries no numbering. Its texts describe a problem with
		/// a value: an empty field, a wrong value, a plot absent from the database or from the land
		/// register book, or a location that was not found.
		/// </summary>
		public static string BlNoVal  /*brak wartość w polu */ { get { return "Brak wartości w polu"; } }
		public static string BlDiffVal  /*niewłaściwa wartość */ { get { return "Niewłaściwa wartość"; } }
		public static string BlNoDzInEwid  /*brak działki w bazie*/ { get { return "Brak działki w bazie"; } }
		public static string BlNoDzInKw		/*brak działki w kw*/ { get { return "Brak działki w Księdze wieczystej"; } }
		public static string BlBrkPolozenia  /* nie znaleziono takiego polozenia */ { get { return "Nie znaleziono takiego położenia"; } }
		
		/// <summary>
		/// Court data labels are lettered A to E instead of numbered.
		/// </summary>
		public static string IpNzwSad  /*nazwa sądu*/ { get { return "A: nazwa sądu"; } }
		public static string IpSdzSad /*siedziba sądu*/ { get { return "B: siedziba sądu"; } }
		public static string IpKodWydz /*kod wydziału*/ { get { return "C: kod wydziału"; } }
		public static string IpNrWydz /*numer wydziału*/ { get { return "D: numer wydziału"; } }
		public static string IpNzwWydz /*nazwa wydziału*/ { get { return "E: nazwa wydziału"; } }

		/// <summary>
		/// NrNier and PolNrPorz both begin with 1. but differ afterwards, so matching on the
		/// leading number alone would not tell them apart; PolWoj to PolDziel continue that list
		/// from 2 to 6.
		/// </summary>
		public static string NrNier /*numer nieruchomosci*/ { get { return "1. Numer bieżący nieruchomości"; } }
		public static string PolNrPorz /*numer porzadkowy*/ { get { return "1. Numer porządkowy"; } }
		public static string PolWoj /*wojewodztwo*/ { get { return "2. Województwo"; } }
		public static string PolPow /*Powiat*/ { get { return "3. Powiat"; } }
		public static string PolGmi /*gmina*/ { get { return "4. Gmina"; } }
		public static string PolMjs /*miejscowość*/ { get { return "5. Miejscowość"; } }
		public static string PolDziel /*dzielnica*/ { get { return "6. Dzielnica"; } }
		
		/*Rubryka 1.4*/
		/* Tabela 1 */
		public static string DzeId /*1*/ { get { return "1. Identyfikator działki"; } }
		public static string DzeNr /*2.*/ { get { return "2. Numer działki"; } }
		/// <summary>
		/// A field with sub-parts gets one label per part: the field number and heading, a comma,
		/// then the letter and sub-part name. DzeObrNr and DzeObrNzw share 3. Obręb ewidencyjny and
		/// differ only after A: or B:.
		/// </summary>
		public static string DzeObrNr  /*3.a*/ { get { return "3. Obręb ewidencyjny, A: numer obrębu ewidencyjnego"; } }
		public static string DzeObrNzw /*3.b*/ { get { return "3. Obręb ewidencyjny, B: nazwa obrębu ewidencyjnego"; } }
		public static string DzePol /*4*/ { get { return "4. Położenie"; } }
		public static string DzeUl /*5*/ { get { return "5. Ulica"; } }
		public static string DzeSpKorz /*6*/ { get { return "6. Sposób korzystania"; } }
		public static string DzeOdlNr /* 7.a*/ { get { return "7. Odłączenie, Numer księgi"; } }
		public static string DzeOdlOb /*7.b*/ { get { return "7. Odłączenie, Obszar"; } }
		public static string DzePrzNr /*8.a*/ { get { return "8. Przyłączenie, Numer księgi"; } }
		public static string DzePrzOb  /*8.b*/ { get { return "8. Przyłączenie, Obszar"; } }
		/// <summary>
		/// Field 9 has four sub-parts, A to D, and each label repeats the full heading before its
		/// own letter, so all four share one long prefix.
		/// </summary>
		public static string DzeNrKsZaginionej /* 9.a*/ { get { return "9. Numer księgi zaginionej, zniszczonej, dawnej, zbioru dokumentów, A: numer księgi zaginionej"; } }
		public static string DzeNrKsZniszcz /* 9.b */ { get { return "9. Numer księgi zaginionej, zniszczonej, dawnej, zbioru dokumentów, B: numer księgi zniszczonej"; } }
		public static string DzeNrKsDawn /* 9.c*/ { get { return "9. Numer księgi zaginionej, zniszczonej, dawnej, zbioru dokumentów, C: numer księgi dawnej"; } }
		public static string DzeOznaczenieZbioru /* 9.d */ { get { return "9. Numer księgi zaginionej, zniszczonej, dawnej, zbioru dokumentów, D: oznaczenie zbioru dokumentów"; } }
		
		/* Tabela 2 */
		/*1.4.2 Budynki*/
		public static string BudId /*1*/ { get { return "1. Identyfikator budynku"; } }
		public static string BudDzId /*2*/ { get { return "2. Identyfikator działki"; } }
		public static string BudPol /*3. Położenie*/ { get { return "3. Położenie"; } }
		/// <summary>
		/// The BudAdrUl text ends in a space after ulicy, so an exact string match against it must
		/// include that trailing space.
		/// </summary>
		public static string BudAdrUl /* 4.a*/ { get { return "4. Dane adresowe, A: nazwa ulicy "; } }
		public static string BudAdrNr /* 4.b */ { get { return "4. Dane adresowe, B: numer porządkowy budynku"; } }
		public static string BudKond /*5.Liczba kondygnacji*/ { get { return "5. Liczba kondygnacji"; } }
		public static string BudSamLok /*6.Liczba lokali*/ { get { return "6. Liczba samodzielnych lokali"; } }
		public static string BudPow /*7. Powierzchnica*/ { get { return "7. Powierzchnia użytkowa budynku"; } }
		public static string BudPrzeznacz /*8. Przeznaczenie*/ { get { return "8. Przeznaczenie budynku"; } }
		public static string BudDalszyOpis /*9. dalszy opis*/ { get { return "9. Dalszy opis budynku"; } }
		/// <summary>
		/// Field 10 of the building table names the property under the building in three parts:
		/// register book number, precinct number and plot number.
		/// </summary>
		public static string BudNierNrKw /*10. Nieruchomość na której budynek jest usytuowany A. kw)*/ { get { return "10. Nieruchomość, na której usytuowany jest budynek, A: numer księgi wieczystej"; } }
		public static string BudNierNrObr /*10. Nieruchomość ńa której budynek jest usytuowany B. nr obrębu ewidencyji */ { get { return "10. Nieruchomość, na której usytuowany jest budynek, B: numer obrębu ewidencyjnego"; } }
		public static string BudNierNrDze /*10. Nieruchomość na której budynek jest usytuowany C. nr działki ewidencyjnej*/ { get { return "10. Nieruchomość, na której usytuowany jest budynek, C: numer działki ewidencyjnej"; } }
		public static string BudOdrebnosc /*11. odrębność*/ { get { return "11. Odrębność"; } }
		public static string BudOdlaczenie /*12. Odłączenie*/ { get { return "12. Odłączenie - numer księgi wieczystej"; } }
		public static string BudPrzylaczenie /*13. Przyłączanie*/ { get { return "13. Przyłączenie - numer księgi wieczystej"; } }
		/// <summary>
		/// Field 14 pairs a unit number, A, with its register book number, B.
		/// </summary>
		public static string BudInfLokNrLok /*14. Informacja o wyodrębnionych lokach numer lokalu*/ { get { return "14. Informacja o wyodrębnionych lokalach, A: numer lokalu"; } }
		public static string BudInfLokNrKw /* wyodrębnionych lokach numer księgi wieczystej*/{ get { return "14. Informacja o wyodrębnionych lokalach, B: numer księgi wieczystej"; } }		
		public static string BudCzesciWspolne /*15*/ { get { return "15. Części wspólne po wyodrębnieniu lokali"; } }
		
		/* Tabela 3 */
		public static string UrzDzId /*1*/ { get { return "1. Identyfikator działki"; } }
		public static string UrzPol /*2*/ { get { return "2. Położenie"; } }
		public static string UrzOpis /*3*/ { get { return "3. Opis"; } }
		public static string UrzOdlacz /*4*/ { get { return "4. Odłączenie - numer księgi wieczystej"; } }
		public static string UrzPrzylacz /*5*/ { get { return "5. Przyłączenie - numer księgi wieczystej"; } }
		
		/* Tabela 4 */
		public static string LokId /*1*/ { get { return "1. Identyfikator lokalu"; } }
		public static string LokUlc /*2 - Ulica*/ { get { return "2. Ulica"; } }
		public static string LokNrBud /*3 - Numer budynku*/ { get { return "3. Numer budynku"; } }
		public static string LokNrLok /*4 - numer lokalu*/ { get { return "4. Numer lokalu"; } }
		public static string LokPrzeznacz /*5 - przeznaczenie lokalu*/ { get { return "5. Przeznaczenie lokalu"; } }
		/// <summary>
		/// Fields 6 and 7 of the unit table each split into A, the kind of room, and B, the count.
		/// </summary>
		public static string LokLokOpisRodzajIzby /* 6 Opis lokalu rodzaj izby*/ { get { return "6. Opis lokalu, A: rodzaj izby"; } }
		public static string LokLokOpisLiczbaIzb /* Opis lokalu liczba izb*/ { get { return "6. Opis lokalu, B: liczba izb"; } }
		public static string LokPomOpisRodzajIzby /*7 Opis pomieszczen przynaleznych rodzaj pomieszczenia*/ { get { return "7. Opis pomieszczeń przynależnych, A: rodzaj pomieszczenia"; } }
		public static string LokPomOpisLiczbaIzb /* Opis pomieszczen przynaleznych liczba pomieszczen*/ { get { return "7. Opis pomieszczeń przynależnych, B: liczba pomieszczeń"; } }
		public static string LokKondygnacja /*8.*/ { get { return "8. Kondygnacja"; } }
		public static string LokPrzylacz /*9.*/ { get { return "9. Przyłączenie - numer księgi wieczystej"; } }
		/// <summary>
		/// Field 10 of the unit table mirrors field 10 of the building table, with the same three A
		/// to C parts under a different heading.
		/// </summary>
		public static string LokNierZabNrKw /*10*/ { get { return "10. Nieruchomość zabudowana budynkiem, A: numer księgi wieczystej"; } }
		public static string LokNierZabNrObr /*10*/ { get { return "10. Nieruchomość zabudowana budynkiem, B: numer obrębu ewidencyjnego"; } }
		public static string LokNierZabNrDze /*10*/ { get { return "10. Nieruchomość zabudowana budynkiem, C: numer działki ewidencyjnej"; } }
		public static string LokOdrebnosc /*11*/ { get { return "11. Odrębność"; } }
		/// <summary>
		/// Obszar is the only numbered label for section 1.5.
		/// </summary>
		public static string Obszar /*1*/ { get { return "1. Obszar"; } }
		public static string Tmp { get { return ""; } }				
	}
}
