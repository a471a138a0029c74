/*
 * Holds one numbered row of InnaOsobaPrawnaList. It has the same shape as
 * Dz_3_Podrubryka342TSkarbPanstwa, except that StanPrzejsciowy takes the place of RolaInstytucji.
 */
namespace KW_reader
{
	public class Dz_3_Podrubryka344InnaOsoba
	{

		public string Lp { get; set; }
		public KW_Wpis Nazwa { get; set; }
		public KW_Wpis Siedziba { get; set; }
		public KW_Wpis Regon { get; set; }
		public KW_Wpis StanPrzejsciowy { get; set; }
		public KW_Wpis KRS { get; set; }

		public Dz_3_Podrubryka344InnaOsoba()
		{
			Lp = "";
			Nazwa = new KW_Wpis();
			Siedziba = new KW_Wpis();
			Regon = new KW_Wpis();
			StanPrzejsciowy = new KW_Wpis();
			KRS = new KW_Wpis();
		}
	}
}
