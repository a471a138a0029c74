/*
 * Holds one numbered row of WskazanieInnejNieruchomosciList: Lp text plus NumerKsiegi and
 * InneInformacje, both starting as empty KW_Wpis instances.
 */
namespace KW_reader
{
	public class Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci
	{
		public string Lp { get; set; }
		public KW_Wpis NumerKsiegi { get; set; }
		public KW_Wpis InneInformacje { get; set; }
		public Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci()
		{
			Lp = "";
			NumerKsiegi = new KW_Wpis();
			InneInformacje = new KW_Wpis();
		}
	}
}
