/*
 * Reads the ownership section ("Dział II Własność") of an extract saved as Dzial_2.html and
 * compares its owners with owner text from other records, returning lists of comparison errors.
 * The constructor runs Parse, which walks every table cell in order, remembers the last recognized
 * heading and passes each cell to a parser that fills an in-progress record until its final label,
 * then files it under the main section, UzytkownikWieczysty (2.4) or Uprawniony (2.5). Parse then
 * merges all shares into UdzialListAll, which every GetBledy* method walks after checking
 * non-person owners. Owners become text in three shapes, for the Ewid, EwOpis and SwdeManager
 * checks, and are matched by case-folded substring tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using KW_reader;

namespace KW_reader
{
    /// <summary>
    /// Holds the parsed section. The main-section lists (UdzialList, SkarbPanstwaList,
    /// JednostkaSamorzaduList, InnaOsobaPrawnaList, OsobaFizycznaList) are not declared here and
    /// come from PodrubrykiDzial2. The two nested holders use the same list names for sections 2.4
    /// and 2.5, which lets every builder below handle each section through the same call.
    /// </summary>
    public class KwDzial2 : PodrubrykiDzial2
    {
        /// <summary>
        /// Built by plain concatenation with a backslash, so a folder that already ends in a
        /// separator gives a doubled one in the path.
        /// </summary>
        private readonly String _filePath;


        /// <summary>
        /// Records read under "Rubryka 2.3"; each one is added only when its "5. Numer lokalu" cell
        /// has been read.
        /// </summary>
        public List<Dz2WlascicielWyodrebnionegoLokalu> WlascicielWyodrebnionegoLokaluList =
            new List<Dz2WlascicielWyodrebnionegoLokalu>();

        /// <summary>
        /// Section 2.4 holder: gets Napis from 2.4.1 and the shares and owners from 2.4.2 to 2.4.6,
        /// in lists named like the main section's.
        /// </summary>
        public Dz2UzytkownikWieczysty UzytkownikWieczysty = new Dz2UzytkownikWieczysty();
        /// <summary>
        /// Section 2.5 holder: gets the shares and owners read under 2.5.1 to 2.5.5.
        /// </summary>
        public Dz2Uprawniony Uprawniony = new Dz2Uprawniony();

        public List<Dz2WlascicielWyodrebnionegoLokalu> WlascicielWyodrebnionegoLokalu 
            = new List<Dz2WlascicielWyodrebnionegoLokalu>();

        /// <summary>
        /// Shares from all three sections, built at the end of Parse. The owner checks go through
        /// this list, and each share's owners are looked up in its own section.
        /// </summary>
        private List<Dz2Udzial> UdzialListAll = new List<Dz2Udzial>();

        /// <summary>
        /// This field and the five below hold the record being built by the Parse* methods. Each is
        /// created on first use, filled label by label, added to a section list when its last label
        /// arrives, then replaced by a new instance. One instance serves all three sections, so a
        /// record is filed under whatever heading is current when its last field is read, and a
        /// record whose last label never appears is never filed; its fields are carried into the
        /// next record of that kind.
        /// </summary>
        private Dz2Udzial _tmpUdzial;
        private Dz2SkarbPanstwa _tmpSkarbPanstwa;
        private Dz2JednostkaSamorzaduTerytorialnego _tmpJednostkaSamorzaduTerytorialnego;
        private Dz2InnaOsobaPrawna _tmpInnaOsobaPrawna;
        private Dz2OsobaFizyczna _tmpOsobaFizyczna;
        private Dz2WlascicielWyodrebnionegoLokalu _tmpWlascicielWyodrebnionegoLokalu;


        /// <summary>
        /// Parsing happens here, so the object is complete, or partly filled after a failure,
        /// before any GetBledy* call.
        /// </summary>
        public KwDzial2(String pathFolder)
        {
            _filePath = pathFolder + "\\Dzial_2.html";


            // Any exception is swallowed after the file path is appended as one line to bledy.txt
            // in the current working directory. The lists keep what was read before the failure,
            // but UdzialListAll is filled only at the very end of Parse, so it stays empty: the
            // share-based person checks then see no shares, while the non-person checks still run
            // on the partial lists.
            try
            {
                Parse();
            }
            catch (Exception)
            {
                using (var file = new StreamWriter("bledy.txt", true))
                {
                    file.WriteLine(_filePath);
                }
                //zapisac zsnalezione bledy ale normalnie te pliki powinny byc wygenerwane poprawnie
            }
        }


        /// <summary>
        /// Compares owners with the descriptive owner text and returns one error per entry not
        /// found, keyed by the plot number. Non-person owners are checked first, one entry per
        /// share pointer. Then, for each share in UdzialListAll, every natural person of that
        /// share's section who points at it is checked alone as "size + person", never joined with
        /// co-owners. An empty list means every entry was found.
        /// </summary>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieliEwOpis(string EwOpisWlasciciel, Dz_1.Dz1Dzialka kwDzialka, string grupaRejestrowa)
        {
            var errorlist = new List<_Dane.BladPorownaniaEwid>();

            // A pointer that matches no share produces an empty string, and IsWlascicielInEwOpis
            // finds an empty string in any text, so such an owner never raises an error here.
            foreach (var wlasciciel in ListaWlascicieliPojedynczychEWopis())
            {
                if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                }
            }


            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                // Keeps only the persons whose share pointers name this share's number.
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                var tmpStringList = new List<string>();
                // Lp is text, so the ordering is by string: "10" sorts before "2". The order only
                // decides the order of errors, since each string is checked on its own.
                tmpStringList = tmpList.OrderBy(x => x.Lp)
                    .Select(x => itemUdzial.WielkoscUdzialu + " "  + x.ToEWOpisFormat()).ToList();

                // No person points at this share, e.g. a share held only by an institution, which
                // the first loop has already covered.
                if (tmpStringList.Count == 0)
                {
                    continue;
                }

                foreach (var wlasciciel in tmpStringList)
                {
                    if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                    }
                }
            }

            return errorlist;
        }


        /// <summary>
        /// Same two passes as the plot overload; errors are keyed by the apartment's Lp instead of
        /// a plot number.
        /// </summary>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieliEwOpis(string EwOpisWlasciciel, Dz_1.Dz1Lokal kwLokal, string grupaRejestrowa)
        {
            var errorlist = new List<_Dane.BladPorownaniaEwid>();

            foreach (var wlasciciel in ListaWlascicieliPojedynczychEWopis())
            {
                if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                }
            }



            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                var tmpStringList = new List<string>();
                tmpStringList = tmpList.OrderBy(x => x.Lp)
                    .Select(x => itemUdzial.WielkoscUdzialu + " "  + x.ToEWOpisFormat()).ToList();

                if (tmpStringList.Count == 0)
                {
                    continue;
                }
                foreach (var wlasciciel in tmpStringList)
                {
                    if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                    }
                }
            }

            return errorlist;
        }

        /// <summary>
        /// Same two passes as the plot overload; errors are keyed by the building's Lp.
        /// </summary>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieliEwOpis(string EwOpisWlasciciel, Dz_1.Dz1Budynek kwBudynek, string grupaRejestrowa)
        {
            var errorlist = new List<_Dane.BladPorownaniaEwid>();

            foreach (var wlasciciel in ListaWlascicieliPojedynczychEWopis())
            {
                if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                }
            }


            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                var tmpStringList = new List<string>();
                tmpStringList = tmpList.OrderBy(x => x.Lp)
                    .Select(x => itemUdzial.WielkoscUdzialu + " "  + x.ToEWOpisFormat()).ToList();

                if (tmpStringList.Count == 0)
                {
                    continue;
                }

                foreach (var wlasciciel in tmpStringList)
                {
                    if (!IsWlascicielInEwOpis(wlasciciel, EwOpisWlasciciel))
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", wlasciciel, EwOpisWlasciciel, grupaRejestrowa));
                    }
                }
            }

            return errorlist;
        }

        /// <summary>
        /// Non-person owners from the main section, 2.4 and 2.5, in the descriptive format, one
        /// owner an entry. Natural persons are handled separately by the callers.
        /// </summary>
        public List<string> ListaWlascicieliPojedynczychEWopis()
        {
            var tmp = new List<string>();

            // Order is main section, then 2.4, then 2.5, and within each the treasury,
            // local-government and other legal entities. Each kind is paired with its own
            // section's shares, so a pointer is resolved only against that section's share
            // numbers.
            tmp.AddRange(createCompareStringEwOpis(SkarbPanstwaList, UdzialList));
            tmp.AddRange(createCompareStringEwOpis(JednostkaSamorzaduList, UdzialList));
            tmp.AddRange(createCompareStringEwOpis(InnaOsobaPrawnaList, UdzialList));

            tmp.AddRange(createCompareStringEwOpis(UzytkownikWieczysty.SkarbPanstwaList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwOpis(UzytkownikWieczysty.JednostkaSamorzaduList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwOpis(UzytkownikWieczysty.InnaOsobaPrawnaList, UzytkownikWieczysty.UdzialList));

            tmp.AddRange(createCompareStringEwOpis(Uprawniony.SkarbPanstwaList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwOpis(Uprawniony.JednostkaSamorzaduList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwOpis(Uprawniony.InnaOsobaPrawnaList, Uprawniony.UdzialList));

            return tmp;
        }


        /// <summary>
        /// For each entity and each of its share pointers, adds one entry built from the shares
        /// whose NumerUdzialuWPrawie equals the pointer's Value. Aggregate puts each new match in
        /// front: one match "1/2" with name N gives "1/2 N ", two matches "a" then "b" give "b N a
        /// N ", and no match gives "". Unlike the Ewid builders there is no " ; " terminator.
        /// </summary>
        private IEnumerable<string> createCompareStringEwOpis(
            List<Dz2SkarbPanstwa> skarbPanstwaList, List<Dz2Udzial> udzialListAll)
        {
            var tmp = new List<string>();

            foreach (var item in skarbPanstwaList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                        udzialListAll
                            .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                            .Select(x => x.WielkoscUdzialu)
                            .Aggregate("", (temp, next) => (next + " " + item.Nazwa+ " " + temp)));
                }
            }
            return tmp;
        }


        /// <summary>
        /// Same construction as the treasury overload, for other legal entities and units.
        /// </summary>
        private IEnumerable<string> createCompareStringEwOpis(
            List<Dz2InnaOsobaPrawna> innaOsobaPrawnaList,
            List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var item in innaOsobaPrawnaList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                        udzialList
                            .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                            .Select(x => x.WielkoscUdzialu)
                            .Aggregate("", (temp, next) => (next + " " + item.Nazwa+ " " + temp)));
                }
            }
            return tmp;
        }

        /// <summary>
        /// Same construction as the treasury overload, for local-government units.
        /// </summary>
        private IEnumerable<string> createCompareStringEwOpis(
           List<Dz2JednostkaSamorzaduTerytorialnego> jednostkaSamorzaduList,
            List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var item in jednostkaSamorzaduList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                        udzialList
                            .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                            .Select(x => x.WielkoscUdzialu)
                            .Aggregate("", (temp, next) => (next + " " + item.Nazwa+ " " + temp)));
                }
            }
            return tmp;
        }



        /// <summary>
        /// Returns true at the first piece of the descriptive text, split on '#' and ';', that
        /// contains the owner string, once both sides have double spaces replaced, are upper-cased
        /// and trimmed. The replacement is one pass, so four spaces become two, not one: "A    B"
        /// turns into "A  B". A null descriptive text throws at the Split.
        /// </summary>
        private bool IsWlascicielInEwOpis(string wlasciciel, string EwopisWlasciciel )
        {
            var ewidWlasciciel = EwopisWlasciciel.Split(new Char[] {'#', ';'}).ToList();

            foreach (var item in ewidWlasciciel)
            {
                if (item.Replace("  ", " ").ToUpper().Trim().Contains(wlasciciel.Replace("  ", " ").ToUpper().Trim()))
                {
                    return true;
                }
            }

            return false;
        }





        /// <summary>
        /// Przygotowuje liste wlasciciela do porodnania i wyszukiwania bledow znaleziony w programie Swde_Manager
        /// </summary>
        /// <returns></returns>
        public List<string> ListaWlascicieliPojedynczych()
        {
            var tmp = new List<string>();

            // Entries have the form "size name ; ", one per share pointer, in the same section and
            // kind order as ListaWlascicieliPojedynczychEWopis; natural persons are not in this
            // list.
            tmp.AddRange(createCompareStringEwid(SkarbPanstwaList, UdzialList));
            tmp.AddRange(createCompareStringEwid(JednostkaSamorzaduList, UdzialList));
            tmp.AddRange(createCompareStringEwid(InnaOsobaPrawnaList, UdzialList));

            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.SkarbPanstwaList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.JednostkaSamorzaduList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.InnaOsobaPrawnaList, UzytkownikWieczysty.UdzialList));

            tmp.AddRange(createCompareStringEwid(Uprawniony.SkarbPanstwaList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwid(Uprawniony.JednostkaSamorzaduList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwid(Uprawniony.InnaOsobaPrawnaList, Uprawniony.UdzialList));

            return tmp;
        }


        /// <summary>
        /// Natural persons of all three sections in the Ewid format. A share held by two or more
        /// persons contributes two entries, joined in ascending and in descending Lp order, so
        /// either order of co-owners can be matched.
        /// </summary>
        public List<string> ListaWlascicieliOsobFizycznych()
        {
            var tmp = new List<string>();
            tmp.AddRange(createCompareStringEwid(OsobaFizycznaList, UdzialList));
            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.OsobaFizycznaList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwid(Uprawniony.OsobaFizycznaList, Uprawniony.UdzialList));
            return tmp;
        }

        /// <summary>
        /// The non-person owner objects themselves, as object, in the same section and kind order
        /// as the string lists.
        /// </summary>
        public List<object> ListaWlascicieliNiefizycznych()
        {
            var tmp = new List<object>();

            tmp.AddRange(SkarbPanstwaList);
            tmp.AddRange(JednostkaSamorzaduList);
            tmp.AddRange(InnaOsobaPrawnaList);

            tmp.AddRange(UzytkownikWieczysty.SkarbPanstwaList);
            tmp.AddRange(UzytkownikWieczysty.JednostkaSamorzaduList);
            tmp.AddRange(UzytkownikWieczysty.InnaOsobaPrawnaList);

            tmp.AddRange(Uprawniony.SkarbPanstwaList);
            tmp.AddRange(Uprawniony.JednostkaSamorzaduList);
            tmp.AddRange(Uprawniony.InnaOsobaPrawnaList);
            return tmp;
        }

          /// <summary>
          /// Every natural person, main section first, then 2.4, then 2.5, without filtering by
          /// share and without removing duplicates.
          /// </summary>
          public List<Dz2OsobaFizyczna> ListaOsobFizycznychKW()
        {
            var tmp = new List<Dz2OsobaFizyczna>();


            tmp.AddRange(OsobaFizycznaList);
            tmp.AddRange(UzytkownikWieczysty.OsobaFizycznaList);
            tmp.AddRange(Uprawniony.OsobaFizycznaList);

            return tmp;
        }

        /// <summary>
        /// The natural persons of the section (main, 2.4 or 2.5) that holds the share, since each
        /// section numbers its shares from 1.
        /// </summary>
        private List<Dz2OsobaFizyczna> ListaOsobFizycznychKW(Dz2Udzial udzial)
        {
            // Contains compares with the share type's Equals; a share found in neither nested
            // section falls through to the main section's persons.
            if (UzytkownikWieczysty.UdzialList.Contains(udzial)) return UzytkownikWieczysty.OsobaFizycznaList;
            if (Uprawniony.UdzialList.Contains(udzial)) return Uprawniony.OsobaFizycznaList;
            return OsobaFizycznaList;
        }

        /// <summary>
        /// Builds per section, in the order main, 2.4, 2.5: the non-person entries in the Ewid
        /// format, then the persons through createCompareStringPojedynczo, which emits only the
        /// ascending join so each share appears once.
        /// </summary>
        public List<string> listaWlascicieliToCompareTylkoPojedynczo()
        {
            var tmp = new List<string>();


            tmp.AddRange(createCompareStringEwid(SkarbPanstwaList, UdzialList));
            tmp.AddRange(createCompareStringEwid(JednostkaSamorzaduList, UdzialList));
            tmp.AddRange(createCompareStringEwid(InnaOsobaPrawnaList, UdzialList));
            tmp.AddRange(createCompareStringPojedynczo(OsobaFizycznaList, UdzialList));

            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.SkarbPanstwaList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.JednostkaSamorzaduList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringEwid(UzytkownikWieczysty.InnaOsobaPrawnaList, UzytkownikWieczysty.UdzialList));
            tmp.AddRange(createCompareStringPojedynczo(UzytkownikWieczysty.OsobaFizycznaList, UzytkownikWieczysty.UdzialList));

            tmp.AddRange(createCompareStringEwid(Uprawniony.SkarbPanstwaList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwid(Uprawniony.JednostkaSamorzaduList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringEwid(Uprawniony.InnaOsobaPrawnaList, Uprawniony.UdzialList));
            tmp.AddRange(createCompareStringPojedynczo(Uprawniony.OsobaFizycznaList, Uprawniony.UdzialList));

            return tmp;
        }

        /// <summary>
        /// The export's owner list: the same entries as listaWlascicieliToCompareTylkoPojedynczo.
        /// </summary>
        public List<string> listaWlascicieli()
        {
            return listaWlascicieliToCompareTylkoPojedynczo();
        }

        private IEnumerable<string> createCompareString(
            List<Dz2WlascicielWyodrebnionegoLokalu> wlascicielWyodrebnionegoLokaluList, List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            return tmp;
        }




        /// <summary>
        /// For each share, takes the persons whose pointers name its number. Persons with Lp "1"
        /// and "2" on share "1/2" give "1/2 P1 oraz P2 ; " and "1/2 P2 oraz P1 ; ", where Pn is
        /// that person's ToEwidFormat text; one person gives "1/2 P1 ; "; no person gives nothing
        /// for that share.
        /// </summary>
        private IEnumerable<string> createCompareStringEwid(List<Dz2OsobaFizyczna> osobaFizycznaList,
            List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var itemUdzial in udzialList)
            {
               var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = osobaFizycznaList.Where(x=>x.isInListaWskazan(nrwypraw)).ToList();
                // Both orders are produced because a plain substring search only matches co-owners
                // listed in the same order as the database text.
                if (tmpList.Count > 1)
                {
        
                    tmp.Add(
                        itemUdzial.WielkoscUdzialu + " " + 
                        tmpList.OrderBy(x=>x.Lp)
                        .Select(x=>x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz "+nextItem) + " ; ");

                    tmp.Add(
                       itemUdzial.WielkoscUdzialu + " " +
                       tmpList.OrderByDescending(x => x.Lp)
                       .Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz "+nextItem) + " ; ");
                    
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        tmp.Add(itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() +
                            " ; ");
                    }
                  
                }
            }



            return tmp;
        }

        /// <summary>
        /// Same as the person overload of createCompareStringEwid, but a group gives only its
        /// ascending-Lp join, e.g. "1/2 P1 oraz P2 ; ".
        /// </summary>
        private IEnumerable<string> createCompareStringPojedynczo(
            List<Dz2OsobaFizyczna> osobaFizycznaList, List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var itemUdzial in udzialList)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = osobaFizycznaList.Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                if (tmpList.Count > 1)
                {

                    tmp.Add(
                        itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderBy(x => x.Lp)
                        .Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ");

                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        tmp.Add(itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() +
                            " ; ");
                    }

                }
            }



            return tmp;
        }

        /// <summary>
        /// Like the EwOpis builder, but each name is followed by " ; ": one match "1/1" with name N
        /// gives "1/1 N ; ". The Ewid and SwdeManager checks strip the ';' again before searching.
        /// </summary>
        private IEnumerable<string> createCompareStringEwid(
            List<Dz2InnaOsobaPrawna> innaOsobaPrawnaList, List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var item in innaOsobaPrawnaList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                                              udzialList
                                                  .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                                                  .Select(x => x.WielkoscUdzialu)
                                                  .Aggregate("", (temp, next) => next + " " + item.Nazwa + " ; " + temp));
                }
            }
            return tmp;
        }

        /// <summary>
        /// Same construction as the other-legal-entity overload, for local-government units.
        /// </summary>
        private IEnumerable<string> createCompareStringEwid(
            List<Dz2JednostkaSamorzaduTerytorialnego> jednostkaSamorzaduList, List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var item in jednostkaSamorzaduList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                        udzialList
                            .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                            .Select(x => x.WielkoscUdzialu)
                            .Aggregate("", (temp, next) => next + " "+ item.Nazwa + " ; " + temp));
                }
            }
            return tmp;
        }

        /// <summary>
        /// Same construction as the other-legal-entity overload, for treasury entries.
        /// </summary>
        private IEnumerable<string> createCompareStringEwid(
            List<Dz2SkarbPanstwa> skarbPanstwaList, List<Dz2Udzial> udzialList)
        {
            var tmp = new List<string>();

            foreach (var item in skarbPanstwaList)
            {
                foreach (var itemWskazanie in item.ListaWskazanUdzialow)
                {
                    tmp.Add(
                        udzialList
                            .Where(x => x.NumerUdzialuWPrawie == itemWskazanie.Value)
                            .Select(x => x.WielkoscUdzialu)
                            .Aggregate("", (temp, next) => next + " " + item.Nazwa + " ; " + temp));
                }
            }
            return tmp;
        }

        /// <summary>
        /// Loads the file as UTF-8, collects every td cell and walks them in document order, with
        /// rubryka holding the last recognized heading. The first switch only updates rubryka; the
        /// second hands the same cell to the parser for that heading. Cells before the first known
        /// heading are ignored, as are cells after "Rubryka 2.6 - Podstawa nabycia", which sets
        /// rubryka but has no parser. Any other cell, including an unlisted heading, leaves rubryka
        /// unchanged.
        /// </summary>
        private void Parse()
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            // A missing file is not treated as an error: the lists and UdzialListAll stay empty,
            // and every GetBledy* method then returns an empty list.
            if (File.Exists(_filePath))
            {
                doc.Load(_filePath, Encoding.UTF8);

                // SelectNodes returns null when nothing matches; the early return also skips the
                // merge into UdzialListAll.
                HtmlAgilityPack.HtmlNodeCollection listRow = doc.DocumentNode.SelectNodes("//td");
                string rubryka = "";
                if (listRow == null)
                    return;

                foreach (var item in listRow)
                {
                    // Headings are matched on their whole trimmed text, so a heading with other
                    // wording or spacing is not recognized and the previous one stays in force.
                    switch (item.InnerText.Trim())
                    {
                        case "Podrubryka 2.2.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.2.1 - Udział":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.2.2 - Skarb Państwa":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.2.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.2.5 - Osoba fizyczna":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Rubryka 2.3 - Właściciel wyodrębnionego lokalu":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.1 - Napis":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.2 - Udział":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.3 - Skarb Państwa":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.4 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.5 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.4.6 - Osoba fizyczna":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Rubryka 2.5 - Uprawniony":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.5.1 - Udział":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.5.2 - Skarb Państwa":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.5.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.5.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Podrubryka 2.5.5 - Osoba fizyczna":
                            rubryka = item.InnerText.Trim();
                            break;
                        case "Rubryka 2.6 - Podstawa nabycia":
                            rubryka = item.InnerText.Trim();
                            break;
                    }


                    // The heading cell itself reaches its own parser here; the parsers ignore it
                    // because it matches none of their field labels.
                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.1 - Udział":
                            ParseUdzial(item, rubryka);
                            break;
                        case "Podrubryka 2.2.2 - Skarb Państwa":
                            ParseSkarbPanstwa(item, rubryka);
                            break;
                        case "Podrubryka 2.2.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            ParseJednostkaSamorzadu(item, rubryka);
                            break;
                        case "Podrubryka 2.2.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            ParseInnaOsobaPrawna(item, rubryka);
                            break;
                        case "Podrubryka 2.2.5 - Osoba fizyczna":
                            ParseOsobaFizyczna(item, rubryka);
                            break;
                        case "Rubryka 2.3 - Właściciel wyodrębnionego lokalu":
                            ParseWlascicielLokalu(item, rubryka);
                            break;
                        case "Podrubryka 2.4.1 - Napis":
                            ParseUzytkownikWieczystyNapis(item);
                            break;
                        case "Podrubryka 2.4.2 - Udział":
                            ParseUdzial(item, rubryka);
                            break;
                        case "Podrubryka 2.4.3 - Skarb Państwa":
                            ParseSkarbPanstwa(item, rubryka);
                            break;
                        case "Podrubryka 2.4.4 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            ParseJednostkaSamorzadu(item, rubryka);
                            break;
                        case "Podrubryka 2.4.5 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            ParseInnaOsobaPrawna(item, rubryka);
                            break;
                        case "Podrubryka 2.4.6 - Osoba fizyczna":
                            ParseOsobaFizyczna(item, rubryka);
                            break;
                        case "Rubryka 2.5 - Uprawniony":
                            // Rubryka 2.5 reuses the apartment-owner parser.
                            // ParseWlascicielLokalu then files those records in
                            // WlascicielWyodrebnionegoLokalu rather than in
                            // WlascicielWyodrebnionegoLokaluList.
                            ParseWlascicielLokalu(item, rubryka);
                            break;
                        case "Podrubryka 2.5.1 - Udział":
                            ParseUdzial(item, rubryka);
                            break;
                        case "Podrubryka 2.5.2 - Skarb Państwa":
                            ParseSkarbPanstwa(item, rubryka);
                            break;
                        case "Podrubryka 2.5.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            ParseJednostkaSamorzadu(item, rubryka);
                            break;
                        case "Podrubryka 2.5.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            ParseInnaOsobaPrawna(item, rubryka);
                            break;
                        case "Podrubryka 2.5.5 - Osoba fizyczna":
                            ParseOsobaFizyczna(item, rubryka);
                            break;
                    }
                }

                // Merged in main, 2.4, 2.5 order after all cells are read. AddRange copies
                // references, so these are the same share objects as in the section lists, which
                // lets ListaOsobFizycznychKW find a share's section with Contains.
                UdzialListAll.AddRange(UdzialList);
                UdzialListAll.AddRange(UzytkownikWieczysty.UdzialList);
                UdzialListAll.AddRange(Uprawniony.UdzialList);
            }
        }

        /// <summary>
        /// Splits the database text on ';' and returns true at the first fragment that passes
        /// either test. The first test looks for the owner string, with ';' removed, upper-cased
        /// and trimmed, inside the upper-cased fragment: "1/1 N ; " becomes "1/1 N" and matches a
        /// fragment " 1/1 n, address". The second test runs only when both texts contain "oraz".
        /// </summary>
        private Boolean IsWlascicielInEwid(string wlasciciel, string ewidWladajacy)
        {
            var ewidWlasciciel = ewidWladajacy.Split(new Char[] { ';' }).ToList();


            foreach (var item in ewidWlasciciel)
            {
                if (item.ToUpper().Trim().Contains(wlasciciel.Replace(";", string.Empty).ToUpper().Trim()))
                {
                    return true;
                }

                // sprawdzam warunek gdy mamy podobny zapis
                if (wlasciciel.ToLower().Trim().Contains("oraz") && item.ToLower().Trim().Contains("oraz"))
                {
                    try
                    {
                        // Both sides are split on "oraz" with empty parts dropped; only the first
                        // two parts are compared, so a third co-owner is not checked. The pair
                        // passes when the database parts contain the owner parts in the same or in
                        // swapped order. The owner parts are not trimmed, so their surrounding
                        // spaces must also be present in the database text.
                        var kw =
                            wlasciciel.ToLower()
                                .Trim()
                                .Split(new[] { "oraz" }, StringSplitOptions.RemoveEmptyEntries);
                        var ewid =
                            item.ToLower().Trim().Split(new[] { "oraz" }, StringSplitOptions.RemoveEmptyEntries);
                        if (kw.Length > 1 && ewid.Length > 1)
                        {
                            if (ewid[0].Trim().ToLower().Contains(kw[0].ToLower()))
                            {
                                if (ewid[1].Trim().ToLower().Contains(kw[1].ToLower()))
                                {
                                    return true;
                                }

                            }
                            else if (ewid[1].Trim().ToLower().Contains(kw[0].ToLower()))
                            {
                                if (ewid[0].Trim().ToLower().Contains(kw[1].ToLower()))
                                {
                                    return true;
                                }

                            }
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Turns the KW string into owner entries and the database text into blocks that follow
        /// each "UDZIAŁ" marker. With two or more entries, the first block containing the share
        /// size decides: true only if every entry occurs in the whole database text, not just in
        /// that block, and false when no block holds the size. With one entry or none, a trimmed,
        /// upper-cased substring test on the whole text decides.
        /// </summary>
        private Boolean IsWlascicielInSwde(string wlascicielKW, string swdeWladajacy)
        {
            string swdeUdzial = "";


            var listwlascicieliKW = createListSwdeUsersFromSwdeManagerUserString(wlascicielKW, ref swdeUdzial);
            var listFullFromSwde = createListSwdeUsersFromFullSwdeManagerUserString(swdeWladajacy);

            // For "1/2 Małż.: P1\nP2\n" the entries are "1/2  P1" (with two spaces) and "P2", and
            // the share is "1/2", so the first block containing "1/2" is used and both entries
            // must occur somewhere in the text.
            if (listwlascicieliKW.Count > 1)
            {
                foreach (var item in listFullFromSwde)
                {
                    // swdeUdzial stays "" when the KW string has no "Małż.:" marker line, and
                    // every block contains "", so the first block is then the one used.
                    if (!item.ToUpper().Contains(swdeUdzial.ToUpper()))
                    {
                        continue;
                        //jezeli nie ma udzialu to znaczy idziemy dalej szukamy
                    }
                    foreach (var wlascicielKw in listwlascicieliKW)
                    {
                        if (!swdeWladajacy.ToUpper().Contains(wlascicielKw.ToUpper()))
                        {
                            return false;
                        }
                    }
                    //w przypadku kiedy wszyscy wlasciciele sa tutaj czyli
                    return true;
                }
                //nie ma takiego czlonka z danym udzialem czyli 
                return false;
            }
            else
            {
                if (swdeWladajacy.ToUpper().Trim().Contains(wlascicielKW.ToUpper().Trim()))
                {

                    return true;
                }

            }

            return false;
        }


        private List<string> createListSwdeUsersFromSwdeManagerUserString(string wlasciciel, ref string swdeUdzial)
        {
            var listWlasciciele = new List<string>();
            // Each line is upper-cased and split on "MAŁŻ.:". A line with text on both sides of
            // the marker sets swdeUdzial to the last space-separated word before it and adds
            // "share, space, part" for each later part. Any other line is added whole, and an
            // empty line adds nothing. When several lines carry the marker, the last one sets the
            // share.
            foreach (var itemline in wlasciciel.Split(new[] { '\n' }))
            {
                var line = itemline.ToUpper().Split(new[] { "Małż.:".ToUpper() }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (line.Count > 1)
                {
                    swdeUdzial = line[0].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Last();
                    
                    for (int i = 1; i < line.Count; i++)
                    {
                        listWlasciciele.Add(swdeUdzial + " " + line[i].ToUpper());
                    }
                }
                else
                {
                    foreach (var item in line)
                    {
                        listWlasciciele.Add(item.ToUpper());
                    }

                }
            }

            return listWlasciciele;
        }


        /// <summary>
        /// Splits the database text on "UDZIAŁ" and drops the piece before the first marker, so
        /// each block starts just after a share marker.
        /// </summary>
        private List<string> createListSwdeUsersFromFullSwdeManagerUserString(string swdeWladajacy)
        {
            var listWlasciciele = new List<string>();

            // The marker is removed from the blocks, and the text before the first marker is
            // skipped, so text without any marker gives no blocks, and IsWlascicielInSwde then
            // returns false for any multi-owner entry.
            var temp = swdeWladajacy.ToUpper().Split(new[] { "udział".ToUpper() }, StringSplitOptions.None).ToList();

            foreach (var item in temp.Skip(1))
            {
                listWlasciciele.Add(item.ToUpper());
            }

            return listWlasciciele;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="SwdeWladajacy"></param>
        /// <param name="kwDzialka"></param>
        /// <param name="grupaRejestrowa"></param>
        /// <returns></returns>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieliSwdeManager(string SwdeWladajacy, Dz_1.Dz1Dzialka kwDzialka, string grupaRejestrowa)
        {
            var errorlist = new List<_Dane.BladPorownaniaEwid>();

            foreach (var wlasciciel in ListaWlascicieliPojedynczych())
            {
                // The ';' terminator of the Ewid format is stripped so the entry can be found in
                // text that has none.
                var wlascicielcompare = wlasciciel.Replace(";", string.Empty).Trim();
                if (!IsWlascicielInSwde(wlascicielcompare, SwdeWladajacy))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlascicielcompare, SwdeWladajacy, grupaRejestrowa));
                }
            }


            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                // Persons are matched to a share of their own section by share number.
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                var tmpString = "";
                if (tmpList.Count > 1)
                {
                    // Group text is the size, a space, "Małż.: ", then each person's format
                    // followed by a newline, e.g. "1/2 Małż.: P1\nP2\n". Ascending Lp is tried
                    // first, then descending; an error is added only when both fail, and it
                    // carries the descending text.
                    tmpString =  itemUdzial.WielkoscUdzialu + " " + 
                        tmpList.OrderBy(x=>x.Lp).Select(x=>x.ToSwdeManagerFormat()).Aggregate("Małż.: ", (current, nextItem) => current + nextItem + "\n");
                  if (!IsWlascicielInSwde(tmpString, SwdeWladajacy))
                    {
                        tmpString = itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToSwdeManagerFormat()).Aggregate("Małż.: ", (current, nextItem) => current + nextItem + "\n");
                      if (!IsWlascicielInSwde(tmpString, SwdeWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                                "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                        }
                    }


                    // Rebuilt in descending order with PESEL numbers; this text feeds the PESEL
                    // checks below and is the text stored in their errors.
                    tmpString = itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderByDescending(x => x.Lp).
                        Select(x => x.ToSwdeManagerFormatWithPesel()).Aggregate("Małż.: ", (current, nextItem) => current + nextItem + "\n");

                    // The test covers the whole group text, so one person whose number is shown as
                    // "PESEL: - " is enough to raise the error.
                    if (tmpString.ToUpper().Contains("PESEL: - "))
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Peselu w KW",
                           "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                    }
                    // Only checks that "PESEL" occurs anywhere in the database text; it is raised
                    // again for every group share.
                    if (!SwdeWladajacy.ToUpper().Contains("PESEL"))
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Peselu w bazie",
                       "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                    }

                    if (!tmpString.ToUpper().Contains("PESEL: - ")
                       && SwdeWladajacy.ToUpper().Contains("PESEL"))
                    {
                       // The database text is split on "Małż.: " with exact case, and only the
                       // part after the first marker is read, one line per person. A person whose
                       // ToSwdeManagerFormat text is found in a line is checked for the PESEL in
                       // that line; a person found in no line adds no error here.
                       var tmparraysplit =
                             SwdeWladajacy.Split(new[] { "Małż.: " },
                                StringSplitOptions.RemoveEmptyEntries);
                        if (tmparraysplit.Length > 1)
                        {
                            var arrpesel = tmparraysplit[1].Split(new[] { "\n" },
                               StringSplitOptions.RemoveEmptyEntries);
                            
                                foreach (var itemOsoba  in tmpList)
                                {
                                    foreach (var nrpesel in arrpesel)
                                    {
                                        if (nrpesel.ToUpper().Contains(itemOsoba.ToSwdeManagerFormat().ToUpper()))
                                        {
                                            if (!nrpesel.ToUpper().Contains(itemOsoba.Pesel.ToUpper()))
                                            {
                                                errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Pesel niezgodny",
                                                    "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy,
                                                    grupaRejestrowa));
                                            }
                                            else
                                            {
                                                Console.WriteLine("Znaleziono osobe z poprawnym peselem");
                                            }
                                        }
                                    }
                                }
                        }

                        }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        // No "Małż.: " marker here, so IsWlascicielInSwde takes its plain
                        // substring branch for this entry.
                        tmpString = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToSwdeManagerFormat();

                        if (!IsWlascicielInSwde(tmpString, SwdeWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                                "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                        }
                        if (tmpString.ToUpper().Contains("PESEL: - "))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Peselu w KW",
                                "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                        }
                        if (!SwdeWladajacy.ToUpper().Contains("PESEL"))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Peselu w bazie",
                                "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                        }
                        // Searches the whole database text for the PESEL from the extract; an
                        // empty PESEL is always found, since every string contains "".
                        if (!SwdeWladajacy.ToUpper().Contains(tmpList.FirstOrDefault().Pesel))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "nie znaleziono takiego nr PESEL",
                             "Dział II Własność", "", "Właściciele", "", tmpString, SwdeWladajacy, grupaRejestrowa));
                        }
                    }
                } 
            }

            return errorlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="EwidWladajacy"></param>
        /// <param name="kwDzialka"></param>
        /// <param name="grupaRejestrowa"></param>
        /// <returns></returns>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieli(
            string EwidWladajacy, Dz_1.Dz1Dzialka kwDzialka, string grupaRejestrowa)
        {
            // Compares owners with the Ewid owner text, keyed by plot number: non-person entries
            // first, then for each share its group or single-person entry, then the PESEL of each
            // person of the share.
            var errorlist = new List<_Dane.BladPorownaniaEwid>();

            
            foreach (var wlasciciel in ListaWlascicieliPojedynczych())
            {
                if (!IsWlascicielInEwid(wlasciciel, EwidWladajacy))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwidWladajacy, grupaRejestrowa));
                }
            }

            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                if (tmpList.Count > 1)
                {
                    // Two or more persons: the ascending join is tried, then the descending one,
                    // and only a double failure adds an error carrying the descending text, e.g.
                    // "1/2 P2 oraz P1 ; ".
                    var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                       

                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                //sprawdzam osoby czy maja peselle i czy pesel dobry
                foreach (var itemOsoba in tmpList)
                {
                    // Every fragment naming the person's first name and surname is checked, so
                    // several matching fragments give several errors. An empty first name or
                    // surname is contained in every fragment.
                    var ewid = EwidWladajacy.Split(new[] { ';' }).ToList();
                    foreach (var itemEwid in ewid)
                    {
                        if (itemEwid.ToUpper().Trim().Contains((itemOsoba.ImiePierwsze.ToUpper().Trim())) &&
                            itemEwid.ToUpper().Trim().Contains((itemOsoba.Nazwisko.ToUpper().Trim())))
                        {
                            // "---" counts as a missing number alongside an empty value.
                            if (itemOsoba.Pesel.ToUpper().Trim() == "" || itemOsoba.Pesel.ToUpper().Trim() == "---")
                            {
                                errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "brak peselu w KW ",
                                "Dział II Własność", "", "Właściciele", "", itemOsoba.toPeselString(), EwidWladajacy, grupaRejestrowa));
                            }

                            // The PESEL tests below look at the whole owner text; a "-" number
                            // in the matched fragment counts as missing in the database, and a
                            // number is accepted if it appears for any owner.
                            if (EwidWladajacy.ToUpper().Trim().Contains("PESEL:"))
                            {
                                if (Regex.IsMatch(itemEwid, @"PESEL:\s*-", RegexOptions.IgnoreCase))
                                {
                                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Brak Peselu w Ewid ",
                                    "Dział II Własność", "", "Właściciele", "", itemOsoba.toPeselString(), EwidWladajacy, grupaRejestrowa));
                                }
                                else
                                {
                                    // An empty PESEL from the extract is always found here, since
                                    // every string contains "".
                                    if (!EwidWladajacy.ToUpper().Trim().Contains(itemOsoba.Pesel.ToUpper().Trim()))
                                    {
                                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd pesel ",
                                    "Dział II Własność", "", "Właściciele", "", itemOsoba.toPeselString(), EwidWladajacy, grupaRejestrowa));
                                    }
                                }
                            }
                        }
                    }
                }


                if (tmpList.Count > 1)
                {
                    var tmp = itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                        
                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwDzialka.NumerDzialki, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
            }

            return errorlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="EwidWladajacy"></param>
        /// <param name="kwBudynek"></param>
        /// <param name="grupaRejestrowa"></param>
        /// <returns></returns>
        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieli(
            string EwidWladajacy, Dz_1.Dz1Budynek kwBudynek, string grupaRejestrowa)
        {
            // Same owner checks as the plot overload, keyed by the building's Lp; the PESEL of
            // each person is checked once through isOsobaInEwidWladajacy rather than fragment by
            // fragment here.
            var errorlist = new List<_Dane.BladPorownaniaEwid>();


            foreach (var wlasciciel in ListaWlascicieliPojedynczych())
            {
                if (!IsWlascicielInEwid(wlasciciel, EwidWladajacy))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwidWladajacy, grupaRejestrowa));
                }
            }

            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
               
                if (tmpList.Count > 1)
                {
                    var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                       

                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }

                foreach (var itemOsoba in tmpList)
                {
                    // A missing number in the extract is reported, and the database lookup below
                    // still runs.
                    if (itemOsoba.Pesel.ToUpper().Trim() == "" || itemOsoba.Pesel.ToUpper().Trim() == "---")
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "brak peselu w KW ",
                        "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), EwidWladajacy, grupaRejestrowa));
                    }

                    // Its findings arrive as errors appended to errorlist.
                    if (isOsobaInEwidWladajacy(itemOsoba, EwidWladajacy, ref errorlist, kwBudynek.Lp, grupaRejestrowa))
                    {
                        
                    }
                }
                
                if (tmpList.Count > 1)
                {
                    var tmp = itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", null, tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwBudynek.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", null, tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
            }

            return errorlist;
        }

        internal List<_Dane.BladPorownaniaEwid> GetBledyWlascicieli(
           string EwidWladajacy, Dz_1.Dz1Lokal kwLokal, string grupaRejestrowa)
        {
            // Same owner checks as the building overload, keyed by the apartment's Lp.
            var errorlist = new List<_Dane.BladPorownaniaEwid>();


            foreach (var wlasciciel in ListaWlascicieliPojedynczych())
            {
                if (!IsWlascicielInEwid(wlasciciel, EwidWladajacy))
                {
                    errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                        "Dział II Własność", "", "Właściciele", "", wlasciciel, EwidWladajacy, grupaRejestrowa));
                }
            }

            foreach (var itemUdzial in UdzialListAll)
            {
                var nrwypraw = itemUdzial.NumerUdzialuWPrawie;
                var tmpList = ListaOsobFizycznychKW(itemUdzial).Where(x => x.isInListaWskazan(nrwypraw)).ToList();
                
                if (tmpList.Count > 1)
                {
                    var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                       

                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", "", tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }

                foreach (var itemOsoba in tmpList)
                {
                    if (itemOsoba.Pesel.ToUpper().Trim() == "" || itemOsoba.Pesel.ToUpper().Trim() == "---")
                    {
                        errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "brak peselu w KW ",
                        "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), EwidWladajacy, grupaRejestrowa));
                    }

                    // Its findings arrive as errors appended to errorlist.
                    if (isOsobaInEwidWladajacy(itemOsoba, EwidWladajacy, ref errorlist, kwLokal.Lp, grupaRejestrowa))
                    {
                    }
                }
                
                if (tmpList.Count > 1)
                {
                    var tmp = itemUdzial.WielkoscUdzialu + " " +
                        tmpList.OrderBy(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                    if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                    {
                        tmp = itemUdzial.WielkoscUdzialu + " " +
                            tmpList.OrderByDescending(x => x.Lp).Select(x => x.ToEwidFormat()).Aggregate((current, nextItem) => current + " oraz " + nextItem) + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", null, tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
                else
                {
                    if (tmpList.Count == 1)
                    {
                        var tmp = itemUdzial.WielkoscUdzialu + " " + tmpList.FirstOrDefault().ToEwidFormat() + " ; ";
                        if (!IsWlascicielInEwid(tmp, EwidWladajacy))
                        {
                            errorlist.Add(new _Dane.BladPorownaniaEwid(kwLokal.Lp, "Błąd Właścicieli ",
                            "Dział II Własność", "", "Właściciele", null, tmp, EwidWladajacy, grupaRejestrowa));
                        }
                    }
                }
            }

            return errorlist;
        }

        /// <summary>
        /// Checks one person against the Ewid text by PESEL and name. Fragments are read in order,
        /// and the first one holding the number, or else both names, decides. Returns true only
        /// when that fragment holds the number and both names; every other ending adds one error
        /// and returns false.
        /// </summary>
        private bool isOsobaInEwidWladajacy(Dz2OsobaFizyczna itemOsoba, string ewidWladajacy, ref List<_Dane.BladPorownaniaEwid> tmpbledyKw, string NumerDzialki, string grupaRejestrowa)
        {
            // Text without "PESEL:" in any case gives a single error and no fragment is examined.
            if (!ewidWladajacy.ToUpper().Trim().Contains(("Pesel:").ToUpper()))
            {
                 tmpbledyKw.Add(new _Dane.BladPorownaniaEwid(NumerDzialki, "Nie ma pesel w ewidencji",
                                "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), ewidWladajacy, grupaRejestrowa));
                
            }
            else
            {
                // For a person with number N and names X and Y: fragment "X Y PESEL: N" returns
                // true; "X Y PESEL: M" adds "Niezgodny Pesel"; "Z W PESEL: N" adds "Pesel zgodny,
                // nazwa własciciela niepoprawna".
                foreach (var itemEwid  in ewidWladajacy.Split(new[] { ';' }))
                {
                    // A fragment of this person with "PESEL: ---" adds an error, and the loop
                    // continues.
                    if (itemEwid.ToUpper().Trim().Contains(("Pesel: ---").ToUpper()) &&
                        itemEwid.ToUpper().Contains(itemOsoba.ImiePierwsze.ToUpper().Trim()) && itemEwid.ToUpper().Contains(itemOsoba.Nazwisko.ToUpper().Trim()))
                    {
                        tmpbledyKw.Add(new _Dane.BladPorownaniaEwid(NumerDzialki, "Brak pesel osoby w ewidencji",
                                "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), itemEwid + " || " + ewidWladajacy, grupaRejestrowa));
                    }
                    else
                    {
                       // An empty PESEL in the extract matches no fragment by number.
                       if (itemOsoba.Pesel.Trim() != "" && itemEwid.ToUpper().Trim().Contains((itemOsoba.Pesel.ToUpper().Trim())))
                       {
                           if (itemEwid.ToUpper().Trim().Contains((itemOsoba.ImiePierwsze.ToUpper().Trim())) &&
                                itemEwid.ToUpper().Trim().Contains((itemOsoba.Nazwisko.ToUpper().Trim())))
                           {
                               return true;
                           }
                           else
                           {
                               tmpbledyKw.Add(new _Dane.BladPorownaniaEwid(NumerDzialki, "Pesel zgodny, nazwa własciciela niepoprawna",
                                "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), ewidWladajacy, grupaRejestrowa));
                               return false;
                           }
                       }

                        if (itemEwid.ToUpper().Trim().Contains((itemOsoba.ImiePierwsze.ToUpper().Trim())) && 
                            itemEwid.ToUpper().Trim().Contains((itemOsoba.Nazwisko.ToUpper().Trim())))
                        {

                            tmpbledyKw.Add(new _Dane.BladPorownaniaEwid(NumerDzialki, "Niezgodny Pesel",
                                "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), ewidWladajacy,
                                grupaRejestrowa));
                            return false;
                        }

                        
                    }

                   
                }
                // Reached when no fragment decided, including when every fragment naming the
                // person carried "PESEL: ---", in which case both kinds of error are added.
                tmpbledyKw.Add(new _Dane.BladPorownaniaEwid(NumerDzialki, "Błąd pesel ",
                                "Dział II Własność", "", "Właściciele", null, itemOsoba.toPeselString(), ewidWladajacy, grupaRejestrowa));
            }

            return false;
        }


        /// <summary>
        /// Same decision without recording errors: true when the first fragment holding the PESEL
        /// also holds both names; false when it lacks them, when a fragment with both names comes
        /// first without the number, or when nothing matches. An empty PESEL is contained in every
        /// fragment, so the first fragment alone then decides.
        /// </summary>
        private bool isOsobaInEwidWladajacy(Dz2OsobaFizyczna itemOsoba, string EwidWladajacy)
        {
            foreach (var itemEwid in EwidWladajacy.Split(new[] { ';' }))
            {
                if (itemEwid.ToUpper().Trim().Contains((itemOsoba.Pesel.ToUpper().Trim())))
                {
                    if (itemEwid.ToUpper().Trim().Contains((itemOsoba.ImiePierwsze.ToUpper().Trim())) && 
                    itemEwid.ToUpper().Trim().Contains((itemOsoba.Nazwisko.ToUpper().Trim())))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                
                }
                else if (itemEwid.ToUpper().Trim().Contains((itemOsoba.ImiePierwsze.ToUpper().Trim())) && 
                    itemEwid.ToUpper().Trim().Contains((itemOsoba.Nazwisko.ToUpper().Trim())))
                {
                    return false;
                }
            }

            return false;
        }



        /// <summary>
        /// Only the "1. Napis" label is read; its value is the cell two siblings on, past the node
        /// between the label and value cells.
        /// </summary>
        private void ParseUzytkownikWieczystyNapis(HtmlAgilityPack.HtmlNode node)
        {
            if (node.InnerText.Trim() == "1. Napis")
            {
                UzytkownikWieczysty.Napis = node.NextSibling.NextSibling.InnerText.Trim();
            }
        }

        /// <summary>
        /// Each label fills one field: "1." takes Lp from the sibling before the label and the
        /// share number from two siblings after it; "2." takes the size; "3. Rodzaj wspólności"
        /// completes the share and files it by heading. Under any other heading the share is not
        /// filed, but a new record is still started.
        /// </summary>
        private void ParseUdzial(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpUdzial == null)
            {
                _tmpUdzial = new Dz2Udzial();
            }

            switch (node.InnerText.Trim())
            {
                case "1. Numer udziału w prawie":
                    _tmpUdzial.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpUdzial.NumerUdzialuWPrawie = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "2. Wielkość udziału (licznik/mianownik)":
                    _tmpUdzial.WielkoscUdzialu = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "3. Rodzaj wspólności":
                    _tmpUdzial.RodzajWspolnosci = node.NextSibling.NextSibling.InnerText.Trim();
                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.1 - Udział":
                            UdzialList.Add(_tmpUdzial);
                            break;
                        case "Podrubryka 2.4.2 - Udział":
                            UzytkownikWieczysty.UdzialList.Add(_tmpUdzial);
                            break;
                        case "Podrubryka 2.5.1 - Udział":
                            Uprawniony.UdzialList.Add(_tmpUdzial);
                            break;
                    }
                    // A new instance keeps later cells from changing the share just filed.
                    _tmpUdzial = new Dz2Udzial();

                    break;
            }
        }

        /// <summary>
        /// The pointer list is collected up to the "2. Nazwa" label, and "5. Rola instytucji"
        /// completes the entry and files it by heading.
        /// </summary>
        private void ParseSkarbPanstwa(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpSkarbPanstwa == null)
            {
                _tmpSkarbPanstwa = new Dz2SkarbPanstwa();
            }
            switch (node.InnerText.Trim())
            {
                case "1. Lista wskazań udziałów w prawie":
                    _tmpSkarbPanstwa.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpSkarbPanstwa.ListaWskazanUdzialow = SubListaWskazanUdzialow(node, "2. Nazwa");
                    break;
                case "2. Nazwa":
                    _tmpSkarbPanstwa.Nazwa = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "3. Siedziba":
                    _tmpSkarbPanstwa.Siedziba = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "4. REGON":
                    _tmpSkarbPanstwa.Regon = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "5. Rola instytucji":
                    _tmpSkarbPanstwa.RolaInstytucji = node.NextSibling.NextSibling.InnerText.Trim();
                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.2 - Skarb Państwa":
                            SkarbPanstwaList.Add(_tmpSkarbPanstwa);
                            break;
                        case "Podrubryka 2.4.3 - Skarb Państwa":
                            UzytkownikWieczysty.SkarbPanstwaList.Add(_tmpSkarbPanstwa);
                            break;
                        case "Podrubryka 2.5.2 - Skarb Państwa":
                            Uprawniony.SkarbPanstwaList.Add(_tmpSkarbPanstwa);
                            break;
                    }
                    _tmpSkarbPanstwa = new Dz2SkarbPanstwa();

                    break;
            }
        }

        /// <summary>
        /// The entry is filed only when "7. REGON uprawnionego" is read; an entry without that row
        /// is not filed.
        /// </summary>
        private void ParseJednostkaSamorzadu(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpJednostkaSamorzaduTerytorialnego == null)
            {
                _tmpJednostkaSamorzaduTerytorialnego = new Dz2JednostkaSamorzaduTerytorialnego();
            }

            switch (node.InnerText.Trim())
            {
                case "1. Lista wskazań udziałów w prawie":
                    _tmpJednostkaSamorzaduTerytorialnego.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpJednostkaSamorzaduTerytorialnego.ListaWskazanUdzialow = SubListaWskazanUdzialow(node,
                        "2. Nazwa");
                    break;
                case "2. Nazwa":
                    _tmpJednostkaSamorzaduTerytorialnego.Nazwa = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "3. Siedziba":
                    _tmpJednostkaSamorzaduTerytorialnego.Siedziba =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "4. REGON":
                    _tmpJednostkaSamorzaduTerytorialnego.Regon = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "5. Nazwa uprawnionego":
                    _tmpJednostkaSamorzaduTerytorialnego.NazwaUprawnionego =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "6. Siedziba uprawnionego":
                    _tmpJednostkaSamorzaduTerytorialnego.SiedzibaUprawnionego =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "7. REGON uprawnionego":
                    _tmpJednostkaSamorzaduTerytorialnego.RegonUprawnionego =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            JednostkaSamorzaduList.Add(_tmpJednostkaSamorzaduTerytorialnego);
                            break;
                        case "Podrubryka 2.4.4 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            UzytkownikWieczysty.JednostkaSamorzaduList.Add(_tmpJednostkaSamorzaduTerytorialnego);
                            break;
                        case "Podrubryka 2.5.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                            Uprawniony.JednostkaSamorzaduList.Add(_tmpJednostkaSamorzaduTerytorialnego);
                            break;
                    }
                    _tmpJednostkaSamorzaduTerytorialnego = new Dz2JednostkaSamorzaduTerytorialnego();
                    break;
            }
        }

        /// <summary>
        /// The entry is completed and filed on "5. Stan przejściowy".
        /// </summary>
        private void ParseInnaOsobaPrawna(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpInnaOsobaPrawna == null)
            {
                _tmpInnaOsobaPrawna = new Dz2InnaOsobaPrawna();
            }

            switch (node.InnerText.Trim())
            {
                case "1. Lista wskazań udziałów w prawie":
                    _tmpInnaOsobaPrawna.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpInnaOsobaPrawna.ListaWskazanUdzialow = SubListaWskazanUdzialow(node, "2. Nazwa");
                    break;
                case "2. Nazwa":
                    _tmpInnaOsobaPrawna.Nazwa = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "3. Siedziba":
                    _tmpInnaOsobaPrawna.Siedziba = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "4. REGON":
                    _tmpInnaOsobaPrawna.Regon = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "5. Stan przejściowy":
                    _tmpInnaOsobaPrawna.StanPrzejsciowy = node.NextSibling.NextSibling.InnerText.Trim();
                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            InnaOsobaPrawnaList.Add(_tmpInnaOsobaPrawna);
                            break;
                        case
                            "Podrubryka 2.4.5 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            UzytkownikWieczysty.InnaOsobaPrawnaList.Add(_tmpInnaOsobaPrawna);
                            break;
                        case
                            "Podrubryka 2.5.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                            Uprawniony.InnaOsobaPrawnaList.Add(_tmpInnaOsobaPrawna);
                            break;
                    }
                    _tmpInnaOsobaPrawna = new Dz2InnaOsobaPrawna();

                    break;
            }
        }

        /// <summary>
        /// The pointer list runs up to "2. Imię pierwsze", and a person is filed only once the "8.
        /// PESEL" row is read; the check methods treat an empty value or "---" as no number.
        /// </summary>
        private void ParseOsobaFizyczna(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpOsobaFizyczna == null)
            {
                _tmpOsobaFizyczna = new Dz2OsobaFizyczna();
            }

            switch (node.InnerText.Trim())
            {
                case "1. Lista wskazań udziałów w prawie":
                    _tmpOsobaFizyczna.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpOsobaFizyczna.ListaWskazanUdzialow = SubListaWskazanUdzialow(node, "2. Imię pierwsze");
                    break;
                case "2. Imię pierwsze":
                    _tmpOsobaFizyczna.ImiePierwsze = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "3. Imię drugie":
                    _tmpOsobaFizyczna.ImieDrugie = node.NextSibling.NextSibling.InnerText.Trim();

                    break;
                case "4. Nazwisko / pierwszy człon nazwiska złożonego":
                    _tmpOsobaFizyczna.Nazwisko = node.NextSibling.NextSibling.InnerText.Trim();

                    break;
                case "5. Drugi człon nazwiska złożonego":
                    _tmpOsobaFizyczna.DrugiCzlonNazwiska = node.NextSibling.NextSibling.InnerText.Trim();

                    break;
                case "6. Imię ojca":
                    _tmpOsobaFizyczna.ImieOjca = node.NextSibling.NextSibling.InnerText.Trim();

                    break;
                case "7. Imię matki":
                    _tmpOsobaFizyczna.ImieMatki = node.NextSibling.NextSibling.InnerText.Trim();

                    break;
                case "8. PESEL":
                    _tmpOsobaFizyczna.Pesel = node.NextSibling.NextSibling.InnerText.Trim();

                    switch (rubryka)
                    {
                        case "Podrubryka 2.2.5 - Osoba fizyczna":
                            OsobaFizycznaList.Add(_tmpOsobaFizyczna);
                            break;
                        case "Podrubryka 2.4.6 - Osoba fizyczna":
                            UzytkownikWieczysty.OsobaFizycznaList.Add(_tmpOsobaFizyczna);
                            break;
                        case "Podrubryka 2.5.5 - Osoba fizyczna":
                            Uprawniony.OsobaFizycznaList.Add(_tmpOsobaFizyczna);
                            break;
                    }
                    _tmpOsobaFizyczna = new Dz2OsobaFizyczna();

                    break;
            }
        }


        /// <summary>
        /// Labels A and B are matched on their full text, and "5. Numer lokalu" completes the
        /// record and files it by heading.
        /// </summary>
        private void ParseWlascicielLokalu(HtmlAgilityPack.HtmlNode node, string rubryka)
        {
            if (_tmpWlascicielWyodrebnionegoLokalu == null)
            {
                _tmpWlascicielWyodrebnionegoLokalu = new Dz2WlascicielWyodrebnionegoLokalu();
            }

            switch (node.InnerText.Trim())
            {
                case "1. Numer udziału w prawie":
                    _tmpWlascicielWyodrebnionegoLokalu.Lp = node.PreviousSibling.InnerText.Trim();
                    _tmpWlascicielWyodrebnionegoLokalu.NumerUdzialuWPrawie =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "2. Napis":
                    _tmpWlascicielWyodrebnionegoLokalu.Napis = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case
                    "A: wielkość udziału w nieruchomości wspólnej, którą stanowi grunt oraz części budynku i urządzenia, które nie służą wyłącznie do użytku właścicieli lokali.":
                    _tmpWlascicielWyodrebnionegoLokalu.WielkoscUdzialuGrunt =
                        node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case
                    "B: wielkość udziału w nieruchomości wspólnej, którą stanowi prawo użytkowania wieczystego oraz części budynku i urządzenia, które nie służą wyłącznie do użytku właścicieli lokali":
                    _tmpWlascicielWyodrebnionegoLokalu.WielkoscUdzialuPrawo = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "4. Numer księgi":
                    _tmpWlascicielWyodrebnionegoLokalu.NumerKsiegi = node.NextSibling.NextSibling.InnerText.Trim();
                    break;
                case "5. Numer lokalu":
                    _tmpWlascicielWyodrebnionegoLokalu.NumerLokali = node.NextSibling.NextSibling.InnerText.Trim();

                    switch (rubryka)
                    {
                        case "Rubryka 2.3 - Właściciel wyodrębnionego lokalu":
                            WlascicielWyodrebnionegoLokaluList.Add(_tmpWlascicielWyodrebnionegoLokalu);
                            break;
                        case "Rubryka 2.5 - Uprawniony":
                            WlascicielWyodrebnionegoLokalu.Add(_tmpWlascicielWyodrebnionegoLokalu);
                            break;
                    }
                    _tmpWlascicielWyodrebnionegoLokalu = new Dz2WlascicielWyodrebnionegoLokalu();
                    break;
            }
        }


        /// <summary>
        /// Starts at the node after the label and collects pairs: with siblings n1, n2, n3, n4
        /// after the label, the first entry is built from the texts of n1 and n3 and the next step
        /// starts at n4. The walk stops when the current node, or one or two siblings ahead, holds
        /// warunekstop. If warunekstop never appears, a null sibling is reached and the exception
        /// reaches the constructor's catch.
        /// </summary>
        private List<Dz2WskazanieUdzialu> SubListaWskazanUdzialow(HtmlAgilityPack.HtmlNode node, string warunekstop)
        {
            var listascan = new List<Dz2WskazanieUdzialu>();

            node = node.NextSibling;
            while (node.InnerText.Trim() != warunekstop)
            {
                if (node.NextSibling.InnerText.Trim() == warunekstop ||
                    node.NextSibling.NextSibling.InnerText.Trim() == warunekstop)
                {
                    break;
                }

                listascan.Add(new Dz2WskazanieUdzialu(node.InnerText.Trim(),
                    node.NextSibling.NextSibling.InnerText.Trim()));

                node = node.NextSibling.NextSibling.NextSibling;
            }
            return listascan;
        }

        private void ParseBrakWpisu(HtmlAgilityPack.HtmlNode node)
        {
            if (node.NextSibling.InnerText.Trim() != "Brak wpisu")
            {
            }
        }

        /// <summary>
        /// True for "", "---", "/ /" and "NULL" after trimming; the test is case-sensitive, so
        /// "null" does not count, and a null argument throws.
        /// </summary>
        private static bool IsEmpty(string val)
        {
            switch (val.Trim())
            {
                case "":
                    return true;
                case "---":
                    return true;
                case "/ /":
                    return true;
                case "NULL":
                    return true;
            }
            return false;
        }
    }
}
