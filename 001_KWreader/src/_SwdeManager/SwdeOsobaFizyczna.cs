/*
 * Holds a share string and a list of person strings; neither constructor creates the list, so
 * Osoby starts null.
 */
using System.Collections.Generic;

namespace KW_reader._SwdeManager
{
    class SwdeOsobaFizyczna
    {
        public string udzial;

        public List<string> Osoby;

        public SwdeOsobaFizyczna()
        {

        }

        public SwdeOsobaFizyczna(string swdeString)
        {
            // Every instance built through this constructor gets the whole share "1/1".
            udzial = "1/1";
        }

        public override string ToString()
        {
            return base.ToString();
        }


    }
}
