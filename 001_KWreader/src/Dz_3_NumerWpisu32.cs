/*
 * Adds no members to KW_Wpis; it only types Dz_3_WpisDzial.NumerWpisuRubryka.
 */
namespace KW_reader
{
	public class Dz_3_NumerWpisu32 : KW_Wpis
	{
	}
}
