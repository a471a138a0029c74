/*
 * Holds one numbered row of JednostkaSamorzaduTerytorialnegoList. Nazwa, Siedziba and Regon each
 * have an Uprawnionego counterpart, giving two parallel sets of three KW_Wpis fields.
 */
namespace KW_reader
{
	public class Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego
	{
		public string Lp { get; set; }
		public KW_Wpis Nazwa { get; set; }
		public KW_Wpis Siedziba { get; set; }
		public KW_Wpis Regon { get; set; }
		public KW_Wpis NazwaUprawnionego { get; set; }
		public KW_Wpis SiedzibaUprawnionego { get; set; }
		public KW_Wpis RegonUprawnionego { get; set; }

		/// <summary>
		/// Lp starts as empty text and each KW_Wpis as an empty instance, never null.
		/// </summary>
		public Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego()
		{
			Lp = "";
			Nazwa = new KW_Wpis();
			Siedziba = new KW_Wpis();
			Regon = new KW_Wpis();
			NazwaUprawnionego = new KW_Wpis();
			SiedzibaUprawnionego = new KW_Wpis();
			RegonUprawnionego = new KW_Wpis();
		}
	}
}
