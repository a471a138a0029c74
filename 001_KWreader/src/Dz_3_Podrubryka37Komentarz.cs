/*
 * List of Dz_3_Pole3701_KomentarzDoMigracji; the extra Add overload builds one item from two
 * KW_Wpis values.
 */
using System.Collections.Generic;

namespace KW_reader
{
	public class Dz_3_Podrubryka37Komentarz : List<Dz_3_Pole3701_KomentarzDoMigracji>
	{
		public void Add(KW_Wpis aWpis, KW_Wpis bOstatniNumer)
		{
			Add(new Dz_3_Pole3701_KomentarzDoMigracji(aWpis, bOstatniNumer));
		}
	}
}
