/*
 * Base for Dz2Uprawniony: five public list fields, one per Dz2 row type, initialised inline so
 * callers can append straight away. Dz2Uprawniony.ToString reads them in declaration order.
 */
using System.Collections.Generic;

namespace KW_reader
{
    public class PodrubrykiDzial2
    {
        public List<Dz2Udzial> UdzialList = new List<Dz2Udzial>();
        public List<Dz2SkarbPanstwa> SkarbPanstwaList = new List<Dz2SkarbPanstwa>();
        public List<Dz2JednostkaSamorzaduTerytorialnego> JednostkaSamorzaduList = new List<Dz2JednostkaSamorzaduTerytorialnego>();
        public List<Dz2InnaOsobaPrawna> InnaOsobaPrawnaList = new List<Dz2InnaOsobaPrawna>();
        public List<Dz2OsobaFizyczna> OsobaFizycznaList = new List<Dz2OsobaFizyczna>();
    }
}
