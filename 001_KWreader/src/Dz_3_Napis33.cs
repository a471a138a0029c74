/*
 * Adds nothing to KW_Wpis; it only types Dz_3_WpisDzial.NapisRubryka.
 */
namespace KW_reader
{
	public class Dz_3_Napis33 : KW_Wpis
	{

	}
}
