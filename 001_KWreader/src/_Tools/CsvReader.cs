/*
 * Declares the CsvReader class, which has no members.
 */
using System.Windows.Forms;

namespace KW_reader._Tools
{
    class CsvReader
    {
    }
}
