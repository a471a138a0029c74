/*
 * Compares the działki, budynki and lokale held in Dzial1 of each KsiegaWieczysta with rows of an
 * EwidTable from one of three sources: Ewid, EwOpis or SwdeManager. Each public Analizuj* method
 * walks the KW list, fetches that KW's table rows, and calls a private AnalizujKwZ* method that
 * pairs KW objects with rows and passes each pair to a Porownaj* method. The Porownaj* methods
 * append BladPorownaniaEwid entries to a per-KW BledyPorownaniaEwid passed by ref. Results go to
 * an error workbook plus CSV through ExportBledyKwToExcel, and to two single-column lists of found
 * and not-found KW numbers. Ewid and SwdeManager results accumulate in _bledyKwList for the
 * instance's lifetime, so ExportZbiorczy can write them together after several passes. Each EwOpis
 * pass starts a fresh _bledyKwListEwopis.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using KW_reader._Dane;
using KW_reader.Dz_1;

namespace KW_reader.Ewid
{
    partial class PorownanieEwid
    {
        #region List of objects that were analysed in internal bases
        /// <summary>
        /// KW numbers analysed or not found by the SwdeManager passes. They are only ever appended
        /// to, so calling the same pass twice on one instance lists each KW twice in the exported
        /// files.
        /// </summary>
        List<string> _zanalizowaneSwdeManagerKwDzialki = new List<string>();
        List<string> _kwNieZnalezioneWSwdeManagerDzialki = new List<string>();
        List<string> _zanalizowaneSwdeManagerKwBudynki = new List<string>();
        List<string> _kwNieZnalezioneWSwdeManagerBudynki = new List<string>();

        /// <summary>
        /// KW numbers seen by the Ewid passes (AnalizujDzialki, AnalizujBudynki, AnalizujLokale). A
        /// KW goes into the "nie znalezione" list when its table lookup returns no rows, but it is
        /// still compared and added to _bledyKwList.
        /// </summary>
        List<string> _zanalizowaneKwDzialki = new List<string>();
        List<string> _kwNieZnalezioneWEwidDzialki = new List<string>();
        List<string> _zanalizowaneKwBudynki = new List<string>();
        List<string> _kwNieZnalezioneWEwidBudynki = new List<string>();
        List<string> _zanalizowaneKwLokale = new List<string>();
        List<string> _kwNieZnalezioneWEwidLokale = new List<string>();

        /// <summary>
        /// Per-KW results from every Ewid and SwdeManager pass on this instance. Nothing here
        /// clears it, so each export writes the results of all earlier passes as well, and
        /// ExportZbiorczy relies on this to build the combined report.
        /// </summary>
        List<BledyPorownaniaEwid> _bledyKwList = new List<BledyPorownaniaEwid>();
        #endregion

        /// <summary>
        /// Lookup used by PorownajDzialka and PorownajDzialkaSwdeManager to turn the klasoużytek
        /// key with the largest area into the full name that KW SposobKorzystania must contain.
        /// </summary>
        EwidSposobKorzystaniaTable _ewidSposobKorzystania = new EwidSposobKorzystaniaTable();
        List<KsiegaWieczysta> _listaKsiagWieczystych;
        bool _eachKwFile;
        MainForm _mainForm;

        /// <summary>
        /// Fixed at construction to the size of the whole KW list. Progress messages divide by it
        /// even though only KW with the relevant Dzial1 list are counted in the numerator.
        /// </summary>
        int kwCount;
        /// <summary>
        /// Result object for the KW currently being compared in the Ewid and SwdeManager paths.
        /// Each AnalizujKwZ* method assigns a new instance, fills it through the Porownaj* methods,
        /// and returns it; the caller stores that returned reference in _bledyKwList.
        /// </summary>
        BledyPorownaniaEwid _bledyKw_podstawa;

        #region EwidListOfChecked items
        /// <summary>
        /// EwOpis counterparts of the found and not-found lists. Like the others they are never
        /// cleared, even though the error list for EwOpis is replaced at the start of every EwOpis
        /// pass.
        /// </summary>
        List<string> _zanalizowaneKwDzialkiEwopis = new List<string>();
        List<string> _kwNieZnalezioneWEwidDzialkiEwopis = new List<string>();
        List<string> _zanalizowaneKwBudynkiEwopis = new List<string>();
        List<string> _kwNieZnalezioneWEwidBudynkiEwopis = new List<string>();
        List<string> _zanalizowaneKwLokaleEwopis = new List<string>();
        List<string> _kwNieZnalezioneWEwidLokaleEwopis = new List<string>();

        /// <summary>
        /// Errors of the most recent EwOpis pass only. Each AnalizujXEwOpis method replaces it
        /// first, and GetListaBledowEwOpis returns whatever the last pass left.
        /// </summary>
        List<BledyPorownaniaEwid> _bledyKwListEwopis = new List<BledyPorownaniaEwid>();

        /// <summary>
        /// Same role as _bledyKw_podstawa for the EwOpis comparisons: reassigned for each KW by the
        /// AnalizujKwZEwOpis* methods and returned to the caller.
        /// </summary>
        BledyPorownaniaEwid _bledyKw_podstawaEwopis;

        /// <summary>
        /// Runs the EwOpis działka check for every KW with a non-empty DzialkaList. A KW with no
        /// rows is still compared; with an empty row list every KW działka number ends up reported
        /// as missing from the base. The errors go to FilePath without per-KW files, and the two KW
        /// lists go to fixed names in the working directory.
        /// </summary>
        public void AnalizujDzialkiEwOpis(EwidTable tabelaEwopisDzialki, string FilePath)
        {
            _bledyKwListEwopis = new List<BledyPorownaniaEwid>();
            int i = 0;
            // With a null DzialkaList, ?.Count yields null and null > 0 is false, so such KW are
            // skipped without throwing.
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList?.Count > 0))
            {
                var ewRec = tabelaEwopisDzialki.GetDzialkiRowsByKwEwopis(kw.NumerKw);
                if (ewRec.Count == 0)
                    _kwNieZnalezioneWEwidDzialkiEwopis.Add(kw.NumerKw);
                else
                    _zanalizowaneKwDzialkiEwopis.Add(kw.NumerKw);

                // The result is added even when no rows were found, so the error list has one
                // entry per KW with działki.
                _bledyKwListEwopis.Add(AnalizujKwZEwOpisDzialki(kw, ewRec, tabelaEwopisDzialki));
                i += 1;
            }

            // eachKwFile is left at its default false, so only the combined workbook and CSV are
            // written.
            ExportBledyKwToExcel(_bledyKwListEwopis, FilePath);
            ExportListToExcel("Ewopis_dz_zanalizowaneKW.xls", _zanalizowaneKwDzialkiEwopis);
            ExportListToExcel("Ewopis_dz_nieznalezione.xls", _kwNieZnalezioneWEwidDzialkiEwopis);
            _mainForm.SetStatusLabel("Zakończono analize działek EwOpis.");
        }

        /// <summary>
        /// Two passes. First, each distinct KW value listed in the EwOpis lokal table is looked for
        /// among the KW that have lokale; values that match none become "Brak Lokalu w KW" entries.
        /// Then every KW with lokale is either reported lokal by lokal as missing from EwOpis (no
        /// rows) or compared in detail.
        /// </summary>
        public void AnalizujLokaleEwOpis(EwidTable tabelaEwopisLokale, string FilePath)
        {
            _bledyKwListEwopis = new List<BledyPorownaniaEwid>();

            // Only KW with at least one lokal take part, both in the reverse check below and in
            // the per-KW loop.
            var lokalKwList = _listaKsiagWieczystych.Where(x => x.Dzial1.LokalList?.Count > 0).ToList();
            var kwLokalNumers = lokalKwList.Select(x => x.NumerKw).ToList();

            // Distinct drops repeated table values, so a KW number repeated across many lokal rows
            // produces at most one "Brak Lokalu w KW" entry.
            foreach (var lokalNrKw in tabelaEwopisLokale.GetEWopisListaKWLokal().Distinct().ToList())
            {
                bool znalezionyWKwLokalu = false;
                foreach(var nrKwLokal in kwLokalNumers)
                {
                    // Case-insensitive substring test. A table cell that holds a KW number among
                    // other text still matches, and one KW match is enough to stop the inner loop.
                    if (lokalNrKw.ToUpper().Contains(nrKwLokal.ToUpper()))
                    {
                        znalezionyWKwLokalu = true;
                        break;
                    }
                }
                if (!znalezionyWKwLokalu)
                {
                    // The entry is keyed by the raw table value rather than by a KW from the list,
                    // because no KW matched it.
                    var blad = new BledyPorownaniaEwid(lokalNrKw, "lk");
                    blad.ListaBledow.Add(new BladPorownaniaEwid("1", "Brak Lokalu w KW", "", "", "", "", "brak w KW", "", ""));
                    _bledyKwListEwopis.Add(blad);
                }
            }

            int i = 0;
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.LokalList?.Count > 0))
            {
                // Rows are looked up by the KW number; an empty result means the base holds no
                // lokal for this KW at all.
                var ewRec = tabelaEwopisLokale.GetLokalRowsByKwEwopis(kw.NumerKw);
                if (ewRec.Count == 0)
                {
                    _kwNieZnalezioneWEwidLokaleEwopis.Add(kw.NumerKw);
                    BledyPorownaniaEwid blad = new BledyPorownaniaEwid(kw.NumerKw, "lk");
                    // One "Brak Lokalu w EWOpis" error per KW lokal, carrying its Lp and
                    // IdentyfikatorLokalu, so the report shows every lokal that could not be
                    // compared.
                    foreach (var item in kw.Dzial1.LokalList)
                    {
                        blad.ListaBledow.Add(new BladPorownaniaEwid("1", "Brak Lokalu w EWOpis", "", item.Lp, "", "", item.IdentyfikatorLokalu, "brak W bazie", ""));
                    }
                    _bledyKwListEwopis.Add(blad);
                }
                else
                {
                    _zanalizowaneKwLokaleEwopis.Add(kw.NumerKw);
                    // Only KW with rows reach the detailed comparison; the not-found branch above
                    // already produced that KW's entry.
                    _bledyKwListEwopis.Add(AnalizujKwZEwOpisLokale(kw, ewRec, tabelaEwopisLokale));
                }
                i += 1;
            }

            ExportBledyKwToExcel(_bledyKwListEwopis, FilePath);
            ExportListToExcel("Ewopis_lok_zanalizowaneKW.xls", _zanalizowaneKwLokaleEwopis);
            ExportListToExcel("Ewopis_lok_nieznalezione.xls", _kwNieZnalezioneWEwidLokaleEwopis);
            _mainForm.SetStatusLabel("Zakończono analize Lokali EwOpis.");
        }

        /// <summary>
        /// Same two-pass structure as AnalizujLokaleEwOpis, applied to BudynekList and the EwOpis
        /// budynek table. Table values that contain no KW number with budynki become "Brak Budynku
        /// w KW" entries. Each KW with budynki is then either reported budynek by budynek as
        /// missing from EwOpis or compared row by row.
        /// </summary>
        public void AnalizujBudynkiEwOpis(EwidTable tabelaEwopisBudynki, string FilePath)
        {
            _bledyKwListEwopis = new List<BledyPorownaniaEwid>();

            var bdKwList = _listaKsiagWieczystych.Where(x => x.Dzial1.BudynekList?.Count > 0).ToList();
            var bdKwNumers = bdKwList.Select(x => x.NumerKw).ToList();
            foreach (var bdNrKw in tabelaEwopisBudynki.GetEWopisListaKWBudynki().Distinct().ToList())
            {
                bool znalezionyWKwBud = false;
                foreach (var nrKwBudynek in bdKwNumers)
                {
                    // Case-insensitive containment, so a cell listing several KW numbers matches
                    // if any KW with budynki appears in it.
                    if (bdNrKw.ToUpper().Contains(nrKwBudynek.ToUpper()))
                    {
                        znalezionyWKwBud = true;
                        break;
                    }
                }
                if (!znalezionyWKwBud)
                {
                    var blad = new BledyPorownaniaEwid(bdNrKw, "bd");
                    blad.ListaBledow.Add(new BladPorownaniaEwid("1", "Brak Budynku w KW", "", "", "", "", "brak w KW", "", ""));
                    _bledyKwListEwopis.Add(blad);
                }
            }

            int i = 0;
            // Reuses the filtered list built above, so the loop covers exactly the KW whose
            // numbers were used in the reverse check.
            foreach (var kw in bdKwList)
            {
                var ewRec = tabelaEwopisBudynki.GetBudynekRowsByKwEwopis(kw.NumerKw);
                if (ewRec.Count == 0)
                {
                    _kwNieZnalezioneWEwidBudynkiEwopis.Add(kw.NumerKw);
                    BledyPorownaniaEwid blad = new BledyPorownaniaEwid(kw.NumerKw, "bd");
                    foreach (var item in kw.Dzial1.BudynekList)
                    {
                        // One error per KW budynek, identified by its Lp and IdentyfikatorBudynku.
                        blad.ListaBledow.Add(new BladPorownaniaEwid("1", "Brak Budynku w EWOpis", "", item.Lp, "", "", item.IdentyfikatorBudynku, "brak W bazie", ""));
                    }
                    _bledyKwListEwopis.Add(blad);
                }
                else
                {
                    _zanalizowaneKwBudynkiEwopis.Add(kw.NumerKw);
                    _bledyKwListEwopis.Add(AnalizujKwZEwOpisBudynki(kw, ewRec, tabelaEwopisBudynki));
                }
                // Console trace of each processed KW; it does not affect the results.
                Console.WriteLine("Budynek: " + kw.NumerKw);
                i += 1;
            }

            ExportBledyKwToExcel(_bledyKwListEwopis, FilePath);
            ExportListToExcel("Ewopis_Bud_zanalizowaneKW.xls", _zanalizowaneKwBudynkiEwopis);
            ExportListToExcel("Ewopis_bud_nieznalezione.xls", _kwNieZnalezioneWEwidBudynkiEwopis);
            _mainForm.SetStatusLabel("Zakończono analize działek EwOpis.");
        }

        /// <summary>
        /// Builds the union of KW NumerDzialki values and base NR_DZ values and walks it in sorted
        /// order. Each number is looked for on both sides, either exactly or by the part after its
        /// first dot. A number absent on one side gives a missing-działka error. Otherwise the
        /// matching KW działki are compared with the matching base rows. checkedDz records numbers
        /// already handled, so the full and short forms of the same działka are not processed
        /// twice.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwOpisDzialki(              KsiegaWieczysta kw, 
                                                                          List<EwidRow> EwopisRows,
                                                                           EwidTable _tabelaEwopis)
        {
            _bledyKw_podstawaEwopis = new BledyPorownaniaEwid(kw.NumerKw, "dz");
            // Callers already filter out KW without działki, so these guards only matter for
            // direct calls; they return an empty result object.
            if (kw.Dzial1.DzialkaList == null) return _bledyKw_podstawaEwopis;
            if (kw.Dzial1.DzialkaList.Count == 0) return _bledyKw_podstawaEwopis;

            // Index of the ARK column, compared further down with the number parsed out of each KW
            // IdentyfikatorDzialki.
            var hyperlinkDzEwopis = _tabelaEwopis.GetColIndexByName("ARK");
            List<string> kwDzNumery = kw.Dzial1.DzialkaList.Select(x => x.NumerDzialki).ToList();
            // NR_DZ values of all rows fetched for this KW, kept as a list so Contains can test
            // membership in the loop.
            List<string> EwopisDzNumery = EwopisRows.Select(x => x[_tabelaEwopis.GetColIndexByName("NR_DZ")]).ToList();
            var checkedDz = new List<string>();
            var totalDz = new List<string>();
            totalDz.AddRange(kwDzNumery);
            totalDz.AddRange(EwopisDzNumery);
            // Distinct removes numbers present on both sides. OrderBy uses the default string
            // comparer, so the order is textual: "10" comes before "2".
            totalDz = totalDz.Distinct().ToList();
            foreach (string itemDZ in totalDz.Distinct().OrderBy(x => x).ToList())
            {
                // Set by an earlier iteration that already handled this number, for example
                // through the short form of a dotted number or an ARK match.
                if (checkedDz.Contains(itemDZ)) continue;
                string hyperlinkVal = "";
                try
                {
                    // hyperlinkVal becomes the JR value of the first base row with exactly this
                    // number. It is null for numbers that occur only in the KW, since
                    // FirstOrDefault finds nothing.
                    var ewRec = EwopisRows.Where(x => x[_tabelaEwopis.GetColIndexByName("NR_DZ")] == itemDZ).ToList();
                    var nrEwArkuszaList = ewRec.Select(y => y[_tabelaEwopis.GetColIndexByName("JR")]).ToList();
                    hyperlinkVal = nrEwArkuszaList.FirstOrDefault();
                }
                catch (Exception)
                {
                    hyperlinkVal = "";
                }
                var foundInKw = false;
                var foundInEwid = false;
                var foundInKwPart = false;
                var foundInEwidPart = false;
                try
                {
                    // Example: for itemDZ "3.15", if the KW lists "3.15" it is an exact hit;
                    // otherwise Split('.')[1] gives "15", and a KW "15" sets foundInKwPart. Only
                    // the second segment is used, so "1.2.3" is tried as "2".
                    if (kwDzNumery.Contains(itemDZ)) foundInKw = true;
                    else
                    if (itemDZ.Contains('.'))
                        if (kwDzNumery.Contains(itemDZ.Split('.')[1]))
                            foundInKwPart = true;
                    // Same exact-then-second-segment test against the base numbers.
                    if (EwopisDzNumery.Contains(itemDZ)) foundInEwid = true;
                    else
                    if (itemDZ.Contains('.'))
                        if (EwopisDzNumery.Contains(itemDZ.Split('.')[1]))
                            foundInEwidPart = true;
                    // The number is in the base only: report BlNoDzInKw with the base value in the
                    // base column, and mark both forms as checked so the short form is skipped if
                    // it comes later in the sorted order.
                    if (!(foundInKw || foundInKwPart))
                    {
                        _bledyKw_podstawaEwopis.AddBladPorownania(new BladPorownaniaEwid(itemDZ + " ", EwidSlownik.BlNoDzInKw, EwidSlownik.PodRubDzialka, "", EwidSlownik.DzeNr, "", "brakDzialkiwKW",itemDZ, hyperlinkVal));
                        checkedDz.Add(itemDZ);
                        if (itemDZ.Contains('.')) checkedDz.Add(itemDZ.Split('.')[1]);
                        continue;
                    }
                    // Mirror case: the number is in the KW only, reported as BlNoDzInEwid with the
                    // KW value in the KW column.
                    if (!(foundInEwid || foundInEwidPart))
                    {
                        _bledyKw_podstawaEwopis.AddBladPorownania(new BladPorownaniaEwid(itemDZ + " ", EwidSlownik.BlNoDzInEwid, EwidSlownik.PodRubDzialka, "", EwidSlownik.DzeNr, "", itemDZ, "brakDzialkiwBazie", hyperlinkVal));
                        checkedDz.Add(itemDZ);
                        if (itemDZ.Contains('.')) checkedDz.Add(itemDZ.Split('.')[1]);
                        continue;
                    }

                    // From here both sides have the number, exactly or partially. The KW działki
                    // are gathered with the same form that was found, and that form is marked as
                    // checked.
                    var kwDzialki = new List<Dz1Dzialka>();
                    if (foundInKw)
                    {
                        kwDzialki.AddRange(kw.Dzial1.DzialkaList.Where(x => x.NumerDzialki == itemDZ).ToList());
                        checkedDz.Add(itemDZ);
                    }
                    else
                    if (foundInKwPart)
                    {
                        kwDzialki.AddRange(kw.Dzial1.DzialkaList.Where(x => x.NumerDzialki == itemDZ.Split('.')[1]).ToList());
                        checkedDz.Add(itemDZ.Split('.')[1]);
                    }

                    // Base rows are gathered the same way, exact form first, second segment
                    // otherwise.
                    var EwopisDzialki = new List<EwidRow>();
                    if (foundInEwid)
                    {
                        EwopisDzialki.AddRange(EwopisRows.Where(x => x[_tabelaEwopis.GetColIndexByName("NR_DZ")] == itemDZ).ToList());
                        checkedDz.Add(itemDZ);
                    }
                    else
                    if (foundInEwidPart)
                    {
                        EwopisDzialki.AddRange(EwopisRows.Where(x => x[_tabelaEwopis.GetColIndexByName("NR_DZ")] == itemDZ.Split('.')[1]).ToList());
                        checkedDz.Add(itemDZ.Split('.')[1]);
                    }

                    foreach (var kwDzialka in kwDzialki)
                    {
                        // A KW działka without an identifier cannot be tied to an ARK value, so it
                        // is compared with every matched base row.
                        if (IsEmpty(kwDzialka.IdentyfikatorDzialki))
                        {
                            foreach (var ewopisDzialka in EwopisDzialki)
                            {
                                PorownajDzialkaEwOpis(ref _bledyKw_podstawaEwopis, kwDzialka, ewopisDzialka, kw, _tabelaEwopis);
                            }
                            continue;
                        }
                        // Identifiers that are filled but do not contain "ar" in any case are not
                        // compared at all, and no error is added for them.
                        if (!kwDzialka.IdentyfikatorDzialki.ToLower().Contains("ar")) continue;
                        // Example: "X.AR_12.45" splits into ["X","AR_12","45"]. numer is "45". The
                        // second-to-last part "ar_12" loses "ar", "_" and "-" and becomes "12".
                        var idSplit = kwDzialka.IdentyfikatorDzialki.Split('.').ToList();
                        string numer,numerobreb;
                        try
                        {
                            numer = idSplit[idSplit.Count - 1];
                            // With a one-segment identifier the index Count - 2 is -1, which
                            // throws; the catch then skips this działka.
                            numerobreb = idSplit[idSplit.Count - 2].ToLower();
                            numerobreb = numerobreb.Replace("ar", string.Empty);
                            numerobreb = numerobreb.Replace("_", string.Empty);
                            numerobreb = numerobreb.Replace("-", string.Empty);
                        }
                        catch (Exception)
                        {
                            numer = "";
                            numerobreb = "";
                            continue;
                        }
                        int inumberob;
                        try
                        {
                            // Letters left over after the replacements make int.Parse throw, and
                            // the działka is skipped.
                            inumberob = int.Parse(numerobreb);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        try
                        {
                            foreach (var item in EwopisDzialki)
                            {
                                // Rows with an empty ARK are compared unconditionally. Rows with a
                                // numeric ARK are compared only when it equals the parsed number.
                                // A non-numeric ARK is ignored silently by the empty catch.
                                string refNumProt = item[hyperlinkDzEwopis];
                                if (IsEmpty(refNumProt)) 
                                {
                                    PorownajDzialkaEwOpis(ref _bledyKw_podstawaEwopis, kwDzialka, item, kw, _tabelaEwopis);
                                    continue;
                                }
                                try
                                {
                                    // Comparing as integers lets "012" in ARK match "12" from the
                                    // identifier.
                                    int iref = int.Parse(refNumProt);
                                    // porownanie po numerze + porownanie numeru ewidencyjnego ar
                                    if (iref == inumberob)
                                    {
                                        PorownajDzialkaEwOpis(ref _bledyKw_podstawaEwopis, kwDzialka, item, kw, _tabelaEwopis);
                                        // Marks the bare działka number as handled so a later
                                        // union entry with that number is skipped.
                                        checkedDz.Add(numer);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }catch(Exception )
                {
                    // Any exception for this number abandons it, but errors already added for it
                    // stay in the result.
                    continue;
                }

            }
            return _bledyKw_podstawaEwopis;
        }
        /// <summary>
        /// Reports a mismatch in lokal count first. Then, for each KW lokal, it keeps the rows
        /// whose ADRES_NAZ or ADRES equals the lowercased street plus building number and compares
        /// them. Every row that does not match is reported inside the filter.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwOpisLokale(KsiegaWieczysta kw, List<EwidRow> EwopisRows, EwidTable _tabelaEwopis)
        {
            _bledyKw_podstawaEwopis = new BledyPorownaniaEwid(kw.NumerKw, "lok");
            if (kw.Dzial1.LokalList == null) return _bledyKw_podstawaEwopis;
            if (kw.Dzial1.LokalList.Count == 0) return _bledyKw_podstawaEwopis;



            // sprawdzenie czy wszystkie rekordy z ewidencji maja lokal
            if ( !(EwopisRows.Count == kw.Dzial1.LokalList.Count)) 
            {
                // The first value concatenates the KW lokale through their string conversion;
                // starting from "" makes it begin with a comma. The KW count and the row count go
                // in the two value columns.
                _bledyKw_podstawaEwopis.AddBladPorownania(new BladPorownaniaEwid(kw.Dzial1.LokalList.Aggregate("", (wiersz, next) => wiersz + "," + next),"Niezgodność w liczbie lokali "
                                                                , EwidSlownik.PodRubLokal, "", "iloscLokali", "", kw.Dzial1.LokalList.Count.ToString(), EwopisRows.Count.ToString(), "" ));
            }
           
            foreach (var kwLokal in kw.Dzial1.LokalList)
            {  
                // Where is lazy and runs once inside the foreach, so the "Nie znaleziono adresu"
                // errors are added in step with the comparisons. A KW with 2 lokale and 3 rows,
                // where each lokal matches one row, gets 2 × 2 = 4 such errors.
                foreach (var itemRow in EwopisRows.Where(x => {
                    if ((kwLokal.Ulica.ToLower() + " " + kwLokal.NumerBudynku) == x[_tabelaEwopis.GetColIndexByName("ADRES_NAZ")].ToLower())
                    {
                        return true;
                    }
                    if ( (kwLokal.Ulica.ToLower() + " " + kwLokal.NumerBudynku) ==  x[_tabelaEwopis.GetColIndexByName("ADRES")].ToLower())
                    {
                        return true;
                    }
                    else
                    {
                        // The error records the row's ADRES and JR so the unmatched row can be
                        // found in the base.
                        _bledyKw_podstawaEwopis.AddBladPorownania(new BladPorownaniaEwid(
                                           kwLokal.Lp,
                                           "Nie znaleziono adresu", "Podrubryka 1.4.4 - Lokal", kwLokal.Lp,
                                           "2. Ulica || 3. Numer budynku",
                                           "",
                                           kwLokal.Ulica.ToLower() + " " + kwLokal.NumerBudynku,
                                           x[_tabelaEwopis.GetColIndexByName("ADRES")],
                                           x[_tabelaEwopis.GetColIndexByName("JR")]));
                        return false;
                    }
                }))
                {
                    // Every matching row is compared, so two rows with the same address give two
                    // sets of field checks for one lokal.
                    PorownajLokalEwOpis(ref _bledyKw_podstawaEwopis, kwLokal, itemRow, kw, _tabelaEwopis);
                }
            }
            return _bledyKw_podstawaEwopis;
        }
        /// <summary>
        /// For each KW budynek, keeps the rows whose ADRES_NAZ or ADRES contains one of its
        /// addresses (street plus order number, case-insensitive, trimmed) and compares them. The
        /// ?? "" keeps null address parts from throwing.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwOpisBudynki(KsiegaWieczysta kw, List<EwidRow> EwopisRows, EwidTable _tabelaEwopis)
        {
            _bledyKw_podstawaEwopis = new BledyPorownaniaEwid(kw.NumerKw, "bd");
            if (kw.Dzial1.BudynekList == null) return _bledyKw_podstawaEwopis;
            if (kw.Dzial1.BudynekList.Count == 0) return _bledyKw_podstawaEwopis;

            foreach (var kwBudynek in kw.Dzial1.BudynekList)
            {
                foreach (var itemRow in EwopisRows.Where(x => {
                    foreach (var item in kwBudynek.DaneAdresowe)
                    {
                        var value = (item.NazwaUlicy ?? "") + " " + (item.NumerPorzadkowyBudynku ?? "");
                        if (x[_tabelaEwopis.GetColIndexByName("ADRES_NAZ")].ToLower().Trim()
                                .Contains(value.ToLower().Trim()))
                        {
                            return true;
                        }
                        if (x[_tabelaEwopis.GetColIndexByName("ADRES")].ToLower().Trim()
                                    .Contains(value.ToLower().Trim()))
                        {
                            return true;
                        }
                        // The error is added for each address that fails before the next address
                        // is tried. A row that matches a budynek's second address still leaves an
                        // error for its first one.
                        _bledyKw_podstawaEwopis.AddBladPorownania(
                            new BladPorownaniaEwid(kwBudynek.Lp,
                                "Nie znaleziono adresu", "Podrubryka 1.4.2 - Budynek", kwBudynek.Lp,
                                "4. Dane adresowe",
                                "",
                                value,
                               x[_tabelaEwopis.GetColIndexByName("ADRES")],
                               x[_tabelaEwopis.GetColIndexByName("JR")]));
                    }
                    return false;
                }))
                {
                    // Paired rows go to the detailed budynek comparison with the shared result
                    // object.
                    PorownajBudynekEwOpis(ref _bledyKw_podstawaEwopis, kwBudynek, itemRow, kw, _tabelaEwopis);
                }
            }
            return _bledyKw_podstawaEwopis;
        }

        /// <summary>
        /// Compares one KW działka with one EwOpis row: obręb name (OBR), obręb number (NR_OBR),
        /// each położenie against Dzial1.PolozenieList and the row's OBR, and finally the owners
        /// through Dzial2.GetBledyWlascicieliEwOpis. Every error carries the row's JR value as the
        /// last column.
        /// </summary>
        private void PorownajDzialkaEwOpis(ref BledyPorownaniaEwid bledyKw, Dz1Dzialka kwDzialka, EwidRow itemDzialkaEwOpis, KsiegaWieczysta kW, EwidTable _tabelaEwOpis)
        {
            string blad = "";
            blad = GetBladType(kwDzialka.NazwaObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("OBR")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka,
                                                                                     kwDzialka.Lp, EwidSlownik.DzeObrNzw, "", kwDzialka.NazwaObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("OBR")], itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            // A textual difference in NR_OBR is checked again as integers, so "0012" against "12"
            // adds no error. An empty KW number, or a value that is not an integer, still does.
            blad = GetBladType(kwDzialka.NumerObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("NR_OBR")]);
            if (blad != "")
            {
                try
                {
                    if (!IsEmpty(kwDzialka.NumerObrebu))
                    {
                        var kwNumber = int.Parse(kwDzialka.NumerObrebu);
                        var ewidNumer = int.Parse(itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("NR_OBR")]);
                        if (!(kwNumber == ewidNumer))
                        {
                            bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka,
                                                                                        kwDzialka.Lp, EwidSlownik.DzeObrNr, "", kwDzialka.NumerObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("NR_OBR")], itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                        }
                    }
                    else
                    {
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka,
                                                                                           kwDzialka.Lp, EwidSlownik.DzeObrNr, "", kwDzialka.NumerObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("NR_OBR")], itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                    }

                }
                catch (Exception)
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka,
                                                                                           kwDzialka.Lp, EwidSlownik.DzeObrNr, "", kwDzialka.NumerObrebu, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("NR_OBR")], itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
            }
            foreach (var polozenie in kwDzialka.PolozenieList)
            {
                // found uses exact equality, while the list below uses trimmed lowercase, so a
                // PolozenieId of "1" against a NumerPorzadkowy of "1 " counts as missing.
                var found = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy == polozenie.PolozenieId).ToList();
                var foundliczbyPorzadkowe = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy.Trim().ToLower() == polozenie.PolozenieId.ToLower().Trim()).Select(y => y.Miejscowosc.ToLower().Trim()).ToList();
                // A missing położenie is reported with the KW PolozenieId and a null base value.
                if (found.Count == 0)
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka,
                          kwDzialka.Lp, EwidSlownik.DzePol, polozenie.Lp, polozenie.PolozenieId, null, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
                string itemval = itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("OBR")].ToLower().Trim();
                if (found.Count > 0)
                {
                    // The base OBR value, trimmed and lowercased, must equal one of the
                    // Miejscowosc values of the matching położenie entries.
                    if (!(foundliczbyPorzadkowe.Contains(itemval)))
                    {
                        // An exact match always also matches after trimming and lowercasing, so
                        // the list is non-empty here. The aggregate therefore starts with a comma,
                        // which the Substring removes. Example: ["a","b"] gives ",a,b" and then
                        // "a,b".
                        string bledneLp = foundliczbyPorzadkowe.Aggregate("", (curr, next) => curr + "," + next);
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka, 
                        kwDzialka.Lp, EwidSlownik.DzePol, polozenie.Lp,
                        bledneLp.Substring(0, 1) == "," ? bledneLp.Substring(1) : bledneLp,
                        itemval, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                    }
                }
            }

            // Owner errors for this działka come from Dzial2, which receives the row's WLASCICIEL
            // text and JR value.
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieliEwOpis(itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("WLASCICIEL")], kwDzialka, itemDzialkaEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
        }
        /// <summary>
        /// Compares one KW lokal with one EwOpis row field by field: lokal number, type, number of
        /// rooms, floor and area, then the owners. Parse failures are reported as errors instead of
        /// being raised.
        /// </summary>
        private void PorownajLokalEwOpis(ref BledyPorownaniaEwid bledyKw, Dz1Lokal kwLokal, EwidRow itemLokalEwOpis, KsiegaWieczysta kW, EwidTable _tabelaEwOpis)
        {
            // NR_ADR_LOK
            if (kwLokal.NumerLokalu != itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("NR_ADR_LOK")])
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Błąd Numeru Lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                           kwLokal.Lp, "4. Numer lokalu", "", kwLokal.NumerLokalu, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("NR_ADR_LOK")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            //TYP
            if (!(kwLokal.PrzeznaczenieLokalu.Trim().ToLower().Contains(itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("TYP")].Trim().ToLower())))
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe przeznaczenie lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                       kwLokal.Lp, "5. Przeznaczenie lokalu", "", kwLokal.PrzeznaczenieLokalu, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("TYP")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            //LIZ
            try
            {
                // The room count is the number of OpisLokaluList entries. Example: 3 entries with
                // LIZ "3" gives no error; an empty LIZ makes int.Parse throw, and the catch
                // reports "nie podano ilości izb".
                if (!(kwLokal.OpisLokaluList.Count == (int.Parse(itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("LIZ")]))))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa ilośc izb w lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                               kwLokal.Lp, "6. Opis lokalu", "ilość izb:", kwLokal.OpisLokaluList.Count.ToString(), itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("LIZ")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));

                }
            }
            catch (Exception )
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa ilośc izb w lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                       kwLokal.Lp, "6. Opis lokalu", "", kwLokal.OpisLokaluList.Count.ToString(), "nie podano ilości izb", itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            //NRKON
            try
            {

                // Both floors must parse as integers. Non-numeric text such as the same word on
                // both sides throws and is reported, even though the texts are equal.
                var kwNumer = int.Parse(kwLokal.Kondygnacja);
                var ewidNumer = int.Parse(itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("NRKON")]);
                if (!(kwNumer == ewidNumer))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe piętro", "Podrubryka 1.4.4 - Lokal",
                                                                                                kwLokal.Lp, "8. Kondygnacja", "", kwLokal.Kondygnacja, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("NRKON")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));

                }
            }
            catch (Exception )
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe piętro", "Podrubryka 1.4.4 - Lokal",
                                                                                           kwLokal.Lp, "8. Kondygnacja", "", kwLokal.Kondygnacja, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("NRKON")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            //PUZYT
            try
            {
                double kwPowierzchnia;
                double ewopisPow;
                // Both ',' and '.' become the current culture's decimal separator and "M2" is
                // removed. With a comma culture, "45.50 m2" becomes "45,50" and parses to 45.5.
                // TryParse leaves 0 on failure, so two unparsable values compare equal and add no
                // error.
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                double.TryParse(kW.Dzial1.Obszar.ToUpper().Replace(",", separator).Replace(".", separator)
                    .Replace("M2", string.Empty).Trim(), out kwPowierzchnia);
                double.TryParse(itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("PUZYT")].ToUpper().Replace(",", separator)
                    .Replace(".", separator)
                    .Replace("M2", string.Empty).Trim(), out ewopisPow);
                // The KW side is Dzial1.Obszar of the whole KW, so each lokal row's PUZYT is
                // compared with that one value.
                if (!(kwPowierzchnia == ewopisPow))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa powierzchnia", "Rubryka 1.5 - Obszar", kwLokal.Lp, "1. Obszar", "", kW.Dzial1.Obszar, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("PUZYT")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
            }
            catch (Exception )
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa powierzchnia, nie można porównać wartości", "Rubryka 1.5 - Obszar", kwLokal.Lp, "1. Obszar", "", kW.Dzial1.Obszar, itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("PUZYT")], itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            // Owner errors for this lokal, as in the działka comparison, using WLASCICIEL and JR.
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieliEwOpis(itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("WLASCICIEL")],
                                                                               kwLokal,
                                                                               itemLokalEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
        }
        /// <summary>
        /// Compares one KW budynek with one EwOpis row: the end of the identifier, działka
        /// identifiers and numbers, addresses in ADRES_NAZ and ADRES, the number of storeys, and
        /// finally the owners.
        /// </summary>
        private void PorownajBudynekEwOpis(ref BledyPorownaniaEwid bledyKw, Dz1Budynek kwBudynek, EwidRow itemBudynekEwOpis, KsiegaWieczysta kW, EwidTable _tabelaEwOpis)
        {
            //IDB
            var kwBudId = kwBudynek.IdentyfikatorBudynku.Split('.');
            // Example: a KW identifier ending in ".12_BUD" has last part "12_BUD"; an IDB of
            // "45;12" has last part "12", and adding "_BUD" makes them equal, case-insensitively
            // after trimming.
            var ewopBudId = itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("IDB")].Split(';');
            if (!(kwBudId.Last().ToUpper().Trim() == (ewopBudId.Last() + "_BUD").ToUpper().Trim()))
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Błąd identyfikator budynku", "Podrubryka 1.4.2 - Budynek",
                                                                                              kwBudynek.Lp, "1. Identyfikator budynku", "", kwBudynek.IdentyfikatorBudynku,
                                                                                              itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("IDB")], itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }
            // identyfikatory działki
            foreach (var kwDzialkaId in kwBudynek.IdentyfikatorDzialki)
            {
                // Each DzialkaId listed for the budynek must appear exactly among the
                // IdentyfikatorDzialki values of the KW's own działki.
                var idDzialki = kW.Dzial1.DzialkaList.Select(x => x.IdentyfikatorDzialki).ToList();
                if (!idDzialki.Contains(kwDzialkaId.DzialkaId))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Błąd identyfikator działki", "2. Identyfikator działki",
                       kwBudynek.Lp, "1. Identyfikator budynku",
                       kwDzialkaId.Lp, kwDzialkaId.DzialkaId,
                       "identyfikator nie istnieje w liście działek", itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
            }
            // numery dzialek
            foreach (var kwDzialki in kwBudynek.IdentyfikatorDzialki)
            {
                // The first ';' part of IDB, or the whole IDB when there is no ';', must be one of
                // the KW NumerDzialki values. The test does not depend on the loop entry, so one
                // mismatch is reported once per IdentyfikatorDzialki entry.
                var checkDzialkaNr = kW.Dzial1.DzialkaList.Select(x => x.NumerDzialki).ToList();
                string ewopisNrDzialki;
                if (itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("IDB")].Contains(';'))
                {
                    ewopisNrDzialki = itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("IDB")].Split(';').FirstOrDefault();
                }
                else
                {
                    ewopisNrDzialki = itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("IDB")];
                }

                if (!checkDzialkaNr.Contains(ewopisNrDzialki))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Nie ma takiego numeru działki", "Podrubryka 1.4.2 - Budynek",
                                      kwBudynek.Lp, "2. Identyfikator działki",
                                      kwDzialki.Lp, kwDzialki.DzialkaId,
                                      "identyfikator nie istnieje w liście działek", itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
            }

            // dane adresowe
            foreach (var kwDaneAdresowe in kwBudynek.DaneAdresowe)
            {
                // ulica
                if (!itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("ADRES_NAZ")].ToLower().Trim().Contains( (kwDaneAdresowe.NazwaUlicy + " " +kwDaneAdresowe.NumerPorzadkowyBudynku).ToLower().Trim()))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Nie ma takiego numeru działki", "Podrubryka 1.4.2 - Budynek",
                                                            kwBudynek.Lp, "4. Dane adresowe",
                                                            kwDaneAdresowe.Lp, kwDaneAdresowe.NazwaUlicy+ " "+ kwDaneAdresowe.NumerPorzadkowyBudynku,
                                                            itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("ADRES_NAZ")], itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
                if (!itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("ADRES")].ToLower().Trim().Contains( (kwDaneAdresowe.NazwaUlicy + " " +kwDaneAdresowe.NumerPorzadkowyBudynku).ToLower().Trim()))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Nie ma takiego numeru działki", "Podrubryka 1.4.2 - Budynek",
                                                            kwBudynek.Lp, "4. Dane adresowe",
                                                            kwDaneAdresowe.Lp, kwDaneAdresowe.NazwaUlicy+ " "+ kwDaneAdresowe.NumerPorzadkowyBudynku,
                                                            itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("ADRES")], itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
                }
            }
            // Liczba kondygnacji naziemnych
            if (!(kwBudynek.LiczbaKondygnacji.Trim().ToLower() ==
                itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("LKON")].ToLower().Trim().Split(',')[0]))
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Błąd liczba kondygnacji ", "Podrubryka 1.4.2 - Budynek",
                                                                                       kwBudynek.Lp, "5. Liczba kondygnacji", "", kwBudynek.LiczbaKondygnacji, itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("LKON")], itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")]));
            }

            // wlasciciele
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieliEwOpis(itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("WLASCICIEL")], 
                                                                             kwBudynek, 
                                                                             itemBudynekEwOpis[_tabelaEwOpis.GetColIndexByName("JR")] ));
        }
        /// <summary>
        /// Returns the segment after the first dot up to the next one: "1.2.3" gives "2", and a
        /// value without a dot is returned unchanged. getNrDzialki takes the last segment instead.
        /// </summary>
        private string getNumerdzialkiEwOpis(string nr)
        {
            if (nr.Contains(".")) 
            {
                return nr.Split('.')[1];
            }else
            {
                return nr;
            }
        }
        #endregion

        /// <summary>
        /// Holds the KW list and the form for the whole analysis. The form receives status messages
        /// and kwCount is the progress denominator.
        /// </summary>
        public PorownanieEwid(List<KsiegaWieczysta> listaKsiagWieczystych, MainForm mainForm)
        {
            _listaKsiagWieczystych = listaKsiagWieczystych;
            _mainForm = mainForm;
            kwCount = _listaKsiagWieczystych.Count;
        }

        /// <summary>
        /// For each KW with działki, fetches its SwdeManager rows. Unlike the Ewid pass, a KW
        /// without rows is only listed as not found and gets no error entry. The collected errors,
        /// including those of earlier passes on this instance, are exported with the per-KW option.
        /// </summary>
        public void AnalizujDzialkiSwdeManager(EwidTable tabelaSweDzialki, string zbiorczyPath, bool eachKwFile, bool isAll = false)
        {
            int i = 0;
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList?.Count > 0))
            {
                var ewRec = tabelaSweDzialki.swdeGetRowsByKw(kw.NumerKw);
                if (ewRec.Count == 0)
                {
                    _kwNieZnalezioneWSwdeManagerDzialki.Add(kw.NumerKw);
                    continue;
                }
                else
                {
                    _zanalizowaneSwdeManagerKwDzialki.Add(kw.NumerKw);
                    _bledyKwList.Add(AnalizujKwZswdeManagerDzialki(kw, ewRec, tabelaSweDzialki));
                    // i counts only the analysed KW, so progress is shown at 0, 10, 20 and so on,
                    // out of the full kwCount.
                    if (i % 10 == 0)
                    {
                        _mainForm.SetStatusLabel("Zanalizowano: " + i + "/" + kwCount);
                    }
                    i += 1;
                }
            }

            // Exports the whole accumulated _bledyKwList, so a budynek pass run earlier on the
            // same instance is included.
            ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            ExportListToExcel("SwdeManager_dz_zanalizowaneKW.xls", _zanalizowaneSwdeManagerKwDzialki);
            ExportListToExcel("SwdeManager_dz_nieznalezione_w_ewid.xls", _kwNieZnalezioneWSwdeManagerDzialki);
            _mainForm.SetStatusLabel("Zakończono analize budynków.");
        }

        /// <summary>
        /// Budynek counterpart of AnalizujDzialkiSwdeManager, with the same skip for KW without
        /// rows and the same export of all accumulated results.
        /// </summary>
        public void AnalizujBudynkiSwdeManager(EwidTable tabelaSwdeBudynki, string zbiorczyPath, bool eachKwFile, bool isAll = false)
        {
            int i = 0;
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.BudynekList?.Count > 0))
            {
                var ewRec = tabelaSwdeBudynki.swdeGetRowsByKw(kw.NumerKw);
                if (ewRec.Count == 0)
                {
                    _kwNieZnalezioneWSwdeManagerBudynki.Add(kw.NumerKw);
                    continue;
                }
                else
                {
                    _zanalizowaneSwdeManagerKwBudynki.Add(kw.NumerKw);
                    _bledyKwList.Add(AnalizujKwZswdeManagerBudynki(kw, ewRec, tabelaSwdeBudynki));
                    if (i % 10 == 0)
                    {
                        _mainForm.SetStatusLabel("Zanalizowano: " + i + "/" + kwCount);
                    }
                    i += 1;
                }
            }

            ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            ExportListToExcel("SwdeManager_bud_zanalizowaneKW.xls", _zanalizowaneSwdeManagerKwBudynki);
            ExportListToExcel("SwdeManager_bud_nieznalezione_w_ewid.xls", _kwNieZnalezioneWSwdeManagerBudynki);
            _mainForm.SetStatusLabel("Zakończono analize budynków.");
        }

        /// <summary>
        /// Ewid działka pass. Every KW with działki is compared, including those without rows, so
        /// their działki appear as missing from the base. Unlike the budynek and lokal passes, the
        /// export runs whatever isAll is.
        /// </summary>
        public void AnalizujDzialki(EwidTable tabelaEwidDzialki, string zbiorczyPath, bool eachKwFile, bool isAll = false)
        {
            _eachKwFile = eachKwFile;

            int i = 0;
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList?.Count > 0))
            {
                var ewRec = tabelaEwidDzialki.EwidGetRowsByKw(kw.NumerKw);
                if (ewRec.Count == 0) 
                    _kwNieZnalezioneWEwidDzialki.Add(kw.NumerKw);
                else
                    _zanalizowaneKwDzialki.Add(kw.NumerKw);

                _bledyKwList.Add(AnalizujKwZEwidDzialki(kw, ewRec, tabelaEwidDzialki));
                if (i % 10 == 0)
                {
                    _mainForm.SetStatusLabel("Zanalizowano: " + i + "/" + kwCount);
                }
                i += 1;
            }
   
            ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            ExportListToExcel("dz_zanalizowaneKW.xls", _zanalizowaneKwDzialki);
            ExportListToExcel("dz_nieznalezione_w_ewid.xls", _kwNieZnalezioneWEwidDzialki);
            _mainForm.SetStatusLabel("Zakończono analizę działek.");
        }

        /// <summary>
        /// Ewid budynek pass without progress messages. When isAll is true the error export is
        /// skipped so that ExportZbiorczy can write one combined report later. The KW lists are
        /// written either way.
        /// </summary>
        public void AnalizujBudynki(EwidTable tabelaEwidBudynki, string zbiorczyPath, bool eachKwFile, bool isAll = false)
        {
            _eachKwFile = eachKwFile;
            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.BudynekList?.Count > 0))
            {
                var ewRec = tabelaEwidBudynki.EwidGetRowsByKw(kw.NumerKw);
                if (ewRec.Count == 0) 
                    _kwNieZnalezioneWEwidBudynki.Add(kw.NumerKw);
                else
                    _zanalizowaneKwBudynki.Add(kw.NumerKw);

                _bledyKwList.Add(AnalizujKwZEwidBudynki(kw, ewRec, tabelaEwidBudynki));
            }
            if (!isAll)
            {
                ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            }
            ExportListToExcel("bd_zanalizowaneKW.xls", _zanalizowaneKwBudynki);
            ExportListToExcel("bd_nieznalezione_w_ewid.xls", _kwNieZnalezioneWEwidBudynki);
            _mainForm.SetStatusLabel("Zakończono analizę budynków.");
        }

        /// <summary>
        /// Ewid lokal pass with the same isAll rule as AnalizujBudynki. KW without rows are
        /// compared too, which reports each of their lokale as not found in the Ewid data.
        /// </summary>
        public void AnalizujLokale(EwidTable tabelaEwidLokale, string zbiorczyPath, bool eachKwFile, bool isAll = false)
        {
            _eachKwFile = eachKwFile;

            foreach (var kw in _listaKsiagWieczystych.Where(x => x.Dzial1.LokalList?.Count > 0))
            {
                var ewRec = tabelaEwidLokale.EwidGetRowsByKw(kw.NumerKw);
                if (ewRec.Count == 0) 
                    _kwNieZnalezioneWEwidLokale.Add(kw.NumerKw);
                else
                    _zanalizowaneKwLokale.Add(kw.NumerKw);

                _bledyKwList.Add(AnalizujKwZEwidLokale(kw, ewRec, tabelaEwidLokale));
            }

            if (!isAll)
            {
                ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            }
            ExportListToExcel("lok_zanalizowaneKW.xls", _zanalizowaneKwLokale);
            ExportListToExcel("lok_nieznalezione_w_ewid.xls", _kwNieZnalezioneWEwidLokale);
            _mainForm.SetStatusLabel("Zakończono analizę lokali.");
        }

        /// <summary>
        /// Writes every result gathered by the Ewid and SwdeManager passes so far into one
        /// workbook, for use after passes run with isAll set.
        /// </summary>
        public void ExportZbiorczy(string zbiorczyPath, bool eachKwFile)
        {
            ExportBledyKwToExcel(_bledyKwList, zbiorczyPath, eachKwFile);
            _mainForm.SetStatusLabel("Zapisano wszystkie.");
        }

        /// <summary>
        /// Checks in both directions by działka number. Every row number, cut to its last dot
        /// segment, must match a KW NumerDzialki. Every KW działka must match at least one row by
        /// that cut number. Each matching pair is then compared field by field.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZswdeManagerDzialki(KsiegaWieczysta kw, List<EwidRow> swdeManagerRows, EwidTable _tabelaSwdeManager)
        {
            _bledyKw_podstawa = new BledyPorownaniaEwid(kw.NumerKw, "dz");
            if (kw.Dzial1.DzialkaList == null) return _bledyKw_podstawa;
            if (kw.Dzial1.DzialkaList.Count == 0) return _bledyKw_podstawa;

            var checkedNrList = swdeManagerRows.Select(x => x[_tabelaSwdeManager.GetColIndexByName("Nr działki")]).ToList();
            foreach (var dzEwid in checkedNrList)
            {
                // Example: a row value "A.B.12" is cut to "12", and the KW must have a działka
                // whose NumerDzialki is exactly "12".
                var targetKw = kw.Dzial1.DzialkaList.Where(x => x.NumerDzialki == getNrDzialki(dzEwid)).ToList();
                if (targetKw.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(getNrDzialki(dzEwid) + " ", 
                        EwidSlownik.BlNoDzInKw,
                        EwidSlownik.PodRubDzialka,
                        "",
                        EwidSlownik.DzeNr,
                        "",
                        "",
                        getNrDzialki(dzEwid), ""));
                }
            }

            foreach (var kwDzialka in kw.Dzial1.DzialkaList)
            {
                // Two rows with the same cut number are both compared with the KW działka, so
                // their errors appear twice.
                var targetSW = swdeManagerRows.Where(x => getNrDzialki(x[_tabelaSwdeManager.GetColIndexByName("Nr działki")]) == kwDzialka.NumerDzialki).ToList();
                if (targetSW.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki + " ", 
                        EwidSlownik.BlNoDzInEwid, 
                        EwidSlownik.PodRubDzialka, 
                        kwDzialka.Lp, 
                        EwidSlownik.DzeNr, 
                        "", 
                        kwDzialka.NumerDzialki, 
                        "",
                        ""));
                }
                foreach (var itemRow in targetSW)
                {
                    PorownajDzialkaSwdeManager(ref _bledyKw_podstawa, kwDzialka, itemRow, kw, _tabelaSwdeManager);
                }
            }

            return _bledyKw_podstawa;
        }

        /// <summary>
        /// Pairs rows and KW budynki by exact, case-sensitive equality of the whole identifier in
        /// both directions, then compares each pair with PorownajBudynek.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZswdeManagerBudynki(KsiegaWieczysta kw, List<EwidRow> swdeManagerRows, EwidTable _tabelaSwdeManager)
        {
            _bledyKw_podstawa = new BledyPorownaniaEwid(kw.NumerKw, "bd");
            if (kw.Dzial1.BudynekList == null) return _bledyKw_podstawa;
            if (kw.Dzial1.BudynekList.Count == 0) return _bledyKw_podstawa;

            // Rows are paired with the KW buildings by the whole building identifier.
            var checkedIdList = swdeManagerRows.Select(x => x[_tabelaSwdeManager.GetColIndexByName("Identyfikator")]).ToList();
            foreach (var budSwde in checkedIdList)
            {
                // A row identifier that no KW budynek carries is reported with the row identifier
                // in the base column.
                if (kw.Dzial1.BudynekList.Where(x => x.IdentyfikatorBudynku == budSwde).ToList().Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(budSwde + " ", "Brak budynku z Ewid", "Podrubryka 1.4.2 - Budynek",
                                                                                "", "Budynek", "", "", budSwde, ""));
                }
            }

            foreach (var kwBudynek in kw.Dzial1.BudynekList)
            {
                var targetSW = swdeManagerRows.Where(x => x[_tabelaSwdeManager.GetColIndexByName("Identyfikator")] == kwBudynek.IdentyfikatorBudynku).ToList();
                if (targetSW.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Brak budynku z KW w Danych ewid", "Podrubryka 1.4.2 - Budynek",
                                                                                kwBudynek.Lp, "Budynek", "", kwBudynek.IdentyfikatorBudynku, "", ""));
                }
                foreach (var itemRow in targetSW)
                {
                    PorownajBudynek(ref _bledyKw_podstawa, kwBudynek, itemRow, kw, _tabelaSwdeManager);
                }
            }

            return _bledyKw_podstawa;
        }

        /// <summary>
        /// Compares one KW działka with one SwdeManager row: identifier against "Nr działki", obręb
        /// number (passed through AppTools.uzupelnijZera with 4), obręb number against the second
        /// dot segment of "Nr działki", obręb name against "Jednostka ew.", położenie entries,
        /// dominant klasoużytek, then the owners. Errors carry an empty JR column.
        /// </summary>
        private void PorownajDzialkaSwdeManager(ref BledyPorownaniaEwid bledyKw, Dz1Dzialka kwDzialka, EwidRow itemDzialkaSwdeManager, KsiegaWieczysta kW, EwidTable _tabelaSwdeManager)
        {
            string blad = "";
            blad = GetBladType(kwDzialka.IdentyfikatorDzialki, itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Nr działki")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki,
                                                                blad,
                                                                EwidSlownik.PodRubDzialka,
                                                                kwDzialka.Lp,
                                                                EwidSlownik.DzeId,
                                                                "",
                                                                kwDzialka.IdentyfikatorDzialki,
                                                                itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Nr działki")],
                                                                ""));
            }
            // Both obręb numbers are normalised the same way before comparison, so only values
            // that still differ afterwards are reported.
            var swdeField = AppTools.uzupelnijZera(itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Obręb ew.")], 4);
            var kwField =AppTools.uzupelnijZera(kwDzialka.NumerObrebu, 4);
            blad = GetBladType(kwField, swdeField);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki,
                                                                  blad,
                                                                  EwidSlownik.PodRubDzialka,
                                                                  kwDzialka.Lp,
                                                                  EwidSlownik.DzeObrNr,
                                                                  "",
                                                                  kwDzialka.NumerObrebu,
                                                                  itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Obręb ew.")],
                                                                  ""));
            }
            string checkNrDzialki = itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Nr działki")];
            if (!IsEmpty(checkNrDzialki))
            {
                // For a cell "X.Y.Z", NumerObrebu is first compared with "Y". If that differs it
                // is compared with "X.Y", and only when both differ is an error added, with "Y" as
                // the base value.
                if (checkNrDzialki.Contains("."))
                {
                    if (checkNrDzialki.Split('.').ToList().Count > 1)
                    {
                        string checkNrDzialki2 = checkNrDzialki.Split('.')[1];
                        blad = GetBladType(AppTools.uzupelnijZera(kwDzialka.NumerObrebu, 4), AppTools.uzupelnijZera(checkNrDzialki2, 4));
                        if (blad != "")
                        {
                            blad = GetBladType(AppTools.uzupelnijZera(kwDzialka.NumerObrebu, 4), AppTools.uzupelnijZera(checkNrDzialki.Split('.')[0]+"."+ checkNrDzialki2, 4));
                            if (blad != "")
                            {
                                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki,
                                                              blad,
                                                              EwidSlownik.PodRubDzialka,
                                                              kwDzialka.Lp,
                                                              EwidSlownik.DzeObrNr,
                                                              "",
                                                              kwDzialka.NumerObrebu,
                                                              checkNrDzialki2, ""));
                            }
                        }
                    }
                }
            }
            // The KW obręb name is compared with the row's "Jednostka ew." value,
            // case-insensitively.
            blad = GetBladType(kwDzialka.NazwaObrebu, itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Jednostka ew.")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki,
                                                                 blad,
                                                                 EwidSlownik.PodRubDzialka,
                                                                 kwDzialka.Lp,
                                                                 EwidSlownik.DzeObrNzw,
                                                                 "",
                                                                 kwDzialka.NazwaObrebu,
                                                                 itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Jednostka ew.")], ""));
            }

            // Only checks that each położenie of the działka exists in Dzial1.PolozenieList by
            // exact NumerPorzadkowy; the miejscowość is not checked in this source.
            foreach (var polozenie in kwDzialka.PolozenieList)
            {
                var found = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy == polozenie.PolozenieId).ToList();
                if (found.Count == 0)
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka,
                          kwDzialka.Lp, EwidSlownik.DzePol, polozenie.Lp, polozenie.PolozenieId,"", ""));
                }
            }
            // Finds the klasoużytek with the largest area. The cell is split on ';' and each entry
            // must be exactly "KEY AREA". Example with a comma culture: "X 0,5000; Y 1,2000" gives
            // 0.5 and 1.2, so maxKey is "Y". Entries with another number of parts, or whose area
            // does not parse, are skipped.
            var checkedKlasaUzytku = itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Klasoużytki")];
            var maxDzidx = 0.00;
            var maxKey = "";
            foreach (var nr in checkedKlasaUzytku.Split(';'))
            {
                var nrparts = nr.Trim().Split(' ').ToList();
                if (nrparts.Count == 2)
                {
                    try
                    {
                        // The area text loses "ha", brackets, "a" and "ar", and both separators
                        // become the current culture's decimal separator before parsing.
                        var dz = double.Parse(nrparts[1]?.ToLower().Replace("ha", string.Empty)
                            .Replace("(", string.Empty)
                            .Replace(")", string.Empty)
                            .Replace("a", string.Empty)
                            .Replace("ar", string.Empty)
                            .Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            .Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                        if (dz > maxDzidx)
                        {
                            maxDzidx = dz;
                            maxKey = nrparts[0];
                        }
                    }catch(Exception ex)
                    {
                        continue;
                    }
                }
            }
            // If no entry gave an area above 0, maxKey stays "" and that empty key is what gets
            // looked up.
            var kluczVal = _ewidSposobKorzystania.GetPelnaNazwa(maxKey);
            // The KW SposobKorzystania, trimmed and lowercased, must contain the full name; the
            // error type then comes from GetBladType on the two texts.
            if (!kwDzialka.SposobKorzystania.ToLower().Trim().Contains(kluczVal.ToLower()))
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, GetBladType(kwDzialka.SposobKorzystania, kluczVal), EwidSlownik.PodRubDzialka,
                                                 kwDzialka.Lp, EwidSlownik.DzeSpKorz, "", kwDzialka.SposobKorzystania, kluczVal, ""));
            }

            // wlasciciele
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieliSwdeManager(itemDzialkaSwdeManager[_tabelaSwdeManager.GetColIndexByName("Właściciele/Władający")], 
                kwDzialka,
                ""));
        }
        #region SwdeManager
        /// <summary>
        /// Returns the last dot segment, so "A.B.12" gives "12"; a value without a dot is returned
        /// as it is.
        /// </summary>
        private string getNrDzialki(string dzEwid)
        {
            string found;
            if (dzEwid.Contains('.'))
                found = dzEwid.Split('.').Last();
            else
                found = dzEwid;
            return found;
        }
        #endregion

        #region EwidDzialki and Budynki
        /// <summary>
        /// Pairs KW działki and Ewid rows by exact "Nr działki" equality in both directions. Rows
        /// without a KW match are reported with their Nr JR, and KW działki without rows are
        /// reported with their Lp. Each matched pair goes to PorownajDzialka.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwidDzialki(KsiegaWieczysta kw, List<EwidRow> ewidRows, EwidTable _tabelaEwid)
        {
            _bledyKw_podstawa = new BledyPorownaniaEwid(kw.NumerKw, "dz");
            if (kw.Dzial1.DzialkaList == null) return _bledyKw_podstawa;
            if (kw.Dzial1.DzialkaList.Count == 0) return _bledyKw_podstawa;

            var checkedNrList = ewidRows.Select(x => x[_tabelaEwid.GetColIndexByName("Nr działki")]).ToList();

            foreach (var dzEwid in checkedNrList)
            {
                var targetKw = kw.Dzial1.DzialkaList.Where(x => x.NumerDzialki == dzEwid).ToList();
                var nrProtokol = "";
                if (targetKw.Count == 0)
                {
                    try
                    {
                        // dzEwid was taken from these same rows, so at least one row matches and
                        // the first row's Nr JR is always found.
                        var ewRec = ewidRows.Where(x => x[_tabelaEwid.GetColIndexByName("Nr działki")] == dzEwid)
                            .Select(y => y[_tabelaEwid.GetColIndexByName("Nr JR")]).FirstOrDefault();
                        nrProtokol = ewRec;
                    }
                    catch (Exception) { nrProtokol = ""; }
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(dzEwid +" ", EwidSlownik.BlNoDzInKw, EwidSlownik.PodRubDzialka, null,
                                                                                            EwidSlownik.DzeNr,
                                                                                            null,
                                                                                            "",
                                                                                            dzEwid,
                                                                                            nrProtokol));
                }
            }

            foreach (var kwDzialka in kw.Dzial1.DzialkaList)
            {
                // Every row with the same number is compared, so duplicate rows give duplicate
                // field errors.
                var targetSW = ewidRows.Where(x => x[_tabelaEwid.GetColIndexByName("Nr działki")] == kwDzialka.NumerDzialki).ToList();
                if (targetSW.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki + " ", EwidSlownik.BlNoDzInEwid, EwidSlownik.PodRubDzialka, kwDzialka.Lp, EwidSlownik.DzeNr, null, kwDzialka.NumerDzialki, "",""));
                }
                foreach (var itemRow in targetSW)
                {
                    PorownajDzialka(ref _bledyKw_podstawa, kwDzialka, itemRow, kw, _tabelaEwid);
                }
            }

            return _bledyKw_podstawa;
        }

        /// <summary>
        /// First pass: each Ewid row must tie to some KW budynek, by equal identifier, by a działka
        /// id equal to the identifier before its first '_', or by an equal address string;
        /// otherwise it is reported. Second pass: each KW budynek is compared with the rows tied to
        /// it by a slightly different set of rules.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwidBudynki(KsiegaWieczysta kw, List<EwidRow> ewidRows, EwidTable _tabelaEwid)
        {
            _bledyKw_podstawa = new BledyPorownaniaEwid(kw.NumerKw, "bd");
            if (kw.Dzial1.BudynekList == null) return _bledyKw_podstawa;
            if (kw.Dzial1.BudynekList.Count == 0) return _bledyKw_podstawa;

            var budynekList = new List<Dz1Budynek>();
            foreach (var itemRow in ewidRows)
            {
                var buds = new List<Dz1Budynek>();
                buds.AddRange(kw.Dzial1.BudynekList.Where(x => x.IdentyfikatorBudynku == itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")]).ToList());
                buds.AddRange(kw.Dzial1.BudynekList.Where(x =>
                {
                    foreach (var item in x.IdentyfikatorDzialki)
                    {
                        // Example: row identifier "A.B.12_3" gives "A.B.12", which is compared
                        // case-insensitively with each DzialkaId of the budynek.
                        if (item.DzialkaId.ToLower() == itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")].Split('_')[0].ToLower()) return true;
                    }
                    return false;
                }).ToList());

                buds.AddRange(kw.Dzial1.BudynekList.Where(x =>
                {
                    foreach (var item in x.DaneAdresowe)
                    {
                        // ToAdresString of each KW address must equal the row's Adres,
                        // case-insensitively.
                        if (item.ToAdresString().ToLower() == itemRow[_tabelaEwid.GetColIndexByName("Adres")].ToLower()) return true;
                    }
                    return false;
                }).ToList());

                if (buds.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")], "Brak budynku z Ewid", "Podrubryka 1.4.2 - Budynek",
                                                                                "", "Budynek", "", itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")],"",itemRow[_tabelaEwid.GetColIndexByName("Nr JRB")]));
                }
                else
                {
                    budynekList.AddRange(buds);
                }
            }

            foreach (Dz1Budynek kwBudynek in kw.Dzial1.BudynekList)
            {
                
                // A row is paired when identifiers are equal ignoring case, or when a DzialkaId
                // equals the identifier up to its last '.' plus "." plus the row's "Nr działki".
                // Example: identifier "A.B.7_1" with "Nr działki" "12" gives "A.B.12". An address
                // equal to Adres also pairs the row.
                foreach (var itemRow in ewidRows.Where(x => {
                    if (kwBudynek.IdentyfikatorBudynku.ToLower() == x[_tabelaEwid.GetColIndexByName("Identyfikator")].ToLower())
                    {
                        return true;
                    }
                    foreach (var item in kwBudynek.IdentyfikatorDzialki)
                    {
                        var left = x[_tabelaEwid.GetColIndexByName("Nr działki")].ToLower();
                        var right = x[_tabelaEwid.GetColIndexByName("Identyfikator")].Substring(0, x[_tabelaEwid.GetColIndexByName("Identyfikator")].LastIndexOf('.'));
                        if (item.DzialkaId.ToLower() == (right + "." + left).ToLower()) return true;
                    }
                    foreach (var item in kwBudynek.DaneAdresowe)
                    {
                        if (item.ToAdresString().ToLower() == x[_tabelaEwid.GetColIndexByName("Adres")].ToLower()) return true;
                    }

                    // Added inside the filter for every row that fails to pair, so each KW budynek
                    // produces one error per unrelated row.
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, "Brak budynku z KW w Danych ewid", "Podrubryka 1.4.2 - Budynek",
                                                                                    "", "Budynek", "", x[_tabelaEwid.GetColIndexByName("Identyfikator")],"", x[_tabelaEwid.GetColIndexByName("Nr JRB")]));
                    return false;
                }))
                {
                    PorownajBudynek(ref _bledyKw_podstawa, kwBudynek, itemRow, kw, _tabelaEwid);
                }
            }
            return _bledyKw_podstawa;
        }
        #endregion
        #region EwidLokale
        /// <summary>
        /// Reports Ewid rows whose identifier matches no KW lokal exactly. Then, for each KW lokal,
        /// it compares the rows that have the same identifier ignoring case, or whose Adres
        /// contains the lokal's street ignoring case.
        /// </summary>
        private BledyPorownaniaEwid AnalizujKwZEwidLokale(KsiegaWieczysta kw, List<EwidRow> ewidRows, EwidTable _tabelaEwid)
        {
            _bledyKw_podstawa = new BledyPorownaniaEwid(kw.NumerKw, "lok");
            if (kw.Dzial1.LokalList == null) return _bledyKw_podstawa;
            if (kw.Dzial1.LokalList.Count == 0) return _bledyKw_podstawa;
                       
            foreach (var itemRow in ewidRows)
            {
                var targetKw = kw.Dzial1.LokalList.Where(x => x.IdentyfikatorLokalu == itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")]).ToList();
                if (targetKw.Count == 0)
                {
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")], "Brak Lokalu z Ewid", "Podrubryka 1.4.4 - Lokal",
                                                                                "", "Lokal", "", "", itemRow[_tabelaEwid.GetColIndexByName("Identyfikator")], itemRow[_tabelaEwid.GetColIndexByName("Nr JR")]));
                }
            }

            foreach (var kwLokal in kw.Dzial1.LokalList)
            {
                foreach (var itemRow in ewidRows.Where(x => {
                    if (kwLokal.IdentyfikatorLokalu.ToLower() == x[_tabelaEwid.GetColIndexByName("Identyfikator")].ToLower())
                    {
                        return true;
                    }
                    // Street containment pairs a lokal with every row on that street, so several
                    // lokale in one building are each compared with all of those rows.
                    if (x[_tabelaEwid.GetColIndexByName("Adres")].ToLower().Contains(kwLokal.Ulica.ToLower()))
                    {
                        return true;
                    }
                    // Added inside the filter for each row that fails to pair with this lokal.
                    _bledyKw_podstawa.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Brak Lokalu z KW w Danych ewid", "Podrubryka 1.4.4 - Lokal",
                                                                                    kwLokal.Lp, "Lokal", "", kwLokal.IdentyfikatorLokalu, "", ""));
                    return false;
                }))
                {
                    PorownajLokal(ref _bledyKw_podstawa, kwLokal, itemRow, kw, _tabelaEwid);
                }
            }

            return _bledyKw_podstawa;
        }
        #endregion
        /// <summary>
        /// Never returns null, so callers can enumerate the result directly.
        /// </summary>
        public List<BledyPorownaniaEwid> GetListaBledow()
        {
            if (_bledyKwList == null)
                return new List<BledyPorownaniaEwid>();
            return _bledyKwList;
        }

        /// <summary>
        /// Holds only the result of the last EwOpis pass, since each pass replaces the list.
        /// </summary>
        public List<BledyPorownaniaEwid> GetListaBledowEwOpis()
        {
            return _bledyKwListEwopis;
        }

        /// <summary>
        /// Compares one KW działka with one Ewid row: identifier, obręb number taken from the
        /// identifier, obręb name, położenie entries with their miejscowość, streets, dominant
        /// klasoużytek, then owners through Dzial2.GetBledyWlascicieli. Every error carries the
        /// row's Nr JR.
        /// </summary>
        private void PorownajDzialka(ref BledyPorownaniaEwid bledyKw, Dz1Dzialka kwDzialka, EwidRow itemDzialkaEwid, KsiegaWieczysta kW, EwidTable _tabelaEwid)
        {
            string blad = "";
            blad = GetBladType(kwDzialka.IdentyfikatorDzialki, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Identyfikator")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka, kwDzialka.Lp, EwidSlownik.DzeId, null, kwDzialka.IdentyfikatorDzialki, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Identyfikator")], itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
            }
            string checkNrDzialki = itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Identyfikator")];
            if(!IsEmpty(checkNrDzialki))
            {
                if(checkNrDzialki.Contains("."))
                {
                    if(checkNrDzialki.Split('.').ToList<string>().Count > 1)
                    {
                        string checkNrDzialki2 = checkNrDzialki.Split('.').ToList()[1];
                        // Example: with identifier "A.0005.12", NumerObrebu is compared with
                        // "0005" and, if that differs, with "A.0005". Only when both differ is
                        // "0005" reported. No zero-padding is applied here, unlike in the
                        // SwdeManager comparison.
                        blad = GetBladType(kwDzialka.NumerObrebu, checkNrDzialki2);
                        if (blad != "")
                        {
                            blad = GetBladType(kwDzialka.NumerObrebu, checkNrDzialki.Split('.').ToList()[0] + "." + checkNrDzialki2);
                            if (blad != "")
                            {
                                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka, kwDzialka.Lp, EwidSlownik.DzeObrNr, null, kwDzialka.NumerObrebu, checkNrDzialki2, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                            }
                        }
                    }
                }
            }
            blad = GetBladType(kwDzialka.NazwaObrebu, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Obręb")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, blad, EwidSlownik.PodRubDzialka, kwDzialka.Lp, EwidSlownik.DzeObrNzw, null, kwDzialka.NazwaObrebu, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Obręb")], itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
            }


            foreach (var polozenie in kwDzialka.PolozenieList)
            {
                var found = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy == polozenie.PolozenieId).ToList();
                // Exact match decides whether the położenie exists. The trimmed, lowercased match
                // supplies the Miejscowosc values that the row's Obręb must be among.
                var foundliczbyPorzadkowe = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy.Trim().ToLower() == polozenie.PolozenieId.ToLower().Trim()).Select(y => y.Miejscowosc.ToLower().Trim()).ToList();
                if (found.Count == 0)
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka,
                        kwDzialka.Lp, EwidSlownik.DzePol, polozenie.Lp, polozenie.PolozenieId, null, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                }
                string itemval = itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Obręb")].ToLower().Trim();
                if (found.Count > 0)
                {
                    if (!(foundliczbyPorzadkowe.Contains(itemval)))
                    {
                        // The list is non-empty when found is non-empty, so the leading comma from
                        // the "" seed is always present and removed. ["a","b"] becomes "a,b".
                        string bledneLp = foundliczbyPorzadkowe.Aggregate("", (curr, next) => curr + "," + next);
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka,
                        kwDzialka.Lp, EwidSlownik.DzePol, polozenie.Lp, 
                        bledneLp.Substring(0, 1) == "," ? bledneLp.Substring(1) : bledneLp,
                        itemval, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                    }
                }
            }

            foreach (var ulicaId in kwDzialka.UlicaList)
            {
                var ulicaval = itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Adres")];
                // An empty Adres skips the street check. Otherwise each UlicaId must occur in
                // Adres, ignoring case.
                if (!IsEmpty(ulicaval))
                    if (!(ulicaval.ToLower().Contains(ulicaId.UlicaId.ToLower())))
                    {
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, EwidSlownik.BlDiffVal, EwidSlownik.PodRubDzialka,
                                kwDzialka.Lp, EwidSlownik.DzeUl, ulicaId.Lp, ulicaId.UlicaId, ulicaval, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                    }
            }

            string sposobKorz = itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Klasoużytki")];
            var maxDzidx = 0.00;
            var maxKey = "";
            // Same dominant-klasoużytek search as in PorownajDzialkaSwdeManager: entries of the
            // form "KEY AREA" separated by ';', where the largest parsed area wins and unparsable
            // entries are skipped.
            foreach(var nr in sposobKorz.Split(';'))
            {
                var nrparts = nr.Trim().Split(' ').ToList();
                if(nrparts.Count == 2)
                {
                    try
                    { 
                        var dz = double.Parse(nrparts[1]?.ToLower().Replace("ha", string.Empty)
                            .Replace("(", string.Empty)
                            .Replace(")", string.Empty)
                            .Replace("a", string.Empty)
                            .Replace("ar", string.Empty)
                            .Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            .Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                        if (dz > maxDzidx)
                        {
                            maxDzidx = dz;
                            maxKey = nrparts[0];
                        }
                    }catch(Exception ex)
                    {
                        continue;
                    }
                }
            }
            // The full name for the winning key must be contained in the KW SposobKorzystania; an
            // empty winning key is looked up the same way.
            var kluczVal = _ewidSposobKorzystania.GetPelnaNazwa(maxKey);
            if (!kwDzialka.SposobKorzystania.ToLower().Trim().Contains(kluczVal.ToLower()))
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwDzialka.NumerDzialki, GetBladType(kwDzialka.SposobKorzystania, kluczVal), EwidSlownik.PodRubDzialka,
                                                kwDzialka.Lp, EwidSlownik.DzeSpKorz, null, kwDzialka.SposobKorzystania, kluczVal, itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
            }
   
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieli(itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Władający")], 
                kwDzialka,
                itemDzialkaEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
        }

        /// <summary>
        /// Compares one KW budynek with one Ewid row: identifier, działka identifiers, położenie,
        /// addresses, then storeys, independent lokale, usable area and type through GetBladType,
        /// and finally the owners. Every error carries the row's Nr JRB.
        /// </summary>
        private void PorownajBudynek(ref BledyPorownaniaEwid bledyKw, Dz1Budynek kwBudynek, EwidRow itemBudynekEwid, KsiegaWieczysta kW, EwidTable _tabelaEwid)
        {
            string blad = "";
            blad = GetBladType(kwBudynek.IdentyfikatorBudynku, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Identyfikator")]);
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "1. Identyfikator budynku", null, kwBudynek.IdentyfikatorBudynku, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Identyfikator")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
            }

            foreach (var dzialkaId in kwBudynek.IdentyfikatorDzialki)
            {
                // Every KW DzialkaId is compared with every comma-separated entry of "Nr działki"
                // prefixed by the identifier up to its last '.'. Example: KW ids A.B.1 and A.B.2
                // against a row "1,2" give two mismatching pairs, so two errors.
                var ewidIds = itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr działki")].ToLower().Split(',').ToList();
                var nrObrebu = itemBudynekEwid[_tabelaEwid.GetColIndexByName("Identyfikator")].Substring(0, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Identyfikator")].LastIndexOf('.'));
                foreach (var id in ewidIds)
                {
                    blad = GetBladType(dzialkaId.DzialkaId.ToLower(), (nrObrebu + "." + id).ToLower());
                    if (blad != "")
                    {
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                            kwBudynek.Lp, "2. Identyfikator działki", dzialkaId.Lp, dzialkaId.DzialkaId, nrObrebu + "." + id, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
                    }
                }
            }

            foreach (var polozenie in kwBudynek.PolozenieList)
            {
                // Only existence of each położenie in Dzial1.PolozenieList by exact
                // NumerPorzadkowy is checked here.
                var found = kW.Dzial1.PolozenieList.Where(x => x.NumerPorzadkowy == polozenie.PolozenieId).ToList();
                if (found.Count == 0)
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, EwidSlownik.BlBrkPolozenia, EwidSlownik.PodRubDzialka,
                   kwBudynek.Lp, "3.Położenie", polozenie.Lp, polozenie.PolozenieId, null, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
                }
            }
            foreach (var adres in kwBudynek.DaneAdresowe)
            {
                // Each KW address must equal the whole Adres ignoring case, so a budynek with two
                // different addresses always has at least one reported.
                blad = GetBladType(adres.ToAdresString().ToLower(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Adres")].ToLower());
                if (blad != "")
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "4. Dane adresowe", adres.Lp, adres.ToAdresString(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Adres")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
                }
            }
            // These scalar checks go through GetBladType, so a field empty on both sides is still
            // recorded, with the "Brak wypelnienia" type.
            blad = GetBladType(kwBudynek.LiczbaKondygnacji.ToLower().Trim(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Ilość kond. nadziemnych")].Trim().ToLower());
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "5. Liczba kondygnacji", null, kwBudynek.LiczbaKondygnacji, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Ilość kond. nadziemnych")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
            }
            blad = GetBladType(kwBudynek.LiczbaSamodzielnychLokali.ToLower().Trim(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Liczba ujawn. lokali samodzielnych")].Trim().ToLower());
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "6. Liczba samodzielnych lokali", null, kwBudynek.LiczbaSamodzielnychLokali, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Liczba ujawn. lokali samodzielnych")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
            }
            blad = GetBladType(kwBudynek.PowierzchniaUzytkowa.ToLower().Trim(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Pow. użytkowa z projektu")].Trim().ToLower());
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "7. Powierzchnia użytkowa budynku", null, kwBudynek.PowierzchniaUzytkowa, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Pow. użytkowa z projektu")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
            }
            blad = GetBladType(kwBudynek.PrzeznaczenieBudynku.ToLower().Trim(), itemBudynekEwid[_tabelaEwid.GetColIndexByName("Rodzaj wg KŚT")].Trim().ToLower());
            if (blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwBudynek.Lp, blad, "Podrubryka 1.4.2 - Budynek",
                    kwBudynek.Lp, "8. Przeznaczenie budynku", null, kwBudynek.PrzeznaczenieBudynku, itemBudynekEwid[_tabelaEwid.GetColIndexByName("Rodzaj wg KŚT")], itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
            }
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieli(itemBudynekEwid[_tabelaEwid.GetColIndexByName("Władający")], 
                kwBudynek,
                itemBudynekEwid[_tabelaEwid.GetColIndexByName("Nr JRB")]));
        }

        /// <summary>
        /// Compares one KW lokal with one Ewid row: identifier, address parts reported by
        /// Dz1Lokal.compareAdres, purpose against Funkcja, number of rooms, floor, and finally the
        /// owners. Every error carries the row's Nr JR.
        /// </summary>
        private void PorownajLokal(ref BledyPorownaniaEwid bledyKw, Dz1Lokal kwLokal, EwidRow itemLokalEwid, KsiegaWieczysta kW, EwidTable _tabelaEwid)
        {
            string blad="";
            blad = GetBladType(kwLokal.IdentyfikatorLokalu, itemLokalEwid[_tabelaEwid.GetColIndexByName("Identyfikator")]);
            if(blad != "")
            {
                bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, blad, "Podrubryka 1.4.4 - Lokal",
                                                                                                        kwLokal.Lp, "1. Identyfikator lokalu",null, kwLokal.IdentyfikatorLokalu,
                                                                                                        itemLokalEwid[_tabelaEwid.GetColIndexByName("Identyfikator")], itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
            }
            // An empty string means no address difference. Otherwise the result holds
            // '|'-separated codes, for example "ulc|lok", which yields a street error and a
            // lokal-number error.
            var adresError = kwLokal.compareAdres(itemLokalEwid[_tabelaEwid.GetColIndexByName("Adres")]);
            if (adresError != "")
            {
                foreach (string sub in adresError.Split('|'))
                {
                    // Only "ulc", "bud" and "lok" add errors; any other code is ignored by the
                    // switch.
                    switch (sub)
                    {
                        case "ulc":
                            bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa ulica", "Podrubryka 1.4.4 - Lokal",
                                                                                                            kwLokal.Lp, "2. Ulica", null, kwLokal.Ulica, itemLokalEwid[_tabelaEwid.GetColIndexByName("Adres")],
                                                                                                            itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                            break;
                        case "bud":
                            bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwy numer budynku", "Podrubryka 1.4.4 - Lokal",
                                                                                                            kwLokal.Lp, "3. Numer budynku", null, kwLokal.NumerBudynku, itemLokalEwid[_tabelaEwid.GetColIndexByName("Adres")],
                                                                                                            itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                            break;
                        case "lok":
                            bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwy numer lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                      kwLokal.Lp, "4. Numer lokalu", null, kwLokal.NumerLokalu, itemLokalEwid[_tabelaEwid.GetColIndexByName("Adres")],
                                                                                                            itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                            break;

                    }
                }
            }
                // The KW purpose must contain the row's Funkcja, ignoring case; an empty Funkcja
                // is contained in any text.
                if (!kwLokal.PrzeznaczenieLokalu.ToLower().Contains(itemLokalEwid[_tabelaEwid.GetColIndexByName("Funkcja")].ToLower()))
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe przeznaczenie lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                        kwLokal.Lp, "5. Przeznaczenie lokalu", null, kwLokal.PrzeznaczenieLokalu, itemLokalEwid[_tabelaEwid.GetColIndexByName("Funkcja")],
                                                                                        itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                }
                try
                {
                    // Room count is the number of OpisLokaluList entries. A non-numeric "Liczba
                    // izb" throws and is reported as "nie podano ilości izb".
                    if (!(kwLokal.OpisLokaluList.Count == (int.Parse(itemLokalEwid[_tabelaEwid.GetColIndexByName("Liczba izb")]))))
                    {
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa ilośc izb w lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                                        kwLokal.Lp, "6. Opis lokalu", "ilość izb:", kwLokal.OpisLokaluList.Count.ToString(), itemLokalEwid[_tabelaEwid.GetColIndexByName("Liczba izb")],
                                                                                                        itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                    }
                }
                catch (Exception )
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwa ilośc izb w lokalu", "Podrubryka 1.4.4 - Lokal",
                                                                                                        kwLokal.Lp, "6. Opis lokalu", null, kwLokal.OpisLokaluList.Count.ToString(), "nie podano ilości izb", itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                }
                try
                {
                    // Both floors must be integers; any parse failure is reported as a wrong floor
                    // even when both texts are equal.
                    var kwNumer = int.Parse(kwLokal.Kondygnacja);
                    var ewidNumer = int.Parse(itemLokalEwid[_tabelaEwid.GetColIndexByName("Piętro")]);
                    if (!(kwNumer == ewidNumer))
                    {
                        bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe piętro", "Podrubryka 1.4.4 - Lokal",
                                                                                                    kwLokal.Lp, "8. Kondygnacja", null, kwLokal.Kondygnacja, itemLokalEwid[_tabelaEwid.GetColIndexByName("Piętro")],
                                                                                                    itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                    }
                }
                catch (Exception )
                {
                    bledyKw.AddBladPorownania(new BladPorownaniaEwid(kwLokal.Lp, "Niewłaściwe piętro", "Podrubryka 1.4.4 - Lokal",
                                                                                               kwLokal.Lp, "8. Kondygnacja", null, kwLokal.Kondygnacja, itemLokalEwid[_tabelaEwid.GetColIndexByName("Piętro")],
                                                                                               itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
                }
            bledyKw.AddRangeBladPorownania(kW.Dzial2.GetBledyWlascicieli(itemLokalEwid[_tabelaEwid.GetColIndexByName("Władający")],kwLokal, itemLokalEwid[_tabelaEwid.GetColIndexByName("Nr JR")]));
        }

        /// <summary>
        /// After trimming, "", "---", "/ /" and "NULL" count as empty. The match is case-sensitive,
        /// so "null" is not empty, and a null argument throws on Trim.
        /// </summary>
        private static bool IsEmpty(string val)
        {
            switch (val.Trim())
            {
                case "":
                    return true;
                case "---":
                    return true;
                case @"/ /":
                    return true;
                case "NULL":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Decides the error type for one KW value and one base value. Both empty gives "Brak
        /// wypelnienia". Exactly one empty gives BlNoVal. Both filled but different under
        /// current-culture case-insensitive comparison gives BlDiffVal. Otherwise it returns "",
        /// meaning no error. For example, ("ABC","abc") gives "" while ("12","012") gives
        /// BlDiffVal.
        /// </summary>
        private static string GetBladType(string valKw, string valEwid)
        {

            if (IsEmpty(valKw) && IsEmpty(valEwid))
            {
                // The both-empty case returns a non-empty string, so every caller that tests for
                // "" records empty-on-both-sides fields as errors.
                return "Brak wypelnienia";
            }
            else if (IsEmpty(valKw) && !IsEmpty(valEwid))
            {
                return EwidSlownik.BlNoVal;
            }
            else if (!IsEmpty(valKw) && IsEmpty(valEwid))
            {
                return EwidSlownik.BlNoVal;
            }
            else if (!string.Equals(valKw,valEwid, StringComparison.CurrentCultureIgnoreCase))
            {
                return EwidSlownik.BlDiffVal;
            }
            return "";
        }

        private bool IsInList<T>(T obj, List<T> collection)
        {
            return collection.Contains(obj);
        }

        #region EXPORTS

        /// <summary>
        /// Writes all errors of the given KW results into one workbook at filePath, with the nrKw
        /// column first, and mirrors each row into a semicolon-separated CSV next to it. When
        /// eachKwFile is set it also writes one workbook per KW, without the nrKw column, into a
        /// wynikiKw folder under the current directory.
        /// </summary>
        public void ExportBledyKwToExcel(List<BledyPorownaniaEwid> bledyLista, string filePath, bool eachKwFile = false)
        {
            var excel = new ExcelWriter(filePath, TypRaportu.RaportInny);
            excel.AddHeader(GetHeaderBledyKw(true));
            // The CSV name is derived from the file name by lowercasing it and removing every dot
            // before adding ".csv"; the folder stays as it is. For example, "C:\Wyniki\Raport.xls"
            // gives "C:\Wyniki\raportxls.csv".
            System.IO.StreamWriter csvFile = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath),
                System.IO.Path.GetFileName(filePath).ToLower().Replace(".", string.Empty) + ".csv"));
            if (eachKwFile)
            {
                // The per-KW folder is deleted with its contents and recreated, so files from an
                // earlier export do not remain.
                if (System.IO.Directory.Exists(System.IO.Path.GetFullPath("wynikiKw/")))
                {
                    System.IO.Directory.Delete(System.IO.Path.GetFullPath("wynikiKw/"), true);
                }
                System.IO.Directory.CreateDirectory(System.IO.Path.GetFullPath("wynikiKw/"));
            }

            // Distinct removes repeated references to the same result object, so a result added
            // twice is written once.
            var bledyBezPowtorzen = bledyLista.Distinct().ToList();
            foreach (var kw in bledyBezPowtorzen)
            {
                ExcelWriter excelIndividual = null;
                // Progress uses the position of the first occurrence in the original list. IndexOf
                // scans the list for every KW, so this step grows with the square of the list
                // size.
                if (bledyLista.IndexOf(kw) % 10 == 0)
                {
                    _mainForm.SetStatusLabel("Zapisano: " + bledyLista.IndexOf(kw) + "/" + bledyLista.Count);
                }
               // KW results whose Count is not positive are skipped entirely, so they get neither
               // rows nor a per-KW file.
               if (!(kw.Count > 0))
                    continue;
                  
                if (eachKwFile)
                {
                    // The file name comes from GetKwFilename; for example "X/1/2" becomes
                    // "X_1_2.xls" inside the wynikiKw folder.
                    excelIndividual = new ExcelWriter(System.IO.Path.GetFullPath("wynikiKw/") + GetKwFilename(kw.NumerKw), TypRaportu.RaportInny);
                    excelIndividual.AddHeader(GetHeaderBledyKw());
                }
                foreach (var item in kw.ListaBledow)
                {
                    // The seed " " makes each CSV line start with a space followed by a semicolon:
                    // fields a, b, c give " ;a;b;c". The flush after every line keeps the CSV
                    // current even if a later step throws.
                    csvFile.WriteLine(item.ToRowList(kw.NumerKw).Aggregate(" ", (curr, next) => curr = curr+";"+next));
                    csvFile.Flush();
                    excel.WriteRow(item.ToRowList(kw.NumerKw));
                    if (eachKwFile)
                    {
                        // Per-KW files are written without the KW number column. That matches
                        // GetHeaderBledyKw() being called without addNrKw.
                        excelIndividual.WriteRow(item.ToRowList());
                    }
                }
                if (eachKwFile)
                {
                    excelIndividual.SaveExcel();
                }
            }
            // Formatting is applied after all rows are written, then the workbook is saved; the
            // CSV is closed last.
            excel.setHeaderBold();
            excel.setColorsForDifference(7,8);
            excel.SaveExcel();
            csvFile.Close();
        }
        /// <summary>
        /// Writes each string as a one-column row into a workbook whose name is resolved against
        /// the current working directory.
        /// </summary>
        private void ExportListToExcel(string filepath, List<string> zanalizowaneKw)
        {
            var ExcelWr = new ExcelWriter(System.IO.Path.GetFullPath(filepath), TypRaportu.RaportInny);

            foreach (var item in zanalizowaneKw)
            {
                ExcelWr.AddRowOneColumn(item);
            }
            ExcelWr.SaveExcel();
        }
        /// <summary>
        /// '/' is replaced because it cannot appear in a file name.
        /// </summary>
        private string GetKwFilename(string numerKw)
        {
            return numerKw.Replace('/','_') + ".xls";
        }
        /// <summary>
        /// Column names of the error workbooks: nine columns, or ten with nrKw in front when
        /// addNrKw is true. The combined export uses the ten-column form and the per-KW files the
        /// nine-column form.
        /// </summary>
        private List<string> GetHeaderBledyKw(bool addNrKw = false)
        {
            var result = new List<string>();
            if (addNrKw) result.Add("nrKw");
            result.Add("numerObj");
            result.Add("rodzajBledu");
            result.Add("rubryka");
            result.Add("lpRubryka");
            result.Add("nazwaPola");
            result.Add("lpPola");
            result.Add("wartoscAktualnaKW");
            result.Add("wartoscBaza");
            result.Add("JR");
            return result;
        }
        #endregion
    }
}
