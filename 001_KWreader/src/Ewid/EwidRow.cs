/*
 * A table row held as a list of cell strings, with a " | "-joined text form and a quick check that
 * the row carries at least one real value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KW_reader.Ewid
{
    public class EwidRow:List<string>
    {
        public EwidRow(IEnumerable<string> collection):base(collection)
        {
        }
        public EwidRow()
        {
        }
        public override string ToString()
        {
            string s = "";
            foreach (var item in this)
            {
                if (s != "")
                    s += " | ";
                s += item ;
            }
            return s;
        }

        /// <summary>
        /// Empty strings count as values here, so ["NULL", ""] is valid, while ["NULL"] or a row
        /// with no cells is not.
        /// </summary>
        public bool isValid()  // wstępna walidacja rekordu
        {
            if (this.Count < 1)
                return false;
            foreach (var item in this)
            {
                if (item != null && item != "NULL")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
