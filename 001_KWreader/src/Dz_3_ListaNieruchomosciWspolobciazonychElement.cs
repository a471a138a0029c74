/*
 * Holds one row of ListaNieruchomosciWspolobciazonych: Lp text plus two KW_Wpis values, all set
 * empty so none starts null.
 */
namespace KW_reader
{
	public class Dz_3_ListaNieruchomosciWspolobciazonychElement
	{
		public string Lp { get; set; }
		public KW_Wpis NumerKsiegiWieczystej { get; set; }
		public KW_Wpis NumerWpisu { get; set; }
		public Dz_3_ListaNieruchomosciWspolobciazonychElement()
		{
			Lp = "";
			NumerKsiegiWieczystej = new KW_Wpis();
			NumerWpisu = new KW_Wpis();
		}
	}
}
