/*
 * Gathers the content held by Dz_3_WpisDzial.TrescWpisuRubryka: one Dz_3_Podrubryka341Tresc as
 * TrescPrawa, then five typed lists, one for each row class from Dz_3_Podrubryka342TSkarbPanstwa
 * to Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci. Each row class carries its own Lp text.
 */
using System.Collections.Generic;

namespace KW_reader
{
	public class Dz_3_TrescWpisu34
	{
		public Dz_3_Podrubryka341Tresc TrescPrawa { get; set; }
		public List<Dz_3_Podrubryka342TSkarbPanstwa> SkarbPanstwaList { get; set; }
		public List<Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego>
				JednostkaSamorzaduTerytorialnegoList
		{ get; set; }
		public List<Dz_3_Podrubryka344InnaOsoba> InnaOsobaPrawnaList { get; set; }
		public List<Dz_3_Podrubryka345TrescOsobaFizyczna> OsobaFizycznaList { get; set; }
		public List<Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci> WskazanieInnejNieruchomosciList { get; set; }
		/// <summary>
		/// All six properties start non-null and every list starts empty, so a reader can add rows
		/// at once and consumers can iterate without null checks.
		/// </summary>
		public Dz_3_TrescWpisu34()
		{
			TrescPrawa = new Dz_3_Podrubryka341Tresc();
			SkarbPanstwaList = new List<Dz_3_Podrubryka342TSkarbPanstwa>();
			JednostkaSamorzaduTerytorialnegoList = new List<Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego>();
			InnaOsobaPrawnaList = new List<Dz_3_Podrubryka344InnaOsoba>();
			OsobaFizycznaList = new List<Dz_3_Podrubryka345TrescOsobaFizyczna>();
			WskazanieInnejNieruchomosciList = new List<Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci>();
		}
	}
}
