using System.Collections.Generic;
namespace KW_reader
{
	/// <summary>
	/// A plain list of applications. It adds no members.
	/// </summary>
	public class ZestawienieRubrykPodstawWpisow : List<Dz_3_WniosekPodstawaWpisu>
	{


	}


	public class Dz_3_WniosekPodstawaWpisu
	{
		/// <summary>
		/// Numer wpisu wniosku (może być to samo co numer z opisu rubryki 
		/// Dziale 3>>Podstawa wpisu>>Wniosek<<Lp)
		/// </summary>
		public int Nr { get; set; }
		/// <summary>
		/// Wniosek 12437/2019 z dnia 2019-01-07 o wpis roszczenia.
		/// </summary>
		public string DaneOWniosku { get; set; }
		/// <summary>
		/// Wniosek o wpis, Wniosek o wzmiankę, Wniosek o erratę, 
		/// Wniosek o wykreślenie wzmianki, Wniosek o wykreślenie wpisu
		/// </summary>
		public string Typ { get; set; }
		public List<Dz_3_PodrubrykaAktNotarialny> AktyNotarialne { get; set; }
		public List<Dz_3_PodrubrykaInnaPodstawa> InnaPodstawa { get; set; }
		public List<Dz_3_PolozenieDokumentuAktNotarialny>
			PolozenieDokumentuAktyNotarialne
		{ get; set; }

		/// <summary>
		/// Typ is not initialised, so it stays null until set, unlike DaneOWniosku.
		/// </summary>
		public Dz_3_WniosekPodstawaWpisu()
		{
			Nr = 0;
			DaneOWniosku = "";
			AktyNotarialne = new List<Dz_3_PodrubrykaAktNotarialny>();
			InnaPodstawa = new List<Dz_3_PodrubrykaInnaPodstawa>();
			PolozenieDokumentuAktyNotarialne = new List<Dz_3_PolozenieDokumentuAktNotarialny>();
		}

	}

	public class Dz_3_PodrubrykaAktNotarialny
	{
		/// <summary>
		/// Defaults to 0. It is filled only when the act appears in the summary list.
		/// </summary>
		public int Lp { get; set; } //opcjonowalny (tylko w zestawieniu)
		/// <summary>
		/// Umowa
		/// </summary>
		public string TytulAktu { get; set; }
		/// <summary>
		/// Rep. A 12233/2018
		/// </summary>
		public string NumerRepA { get; set; }
		/// <summary>2018-02-15
		/// </summary>
		public string DataSporzadzenia { get; set; }
		public Dz_3_AktNotarialnyNotariusz Notariusz { get; set; }

		/// <summary>
		/// All text starts empty and Notariusz starts as an empty object, so nested reads need no
		/// null checks.
		/// </summary>
		public Dz_3_PodrubrykaAktNotarialny()
		{
			Lp = 0;
			TytulAktu = "";
			NumerRepA = "";
			DataSporzadzenia = "";
			Notariusz = new Dz_3_AktNotarialnyNotariusz();

		}

	}

	public class Dz_3_AktNotarialnyNotariusz
	{
		public string ImiePierwsze { get; set; }
		public string ImieDrugie { get; set; }
		public string Nazwisko { get; set; }
		public string NazwiskoDrugiCzlon { get; set; }
		public string Siedziba { get; set; }

		/// <summary>
		/// All name and seat parts start as empty strings, never null.
		/// </summary>
		public Dz_3_AktNotarialnyNotariusz()
		{
			ImiePierwsze = "";
			ImieDrugie = "";
			Nazwisko = "";
			NazwiskoDrugiCzlon = "";
			Siedziba = "";
		}
	}

	public class Dz_3_PolozenieDokumentuAktNotarialny
	{
		public int Lp { get; set; } //opcjonowalny (tylko w zestawieniu)
		/// <summary>
		/// To się wyświetla gdy dokument znajduje sie w Wspólne zbiory
		/// </summary>
		public string NumerKartyAkt { get; set; }
		/// <summary>
		/// To się wyświetla gdy w innej księdze,
		/// adres do KW <==> NumerKsiegi
		/// </summary>
		public string NumerKsiegi { get; set; }

		/// <summary>
		/// Usually only one of NumerKartyAkt and NumerKsiegi is filled, depending on where the
		/// document is kept.
		/// </summary>
		public Dz_3_PolozenieDokumentuAktNotarialny()
		{
			Lp = 0;
			NumerKartyAkt = "";
			NumerKsiegi = "";
		}
	}

	public class Dz_3_PodrubrykaInnaPodstawa
	{
		public int Lp { get; set; } //opcjonowalny (tylko w zestawieniu)
		/// <summary>
		/// Oświadczenie
		/// </summary>
		public string WskazaniePodstawy { get; set; }
		/// <summary>
		/// sygnatura: Hipoteka - XVI
		/// </summary>
		public string Sygnatura { get; set; }
		/// <summary>
		/// Data wystąpienia: 2019-01-03
		/// </summary>
		public string DataWystawienia { get; set; }
		/// <summary>
		/// Wstawca: Starosta Pleszewski
		/// </summary>
		public string Wystawca { get; set; }
		/// <summary>
		/// Only Lp is set. All the string properties stay null until assigned, unlike the sibling
		/// classes, which start with empty strings.
		/// </summary>
		public Dz_3_PodrubrykaInnaPodstawa()
		{
			Lp = 0;
		}

	}

}
