/*
 * Declares an enum of report kinds, numbered from zero.
 */
namespace KW_reader._Dane
{
    enum TypRaportu
    {
        RaportZwykly,
        RaportDzialki,
        RaportBudynki,
        RaportLokale,
        RaportInny,
        /// <summary>
        /// Last member, so its underlying int value is 5.
        /// </summary>
        RaportDzialkiWithObr
    }
}
