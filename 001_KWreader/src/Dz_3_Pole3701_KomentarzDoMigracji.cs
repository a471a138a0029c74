/*
 * Pairs two KW_Wpis values, A_Wpis and B_OstatniNumer; the parameterless constructor creates empty
 * ones.
 */
namespace KW_reader
{
	public class Dz_3_Pole3701_KomentarzDoMigracji
	{
		public KW_Wpis A_Wpis { get; set; }
		public KW_Wpis B_OstatniNumer { get; set; }

		public Dz_3_Pole3701_KomentarzDoMigracji()
		{
			A_Wpis = new KW_Wpis();
			B_OstatniNumer = new KW_Wpis();
		}
		/// <summary>
		/// Stores the given references as passed, so a null argument leaves that property null.
		/// </summary>
		public Dz_3_Pole3701_KomentarzDoMigracji(KW_Wpis aWpis, KW_Wpis bOstatniNumer)
		{
			A_Wpis = aWpis;
			B_OstatniNumer = bOstatniNumer;
		}

	}
}
