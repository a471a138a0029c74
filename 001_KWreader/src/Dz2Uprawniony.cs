/*
 * Builds a text block for Dz2Uprawniony by appending the ToString output of each item in the five
 * inherited lists after a fixed heading.
 */
using System.Linq;
namespace KW_reader
{
	public class Dz2Uprawniony : PodrubrykiDzial2
	{
		public override string ToString()
		{
			string tresc = "\nUprawniony: \n ";
			// The five Aggregate calls fix the output order, UdzialList first and
			// OsobaFizycznaList last. Items are joined with no separator, and empty lists add
			// nothing.
			tresc = UdzialList.Aggregate(tresc, (current, item) => (current + item.ToString()));
			tresc = SkarbPanstwaList.Aggregate(tresc, (current, item) => (current + item.ToString()));
			tresc = JednostkaSamorzaduList.Aggregate(tresc, (current, item) => (current + item.ToString()));
			tresc = InnaOsobaPrawnaList.Aggregate(tresc, (current, item) => (current + item.ToString()));
			tresc = OsobaFizycznaList.Aggregate(tresc, (current, item) => (current + item.ToString()));
			return tresc;
		}
	}
}
