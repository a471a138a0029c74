/*
 * Groups five single KW_Wpis fields with a list of Dz_3_ListaNieruchomosciWspolobciazonychElement
 * rows and a KW_WpisLista of items that each carry an Lp. Dz_3_TrescWpisu34 holds one instance as
 * TrescPrawa.
 */
using System.Collections.Generic;
namespace KW_reader
{
	public class Dz_3_Podrubryka341Tresc
	{
		public KW_Wpis RodzajWpisu { get; set; }
		public KW_Wpis TrescWpisu { get; set; }
		public KW_Wpis PrzedmiotWykonania { get; set; }
		public KW_Wpis Pierwszenstwo { get; set; }
		public KW_Wpis PrawoUprawnioneZPierwszenstwa { get; set; }
		public List<Dz_3_ListaNieruchomosciWspolobciazonychElement> ListaNieruchomosciWspolobciazonych { get; set; }
		public KW_WpisLista RodzajZmianyList { get; set; }
		/// <summary>
		/// Creates every property, so callers can read fields or append rows without null checks.
		/// Both collections start empty.
		/// </summary>
		public Dz_3_Podrubryka341Tresc()
		{
			RodzajWpisu = new KW_Wpis();
			TrescWpisu = new KW_Wpis();
			PrzedmiotWykonania = new KW_Wpis();
			Pierwszenstwo = new KW_Wpis();
			PrawoUprawnioneZPierwszenstwa = new KW_Wpis();
			ListaNieruchomosciWspolobciazonych = new List<Dz_3_ListaNieruchomosciWspolobciazonychElement>();
			RodzajZmianyList = new KW_WpisLista();

		}

	}
}
