/*
 * Records field-level differences found by a comparison and exports them to a spreadsheet.
 * BladPorownaniaEwid is one difference held as nine strings, and BledyPorownaniaEwid groups
 * differences under a NumerKw and Typ and can split them by object number. ListaBledow gathers
 * groups and, in ExportToExcel, flattens them into one row per difference, each row starting with
 * its group's NumerKw. GetBledyHeader gives the column titles that match those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
namespace KW_reader._Dane
{
    /// <summary>
    /// One difference stored as plain strings with no parsing or checks; the constructor accepts
    /// null for any field.
    /// </summary>
    public class BladPorownaniaEwid
    {

        public string _NumerObiektu;
        public string _RodzajBledu;
        public string _Rubryka;
        public string _LpRubryka;
        public string _NazwaPola;
        public string _LpPola;
        public string _WartoscAktualna;
        public string _WartoscEwid;
        public string _GrupaRejestrowa;

        public BladPorownaniaEwid(string numerObiektu, string rodzajBledu, string rubryka, string lpRubryka,
                                   string nazwaPola, string lpPola, string wartoscAktualna, string wartoscEwid, string grupaRejestrowa)
        {
            _NumerObiektu = numerObiektu;
            _RodzajBledu = rodzajBledu;
            _Rubryka = rubryka;
            _LpRubryka = lpRubryka;
            _NazwaPola = nazwaPola;
            _LpPola = lpPola;
            _WartoscAktualna = wartoscAktualna;
            _WartoscEwid = wartoscEwid;
            _GrupaRejestrowa = grupaRejestrowa;
        }

        /// <summary>
        /// Joins the nine fields with ';' in constructor order; a null field becomes an empty
        /// piece, so an all-null difference gives eight semicolons.
        /// </summary>
        public override string ToString()
        {
            string s = "";

            s += _NumerObiektu;
            s += ";" + _RodzajBledu;
            s += ";" + _Rubryka;
            s += ";" + _LpRubryka;
            s += ";" + _NazwaPola;
            s += ";" + _LpPola;
            s += ";" + _WartoscAktualna;
            s += ";" + _WartoscEwid;
            s += ";" + _GrupaRejestrowa;
            return s;
        }
        /// <summary>
        /// Ten cells matching GetBledyHeader, each trimmed; the ?. operator keeps a null field as
        /// null instead of throwing.
        /// </summary>
        public List<string> ToRowList(string nrKw)
        {
            List<string> row = new List<string>(){ (nrKw!=null)?nrKw.Trim():null
                                                             ,_NumerObiektu?.Trim()    
                                                             ,_RodzajBledu?.Trim()   
                                                             ,_Rubryka?.Trim()
                                                             ,_LpRubryka?.Trim()  
                                                             ,_NazwaPola?.Trim()   
                                                             ,_LpPola?.Trim()        
                                                             ,_WartoscAktualna?.Trim() 
                                                             ,_WartoscEwid?.Trim()    
                                                             ,_GrupaRejestrowa?.Trim() };
            return row;
        }

        /// <summary>
        /// The same nine fields untrimmed, in GetHeader order, without the group number.
        /// </summary>
        public List<string> ToRowList()
        {
            List<string> row = new List<string>(){_NumerObiektu     
                                                 ,_RodzajBledu      
                                                 ,_Rubryka       
                                                 ,_LpRubryka      
                                                 ,_NazwaPola      
                                                 ,_LpPola         
                                                 ,_WartoscAktualna  
                                                 ,_WartoscEwid       
                                                 ,_GrupaRejestrowa};
            return row;
        }


        /// <summary>
        /// Titles are positional: ParamStary and ParamNowy label the _WartoscAktualna and
        /// _WartoscEwid columns.
        /// </summary>
        public static List<string> GetHeader()
        {
            List<string> row = new List<string>(){     "NumerObiektu"
                                                      ,"RodzajBledu"    
                                                      ,"Rubryka"
                                                      ,"LpRubryki"  
                                                      ,"NazwaPola"
                                                      ,"LpPola" 
                                                      ,"ParamStary"
                                                      ,"ParamNowy"
                                                      ,"GrupaRejestrowa" };
            return row;
        }

    }

    public class BledyPorownaniaEwid
    {
        public string NumerKw;
        public string Typ;
        public List<BladPorownaniaEwid> ListaBledow;
        /// <summary>
        /// Counts individual differences, not distinct objects.
        /// </summary>
        public int Count
        {
            get { return this.ListaBledow.Count; }
        }
        public BledyPorownaniaEwid(string numerKw, string typ)
        {
            NumerKw = numerKw;
            Typ = typ;

            ListaBledow = new List<BladPorownaniaEwid>();
        }

        /// <summary>
        /// Distinct object numbers after ToLower and Trim, so "A1 " and "a1" count once; every
        /// _NumerObiektu must be non-null. Pairs with getListaBledowByNrObiektu, which matches with
        /// the same normalization.
        /// </summary>
        public List<string> getListaNrObiektow()
        {

            return ListaBledow.Select(x => x._NumerObiektu.ToLower().Trim())
                .Distinct().ToList();

        }
        /// <summary>
        /// Returns a new list, so adding to or removing from it leaves ListaBledow unchanged;
        /// nrObiektu must not be null because it is normalized too.
        /// </summary>
        public List<BladPorownaniaEwid> getListaBledowByNrObiektu(string nrObiektu)
        {
            return ListaBledow.Where(x => x._NumerObiektu.ToLower().Trim() == nrObiektu.ToLower().Trim()).ToList();

        }


        public void AddBladPorownania(string numerObiektu, string rodzajBledu, string rubryka, string lpRubryki, string nazwaPola,
                                       string lpPola, string wartoscAktualna, string wartoscEwid, string grupaRejestrowa)
        {
            ListaBledow.Add(new BladPorownaniaEwid(numerObiektu, rodzajBledu, rubryka, lpRubryki, nazwaPola,
                                                  lpPola, wartoscAktualna, wartoscEwid, grupaRejestrowa));
        }
        public void AddBladPorownania(BladPorownaniaEwid blad)
        {
            ListaBledow.Add(blad);
        }
        public void AddRangeBladPorownania(List<BladPorownaniaEwid> bladList)
        {
            ListaBledow.AddRange(bladList);
        }
        /// <summary>
        /// List.Remove drops only the first match; BladPorownaniaEwid does not override Equals, so
        /// matching is by reference and an equal-looking copy is not removed.
        /// </summary>
        public void Remove(BladPorownaniaEwid blad)
        {
            ListaBledow.Remove(blad);
        }

        /// <summary>
        /// Titles for ToRowList(nrKw): NumerKw followed by the nine titles of BladPorownaniaEwid,
        /// ten in total.
        /// </summary>
        public static List<string> GetBledyHeader()
        {
            List<string> row = new List<string>();
            row.Add("NumerKw");
            row.AddRange(BladPorownaniaEwid.GetHeader());
            return row;
        }


        /// <summary>
        /// Optional heading lines for NumerKw and Typ, then one ';'-joined line per difference.
        /// </summary>
        public override string ToString()
        {
            string s = "";

            if (NumerKw != null)
                s += "Bledy dla kw: " + NumerKw + "\n";
            if (Typ != null)
                s += "Typ błędu: " + Typ + "\n";

            if (ListaBledow.Count > 0)
            {
                s = ListaBledow.Aggregate(s, (current, item) => current + (item + "\n"));
            }
                        
            return s;
        }       

           
      }

    /// <summary>
    /// Groups are held by reference, so one group added to two collections is shared by both.
    /// </summary>
    class ListaBledow
    {
        public List<BledyPorownaniaEwid> ListaBledowPorownania;

        public ListaBledow()
        {
            ListaBledowPorownania = new List<BledyPorownaniaEwid>();
        }

        public override string ToString()
        {
            return ListaBledowPorownania.Aggregate("ListaBledów:\n", (current, item) => current + (item + "\n"));
        }

        public void Add(BledyPorownaniaEwid bl)
        {
            ListaBledowPorownania.Add(bl);
        }
        public void Remove(BledyPorownaniaEwid bl)
        {
            ListaBledowPorownania.Remove(bl);
        }
        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the List indexer.
        /// </summary>
        public BledyPorownaniaEwid GetElem(int i)
        {
            return ListaBledowPorownania[i];
        }
        /// <summary>
        /// Appends every group of addList in order with no duplicate check; AppendList does exactly
        /// the same.
        /// </summary>
        public void JoinList(ListaBledow addList)
        {
            foreach (var un in addList.ListaBledowPorownania)
            {
                Add(un);
            }
        }

        public void AppendList(ListaBledow appendList)
        {
            foreach (var un in appendList.ListaBledowPorownania)
            {
                Add(un);
            }

        }

        /// <summary>
        /// The writer is created before the try block, so a failure in its constructor reaches the
        /// caller with no message. When IsSet is false no row is written and the cancel message is
        /// shown. An exception while writing is shown and logged, and SaveExcel in finally runs on
        /// every path once the writer exists, including cancel and error.
        /// </summary>
        public void ExportToExcel(string fileName = null)        
        {            
            ExcelWriter excel = new ExcelWriter(fileName,TypRaportu.RaportInny);
            try
            {
                if (excel.IsSet)
                {
                    foreach (var un in ListaBledowPorownania)
                    {

                        foreach (var b in un.ListaBledow)
                        {
                            // One row per difference with the group's NumerKw repeated in the
                            // first cell; two groups holding three and two differences give five
                            // rows.
                            var row = b.ToRowList(un.NumerKw);
                            excel.WriteRow(row);
                        }

                    }


                    MessageBox.Show("zapisano do pliku", "Zakończono", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("nie wybrano pliku", "Anulowano", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd:\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                AppTools.addLogError(e.Message);
            }
            finally
            {
                excel.SaveExcel();
            }
        }
        
    }
}
