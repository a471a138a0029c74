/*
 * Ties one entry together from NumerWpisuRubryka, NapisRubryka and TrescWpisuRubryka, all created
 * by the constructor.
 */
using System;

namespace KW_reader
{
	public class Dz_3_WpisDzial
	{
		public Dz_3_NumerWpisu32 NumerWpisuRubryka { get; set; }
		public Dz_3_Napis33 NapisRubryka { get; set; }
		public Dz_3_TrescWpisu34 TrescWpisuRubryka { get; set; }
		public Dz_3_WpisDzial()
		{
			NumerWpisuRubryka = new Dz_3_NumerWpisu32();
			NapisRubryka = new Dz_3_Napis33();
			TrescWpisuRubryka = new Dz_3_TrescWpisu34();
		}
		/// <summary>
		/// Returns a fixed heading; it reads no field, so its value never depends on the entry's
		/// content.
		/// </summary>
		public string TrescDzialString
		{
			get
			{
				string tresc = "Wpis: Prawa, roszczenia";

				return tresc.Trim();
			}

		}
	}
}
