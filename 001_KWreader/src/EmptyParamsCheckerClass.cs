/*
 * Scans a list of KsiegaWieczysta records for blank fields, and for values that do not match the
 * form's expected texts, then writes every finding to an Excel sheet. The constructor does all the
 * work at once by calling CheckEmpty. CheckEmpty first checks its inputs, then runs six section
 * checkers on each record in a fixed order. Each checker returns a list of BladPorownaniaEwid
 * rows, and these are gathered into one BledyPorownaniaEwid group per record. The MainForm
 * checkbox flags decide which fields are tested, and its comma-separated texts give the allowed
 * values for several of them. The collected groups are then handed to
 * SaveToExcelListaBladPorownaniaEwid, which writes them out and reports progress through the
 * form's status label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KW_reader
{
    /// <summary>
    /// The constructor is the only public entry point. Creating an instance runs the whole check
    /// and save, and ErrorMessage is the one result a caller can read back afterwards.
    /// </summary>
    internal class EmptyParamsCheckerClass
    {
        /// <summary>
        /// Supplies the checkbox flags, the expected comma-separated texts and the status label. If
        /// it is null, CheckEmpty stops before any record is read.
        /// </summary>
        private readonly MainForm _mainForm;
        /// <summary>
        /// The records to scan. The class only enumerates this list and never adds to it or removes
        /// from it.
        /// </summary>
        private readonly List<KsiegaWieczysta> _listaKsiagWieczystych;
        /// <summary>
        /// Holds one group per record, in scan order. It is created in the constructor before
        /// CheckEmpty runs, because CheckEmpty adds to it and then passes it to the save step.
        /// </summary>
        readonly _Dane.ListaBledow _wynikListaBledowEmpty;
        /// <summary>
        /// Stays empty unless one of CheckEmpty's early returns fires. The three texts set there
        /// tell apart a null form, a null list and an empty list. Problems during saving leave this
        /// empty, because they are reported in a message box instead.
        /// </summary>
        public string ErrorMessage = "";

        public EmptyParamsCheckerClass(MainForm mainForm, List<KsiegaWieczysta> listaKsiagWieczystych)
        {
            // All three fields are assigned before CheckEmpty is called, because CheckEmpty reads
            // every one of them.
            _mainForm = mainForm;
            _listaKsiagWieczystych = listaKsiagWieczystych;
            _wynikListaBledowEmpty = new _Dane.ListaBledow();
            // Runs synchronously inside the constructor, including the Excel save and its modal
            // message box. The construction call therefore does not return until the user has
            // dismissed that box, unless one of the input guards returned early.
            CheckEmpty();
        }

        private void CheckEmpty()
        {
            // The guards are checked in this order, so when both the form and the list are null
            // the message names the form. Each guard returns before the save, so no file is
            // written and no dialog is shown.
            if (_mainForm == null)
            {
                ErrorMessage = "form null";
                return;
            }
            if (_listaKsiagWieczystych == null)
            {
                ErrorMessage = "listaKsiagWieczystych null";
                return;
            }
            // An empty list is reported as an error instead of producing a report that holds only
            // a header row.
            if (_listaKsiagWieczystych.Count == 0)
            {
                ErrorMessage = "listaKsiagWieczystych pusta";
                return;
            }

            #region CheckNullAndEmptyValues

            // i counts processed records from zero. The status line is refreshed when i is a
            // multiple of 10, before the increment. With 25 records it shows 0/25, 10/25 and
            // 20/25, and the save step then replaces that text with its own progress.
            var i = 0;
            var count = _listaKsiagWieczystych.Count;
            foreach (var itemKw in _listaKsiagWieczystych)
            {
                // Each record gets its own group keyed by NumerKw. The group is added even when no
                // check finds anything, so the group count always equals the record count.
                var bledyPorownaniaEwid = new _Dane.BledyPorownaniaEwid(itemKw.NumerKw, "empt");
                // The six checkers are called in this fixed order: cover, location, plots,
                // buildings, devices, units. Each one reads only the record and the form, so no
                // checker depends on another's result.
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyOkladkaCheck(itemKw, _mainForm));
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyPolozenieCheck(itemKw, _mainForm));
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyDzialkaCheck(itemKw, _mainForm));
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyBudynekCheck(itemKw, _mainForm));
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyUrzadzenieCheck(itemKw, _mainForm));
                bledyPorownaniaEwid.AddRangeBladPorownania(EmptyLokalCheck(itemKw, _mainForm));

                // The group is added only after all six checkers have run for this record.
                _wynikListaBledowEmpty.Add(bledyPorownaniaEwid);

                if (i % 10 == 0)
                {
                    _mainForm.SetStatusLabel("przetworzono: " + i + "/" + count);
                }
                i++;
            }
            #endregion CheckNullAndEmptyValues

            // Runs once, after every record has been scanned, and receives the full collection of
            // groups.
            SaveToExcelListaBladPorownaniaEwid(_wynikListaBledowEmpty, _mainForm);
        }

        /// <summary>
        /// Checks each unit in Dzial1.LokalList, testing one field for each enabled form flag, and
        /// returns the rows for blank values. A null list returns an empty result. Every row uses
        /// the unit's NumerLokalu as its first value and the unit's Lp as its position. A unit
        /// whose NumerLokalu is itself blank, such as "---", therefore produces rows whose first
        /// value is that blank text.
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyLokalCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();
            if (itemKw.Dzial1.LokalList == null)
                return wynikList;
            foreach (var lokalItem in itemKw.Dzial1.LokalList)
            {
                // Each single-value field adds at most one row per unit. Its sixth argument is
                // empty because no nested entry is involved.
                if (mainForm.LokIdentyfikatorLokaluChx)
                {
                    #region LokIdentyfikatorLokalu
                    //LokIdentyfikatorLokalu
                    if (IsEmpty(lokalItem.IdentyfikatorLokalu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "1. Identyfikator lokalu", "", "", "", ""));
                    }
                    #endregion LokIdentyfikatorLokalu
                }

                if (mainForm.LokUlicaChx)
                {
                    #region LokUlica
                    //LokUlica
                    if (IsEmpty(lokalItem.Ulica))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "2. Ulica", "", "", "", ""));
                    }
                    #endregion LokUlica
                }

                if (mainForm.LokNumerBudynkuChx)
                {
                    #region LokNumerBudynku
                    //LokNumerBudynku
                    if (IsEmpty(lokalItem.NumerBudynku))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "3. Numer budynku", "", "", "", ""));
                    }
                    #endregion LokNumerBudynku
                }

                if (mainForm.LokNumerLokaluChx)
                {
                    #region LokNumerLokalu
                    //LokNumerLokalu
                    if (IsEmpty(lokalItem.NumerLokalu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "4. Numer lokalu", "", "", "", ""));
                    }
                    #endregion LokNumerLokalu
                }

                if (mainForm.LokPrzeznaczenieLokaluChx)
                {
                    #region LokPrzeznaczenieLokalu
                    //LokPrzeznaczenieLokalu
                    if (IsEmpty(lokalItem.PrzeznaczenieLokalu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "5. Przeznaczenie lokalu", "", "", "", ""));
                    }
                    #endregion LokPrzeznaczenieLokalu
                }

                // Nested lists add one row for each blank part of each entry. Example: an
                // OpisLokaluList with two entries, both missing RodzajIzby and LiczbaIzb, gives
                // four rows, each carrying its entry's own Lp as the sixth argument. A null list
                // is skipped, so a unit with no description produces no row here.
                if (mainForm.LokOpisLokaluChx)
                {
                    #region LokOpisLokalu
                    //LokOpisLokalu
                    if (lokalItem.OpisLokaluList != null)
                        foreach (var opisLokaluItem in lokalItem.OpisLokaluList)
                        {
                            if (IsEmpty(opisLokaluItem.RodzajIzby))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "6. Opis lokalu, A: rodzaj izby Lp: ", opisLokaluItem.Lp, "", "", ""));
                            }

                            if (IsEmpty(opisLokaluItem.LiczbaIzb))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "6. Opis lokalu, B: liczba izb Lp: ", opisLokaluItem.Lp, "", "", ""));
                            }
                        }
                    #endregion LokOpisLokalu
                }

                // Works like the description check above, but on OpisPomieszczenList. Each entry
                // is checked for RodzajPomieszczenia and LiczbaPomieszczen independently.
                if (mainForm.LokOpisPomieszczenChx)
                {
                    #region LokOpisPomieszczen
                    //LokOpisPomieszczen
                    if (lokalItem.OpisPomieszczenList != null)
                        foreach (var opisPomieszczenItem in lokalItem.OpisPomieszczenList)
                        {
                            if (IsEmpty(opisPomieszczenItem.RodzajPomieszczenia))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "7. Opis pomieszczeń przynależnych, A: rodzaj pomieszczenia Lp: ", opisPomieszczenItem.Lp, "", "", ""));
                            }

                            if (IsEmpty(opisPomieszczenItem.LiczbaPomieszczen))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "7. Opis pomieszczeń przynależnych, B: liczba pomieszczeń Lp: ", opisPomieszczenItem.Lp, "", "", ""));
                            }
                        }
                    #endregion LokOpisPomieszczen
                }

                if (mainForm.LokKondygnacjaChx)
                {
                    #region LokKondygnacja
                    //LokKondygnacja
                    if (IsEmpty(lokalItem.Kondygnacja))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "8. Kondygnacja", "", "", "", ""));
                    }
                    #endregion LokKondygnacja
                }

                if (mainForm.LokOdrebnoscChx)
                {
                    #region LokOdrebnosc
                    //LokOdrebnosc
                    if (IsEmpty(lokalItem.Odrebnosc))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(lokalItem.NumerLokalu, "Brak wartości", "Podrubryka 1.4.4 - Lokal", lokalItem.Lp, "11. Odrębność", "", "", "", ""));
                    }
                    #endregion LokOdrebnosc
                }
            }
            return wynikList;
        }

        /// <summary>
        /// Checks each device in Dzial1.UrzadzenieList and returns the rows it finds. It uses the
        /// device's Lp as both the first value and the position, so these rows carry no separate
        /// device number. A null list returns no rows.
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyUrzadzenieCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();
            if (itemKw.Dzial1.UrzadzenieList == null)
                return wynikList;
            foreach (var urzItem in itemKw.Dzial1.UrzadzenieList)
            {
                if (mainForm.UrzIdentyfikatorDzialkiChx)
                {
                    #region UrzIdentyfikatorDzialki
                    //UrzIdentyfikatorDzialki
                    if (urzItem.IdentyfikatorDzialkiLista != null)
                        wynikList.AddRange(urzItem.IdentyfikatorDzialkiLista.Where(idDzeItem => IsEmpty(idDzeItem.Identyfikator)).Select(idDzeItem => new _Dane.BladPorownaniaEwid(urzItem.Lp, "Brak wartości", "Podrubryka 1.4.3 - Urządzenie", urzItem.Lp, "1. Identyfikator działki Lp: ", idDzeItem.Lp, "", "", "")));
                    #endregion UrzIdentyfikatorDzialki
                }

                if (mainForm.UrzPolozenieChx)
                {
                    #region UrzPolozenie
                    //UrzPolozenie
                    if (urzItem.PolozenieList != null)
                        foreach (var polItem in urzItem.PolozenieList)
                        {
                            // A blank PolozenieId is reported here, and usually a second time by
                            // the check below. A null id always fails IsInPolozenieList. A
                            // placeholder id such as "---" also fails, unless some location's Lp
                            // trims to the same text.
                            if (IsEmpty(polItem.PolozenieId))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(urzItem.Lp, "Brak wartości", "Podrubryka 1.4.3 - Urządzenie", urzItem.Lp, "2. Położenie Lp: ", polItem.Lp, "", "", ""));
                            }

                            // Cross-checks each reference against this record's own
                            // Dzial1.PolozenieList by trimmed Lp. When that list is null, every
                            // reference fails, and each failing row carries the referenced id as
                            // its seventh argument.
                            if (!IsInPolozenieList(polItem.PolozenieId, itemKw.Dzial1.PolozenieList))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(urzItem.Lp, "Brak takiego położenia", "Podrubryka 1.4.3 - Urządzenie", urzItem.Lp, "2. Położenie, Lp: ", polItem.Lp, polItem.PolozenieId, "", ""));
                            }
                        }
                    #endregion UrzPolozenie
                }

                if (mainForm.UrzOpisChx)
                {
                    #region UrzOpis
                    //UrzOpis
                    if (IsEmpty(urzItem.Opis))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(urzItem.Lp, "Brak wartości", "Podrubryka 1.4.3 - Urządzenie", urzItem.Lp, "3. Opis", "", "", "", ""));
                    }
                    #endregion UrzOpis
                }
            }
            return wynikList;
        }

        /// <summary>
        /// Checks each building in Dzial1.BudynekList and returns the rows it finds. It uses the
        /// building's Lp as both the first value and the position. A null list returns no rows.
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyBudynekCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();
            if (itemKw.Dzial1.BudynekList == null)
                return wynikList;
            foreach (var budynekItem in itemKw.Dzial1.BudynekList)
            {
                if (mainForm.BudIdentyfikatorBudynkuChx)
                {
                    #region BudIdentyfikatorBudynku
                    //BudIdentyfikatorBudynku
                    if (IsEmpty(budynekItem.IdentyfikatorBudynku))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "1. Identyfikator budynku", "", "", "", ""));
                    }
                    #endregion BudIdentyfikatorBudynku
                }

                if (mainForm.BudIdentyfikatorDzialkiChx)
                {
                    #region BudIdentyfikatorDzialki
                    //BudIdentyfikatorDzialki
                    if (budynekItem.IdentyfikatorDzialki != null)
                        wynikList.AddRange(budynekItem.IdentyfikatorDzialki.Where(dzIdItem => IsEmpty(dzIdItem.DzialkaId)).Select(dzIdItem => new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "2. Identyfikator działki Lp: ", dzIdItem.Lp, "", "", "")));
                    #endregion BudIdentyfikatorDzialki
                }

                if (mainForm.BudPolozenieChx)
                {
                    #region BudPolozenie
                    //BudPolozenie
                    if (budynekItem.PolozenieList != null)
                        foreach (var polozenieItem in budynekItem.PolozenieList)
                        {
                            if (IsEmpty(polozenieItem.PolozenieId))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "3. Położenie Lp: ", polozenieItem.Lp, "", "", ""));
                            }

                            // This is the same cross-check against the record's location list that
                            // devices and plots use. A blank or unknown id produces the "Brak
                            // takiego położenia" row.
                            if (!IsInPolozenieList(polozenieItem.PolozenieId, itemKw.Dzial1.PolozenieList))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak takiego położenia", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "3. Położenie, Lp: ", polozenieItem.Lp, polozenieItem.PolozenieId, "", ""));
                            }
                        }
                    #endregion BudPolozenie
                }

                if (mainForm.BudDaneAdresoweChx)
                {
                    #region BudDaneAdresowe
                    //BudDaneAdresowe
                    if (budynekItem.DaneAdresowe != null)
                        foreach (var adresItem in budynekItem.DaneAdresowe)
                        {
                            if (IsEmpty(adresItem.NazwaUlicy))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "A: nazwa ulicy  Lp: ", adresItem.Lp, "", "", ""));
                            }
                            if (IsEmpty(adresItem.NumerPorzadkowyBudynku))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "B: numer porządkowy budynku  Lp: ", adresItem.Lp, "", "", ""));
                            }
                        }
                    #endregion BudDaneAdresowe
                }

                // The single-value checks from here down add at most one row per building, with an
                // empty sixth argument.
                if (mainForm.BudLiczbaKondygnacjiChx)
                {
                    #region BudLiczbaKondygnacji
                    //BudLiczbaKondygnacji
                    if (IsEmpty(budynekItem.LiczbaKondygnacji))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "5. Liczba kondygnacji ", "", "", "", ""));
                    }
                    #endregion BudLiczbaKondygnacji
                }

                if (mainForm.BudLiczbaSamodzielnychLokaliChx)
                {
                    #region BudLiczbaSamodzielnychLokali
                    //BudLiczbaSamodzielnychLokali
                    if (IsEmpty(budynekItem.LiczbaSamodzielnychLokali))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "6. Liczba samodzielnych lokali ", "", "", "", ""));
                    }
                    #endregion BudLiczbaSamodzielnychLokali
                }

                if (mainForm.BudPowierzchniaUzytkowaChx)
                {
                    #region BudPowierzchniaUzytkowa
                    //BudPowierzchniaUzytkowa
                    if (IsEmpty(budynekItem.PowierzchniaUzytkowa))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "7. Powierzchnia użytkowa budynku ", "", "", "", ""));
                    }
                    #endregion BudPowierzchniaUzytkowa
                }

                if (mainForm.BudPrzeznaczenieBudynkuChx)
                {
                    #region BudPrzeznaczenieBudynku
                    //BudPrzeznaczenieBudynku
                    if (IsEmpty(budynekItem.PrzeznaczenieBudynku))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "8. Przeznaczenie budynku", "", "", "", ""));
                    }
                    #endregion BudPrzeznaczenieBudynku
                }

                if (mainForm.BudNieruchomoscUsytuowanieChx)
                {
                    #region BudNieruchomoscUsytuowanie
                    //BudNieruchomoscUsytuowanie
                    if (budynekItem.NieruchomoscUsytuowanyBudynek != null)
                        foreach (var ruchosc in budynekItem.NieruchomoscUsytuowanyBudynek)
                        {
                            if (IsEmpty(ruchosc.NumerKsiegiWieczystej))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "10. Nieruchomość, na której usytuowany jest budynek, A: numer księgi wieczystej", "", "", "", ""));
                            }

                            if (IsEmpty(ruchosc.NumerObrebuEwidencyjnego))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "10. Nieruchomość, na której usytuowany jest budynek, B: numer obrębu ewidencyjnego", "", "", "", ""));
                            }

                            if (IsEmpty(ruchosc.NumerDzialkiEwidencyjnej))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "10. Nieruchomość, na której usytuowany jest budynek, C: numer działki ewidencyjnej", "", "", "", ""));
                            }
                        }
                    #endregion BudNieruchomoscUsytuowanie
                }

                if (mainForm.BudOdrebnoscChx)
                {
                    #region BudOdrebnosc
                    //BudOdrebnosc
                    if (IsEmpty(budynekItem.Odrebnosc))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "11. Odrębność", "", "", "", ""));
                    }
                    #endregion BudOdrebnosc
                }

                if (mainForm.BudCzesciWspolneChx)
                {
                    #region BudCzesciWspolne
                    //BudCzesciWspolne
                    if (IsEmpty(budynekItem.CzesciWspolnePoWyodrebnieniu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(budynekItem.Lp, "Brak wartości", "Podrubryka 1.4.2 - Budynek", budynekItem.Lp, "15. Części wspólne po wyodrębnieniu lokali", "", "", "", ""));
                    }
                    #endregion BudCzesciWspolne
                }
            }
            return wynikList;
        }

        /// <summary>
        /// Builds rows for the property number in Rubryka 1.2 and for each location in Rubryka 1.3.
        /// The property-number check sits outside the location loop, so it runs once per record
        /// even when PolozenieList is null. Its row has a blank first value and the fixed position
        /// "1".
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyPolozenieCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();

            if (mainForm.PolNumerBiezacyNieruchomosciChx)
            {
                #region PolNumerBiezacyNieruchomosci
                //PolNumerBiezacyNieruchomosci
                if (IsEmpty(itemKw.Dzial1.NumerBiezacyNieruchomosci))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak numeru", "Rubryka 1.2 - Numer nieruchomości", "1", "1. Numer bieżący nieruchomości", "", "", "", ""));
                }
                #endregion PolNumerBiezacyNieruchomosci
            }

            // A null location list skips every per-location check and adds no row of its own.
            if (itemKw.Dzial1.PolozenieList != null)
                foreach (var itemPolozenie in itemKw.Dzial1.PolozenieList)
                {
                    if (mainForm.PolNumerPorzadkowyChx)
                    {
                        #region PolNumerPorzadkowy
                        //PolNumerPorzadkowy
                        if (IsEmpty(itemPolozenie.NumerPorzadkowy))
                        {
                            // Per-location rows use the location's Lp as both the first value and
                            // the position.
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak numeru porządkowego", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "1. Numer porządkowy", "", "", "", ""));
                        }
                        #endregion PolNumerPorzadkowy
                    }

                    // For region, county, municipality and town, the blank test and the match test
                    // exclude each other. A blank value gives only the "Brak" row. A non-blank
                    // value is compared with the form's comma-separated list, and a mismatch row
                    // carries the found value and the expected text as its seventh and eighth
                    // arguments.
                    if (mainForm.PolWojewodztwoChx)
                    {
                        #region PolWojewodztwo
                        //PolWojewodztwo
                        if (IsEmpty(itemPolozenie.Wojewodztwo))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak województwa", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "2. Województwo", "", "", "", ""));
                        }
                        else if (!IsInString(itemPolozenie.Wojewodztwo, mainForm.PolWojewodztwoTxt))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Niewłaściwe województwo", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "2. Województwo", "", itemPolozenie.Wojewodztwo, mainForm.PolWojewodztwoTxt, ""));
                        }
                        #endregion PolWojewodztwo
                    }

                    if (mainForm.PolPowiatChx)
                    {
                        #region PolPowiat
                        //PolPowiat
                        if (IsEmpty(itemPolozenie.Powiat))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak powiatu", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "3. Powiat", "", "", "", ""));
                        }
                        else if (!IsInString(itemPolozenie.Powiat, mainForm.PolPowiatTxt))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Niewłaściwy powiat", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "3. Powiat", "", itemPolozenie.Powiat, mainForm.PolPowiatTxt, ""));
                        }
                        #endregion PolPowiat
                    }

                    if (mainForm.PolGminaChx)
                    {
                        #region PolGmina
                        //PolGmina
                        if (IsEmpty(itemPolozenie.Gmina))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak gminy", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "4. Gmina", "", "", "", ""));
                        }
                        else if (!IsInString(itemPolozenie.Gmina, mainForm.PolGminaTxt))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Niewłaściwa gmina", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "4. Gmina", "", itemPolozenie.Gmina, mainForm.PolGminaTxt, ""));
                        }
                        #endregion PolGmina
                    }

                    if (mainForm.PolMiejscowoscChx)
                    {
                        #region PolMiejscowosc
                        //PolMiejscowosc
                        if (IsEmpty(itemPolozenie.Miejscowosc))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak miejscowości", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "5. Miejscowość", "", "", "", ""));
                        }
                        else if (!IsInString(itemPolozenie.Miejscowosc, mainForm.PolMiejscowoscTxt))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Niewłaściwa miejscowość", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "5. Miejscowość", "", itemPolozenie.Miejscowosc, mainForm.PolMiejscowoscTxt, ""));
                        }
                        #endregion PolMiejscowosc
                    }

                    // Dzielnica has only the blank test; its value is not compared with any form
                    // text.
                    if (mainForm.PolDzielnicaChx)
                    {
                        #region PolDzielnica
                        //PolDzielnica
                        if (IsEmpty(itemPolozenie.Dzielnica))
                        {
                            wynikList.Add(new _Dane.BladPorownaniaEwid(itemPolozenie.Lp, "Brak miejscowości", "Rubryka 1.3 - Położenie", itemPolozenie.Lp, "6. Dzielnica", "", "", "", ""));
                        }
                        #endregion PolDzielnica
                    }
                }
            return wynikList;
        }

        /// <summary>
        /// Checks each plot in Dzial1.DzialkaList and returns the rows it finds. Rows are
        /// identified by NumerDzialki and positioned by the plot's Lp. A null list returns no rows.
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyDzialkaCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();
            if (itemKw.Dzial1.DzialkaList == null)
                return wynikList;

            #region CheckNullAndEmptyValues
            foreach (var dzialkaItem in itemKw.Dzial1.DzialkaList)
            {
                if (mainForm.DziIdentyfikatorDzialkiChx)
                {
                    #region DziIdentyfikatorDzialki
                    //DziIdentyfikatorDzialki
                    if (IsEmpty(dzialkaItem.IdentyfikatorDzialki))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "1. Identyfikator działki", "", "", "", ""));
                    }
                    #endregion DziIdentyfikatorDzialki
                }

                if (mainForm.DziNumerDzialkiChx)
                {
                    #region DziNumerDzialki
                    //DziNumerDzialki
                    if (IsEmpty(dzialkaItem.NumerDzialki))
                    {
                        // This row also repeats NumerDzialki as its seventh argument, which is the
                        // blank value that triggered it.
                        wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "2. Numer działki", "", dzialkaItem.NumerDzialki, "", ""));
                    }
                    #endregion DziNumerDzialki
                }

                // One flag drives two independent tests. A plot missing both NumerObrebu and
                // NazwaObrebu therefore gives two rows.
                if (mainForm.DziObrebEwidencyjnyChx)
                {
                    #region DziObrebEwidencyjny
                    //DziObrebEwidencyjny
                    if (IsEmpty(dzialkaItem.NumerObrebu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "A: numer obrębu ewidencyjnego", "", "", "", ""));
                    }
                    if (IsEmpty(dzialkaItem.NazwaObrebu))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "B: nazwa obrębu ewidencyjnego", "", "", "", ""));
                    }
                    #endregion DziObrebEwidencyjny
                }

                if (mainForm.DziPolozenieChx)
                {
                    #region DziPolozenie
                    //DziPolozenie
                    if (dzialkaItem.PolozenieList != null)
                        foreach (var polozenieItem in dzialkaItem.PolozenieList)
                        {
                            if (IsEmpty(polozenieItem.PolozenieId))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "4. Położenie, Lp: ", polozenieItem.Lp, "", "", ""));
                            }

                            // Same cross-check against the record's location list as for buildings
                            // and devices. With a null list, every reference is reported.
                            if (!IsInPolozenieList(polozenieItem.PolozenieId, itemKw.Dzial1.PolozenieList))
                            {
                                wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak takiego położenia", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "4. Położenie, Lp: ", polozenieItem.Lp, polozenieItem.PolozenieId, "", ""));
                            }
                        }
                    #endregion DziPolozenie
                }

                if (mainForm.DziUlicaChx)
                {
                    #region DziUlica
                    //DziUlica
                    if (dzialkaItem.UlicaList != null)
                        wynikList.AddRange(dzialkaItem.UlicaList.Where(ulIdItem => IsEmpty(ulIdItem.UlicaId)).Select(ulIdItem => new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "5. Ulica, Lp: ", ulIdItem.Lp, "", "", "")));
                    #endregion DziUlica
                }

                if (mainForm.DziSposobKorzystaniaChx)
                {
                    #region DziSposobKorzystania
                    //DziSposobKorzystania
                    if (IsEmpty(dzialkaItem.SposobKorzystania))
                    {
                        wynikList.Add(new _Dane.BladPorownaniaEwid(dzialkaItem.NumerDzialki, "Brak wartości", "Podrubryka 1.4.1 - Działka ewidencyjna", dzialkaItem.Lp, "6. Sposób korzystania", "", "", "", ""));
                    }
                    #endregion DziSposobKorzystania
                }
            }
            #endregion CheckNullAndEmptyValues
            return wynikList;
        }

        /// <summary>
        /// Checks the record's cover fields. Every row has a blank first value and a fixed position
        /// text instead of an Lp: "1" for the book number, "2" for the court and department fields,
        /// and "3" for the book type.
        /// </summary>
        private List<_Dane.BladPorownaniaEwid> EmptyOkladkaCheck(KsiegaWieczysta itemKw, MainForm mainForm)
        {
            var wynikList = new List<_Dane.BladPorownaniaEwid>();
            if (mainForm.OklNumerKsiegiChx)
            {
                #region OklNumerKsiegi
                //OklNumerKsiegi
                if (IsEmpty(itemKw.Okladka.NumerKsiegi))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak numeru księgi", "Rubryka 0.1 - Informacje podstawowe", "1", "Numer księgi", "", "", "", ""));
                }
                #endregion OklNumerKsiegi
            }

            // For court name, court seat, department code, department number and department name,
            // a blank value yields only the missing-value row. Only a filled value is compared
            // with the form's list. Example: with the form text "X, Y", the value " y" matches,
            // while "Z" gives a "Rózne" row holding both texts.
            if (mainForm.OklNazwaSaduChx)
            {
                #region OklNazwaSadu
                //OklNazwaSadu
                if (IsEmpty(itemKw.Okladka.NazwaSadu))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak nazwy sądu", "Rubryka 0.1 - Informacje podstawowe", "2", "A: nazwa sądu", "", "", "", ""));
                }
                else if (!IsInString(itemKw.Okladka.NazwaSadu, mainForm.OklNazwaSaduTxt))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Rózne nazwy sądu", "Rubryka 0.1 - Informacje podstawowe", "2", "A: nazwa sądu", "", itemKw.Okladka.NazwaSadu, mainForm.OklNazwaSaduTxt, ""));
                }
                #endregion OklNazwaSadu
            }

            if (mainForm.OklSiedzibaSaduChx)
            {
                #region OklSiedzibaSadu
                //OklSiedzibaSadu
                if (IsEmpty(itemKw.Okladka.SiedzibaSadu))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak siedziby sądu", "Rubryka 0.1 - Informacje podstawowe", "2", "B: siedziba sądu", "", "", "", ""));
                }
                else if (!IsInString(itemKw.Okladka.SiedzibaSadu, mainForm.OklSiedzibaSaduTxt))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Rózne siedziby sądu", "Rubryka 0.1 - Informacje podstawowe", "2", "B: siedziba sądu", "", itemKw.Okladka.SiedzibaSadu, mainForm.OklSiedzibaSaduTxt, ""));
                }
                #endregion OklSiedzibaSadu
            }

            if (mainForm.OklKodWydzialuChx)
            {
                #region OklKodWydzialu
                //OklKodWydzialu
                if (IsEmpty(itemKw.Okladka.KodWydzialu))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak kodu wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "C: kod wydziału", "", "", "", ""));
                }
                else if (!IsInString(itemKw.Okladka.KodWydzialu, mainForm.OklKodWydzialuTxt))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Rózne kody wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "C: kod wydziału", "", itemKw.Okladka.KodWydzialu, mainForm.OklKodWydzialuTxt, ""));
                }
                #endregion OklKodWydzialu
            }

            if (mainForm.OklNumerWydzialuChx)
            {
                #region OklNumerWydzialu
                //OklNumerWydzialu
                if (IsEmpty(itemKw.Okladka.NumerWydzialu))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak numeru wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "D: numer wydziału", "", "", "", ""));
                }
                else if (!IsInString(itemKw.Okladka.NumerWydzialu, mainForm.OklNumerWydzialuTxt))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Rózne numery wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "D: numer wydziału", "", itemKw.Okladka.NumerWydzialu, mainForm.OklNumerWydzialuTxt, ""));
                }
                #endregion OklNumerWydzialu
            }

            if (mainForm.OklNazwaWydzialuChx)
            {
                #region OklNazwaWydzialu
                //OklNazwaWydzialu
                if (IsEmpty(itemKw.Okladka.NazwaWydzialu))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak nazwy wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "E: nazwa wydziału", "", "", "", ""));
                }
                else if (!IsInString(itemKw.Okladka.NazwaWydzialu, mainForm.OklNazwaWydzialuTxt))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Rózne nazwy wydziału", "Rubryka 0.1 - Informacje podstawowe", "2", "E: nazwa wydziału", "", itemKw.Okladka.NazwaWydzialu, mainForm.OklNazwaWydzialuTxt, ""));
                }
                #endregion OklNazwaWydzialu
            }

            // The book type has only the blank test; it is not compared with any form text.
            if (mainForm.OklTypKsiegiChx)
            {
                #region OklTypKsiegi
                //OklTypKsiegi
                if (IsEmpty(itemKw.Okladka.TypKsiegi))
                {
                    wynikList.Add(new _Dane.BladPorownaniaEwid("", "Brak numeru wydziału", "Rubryka 0.1 - Informacje podstawowe", "3", "Typ księgi", "", "", "", ""));
                }
                #endregion OklTypKsiegi
            }

            return wynikList;
        }

        /// <summary>
        /// Treats null and three trimmed placeholder texts as blank. Because the value is trimmed
        /// first, "  ---  " counts as blank. "/  /" with two inner spaces does not, since only the
        /// exact trimmed forms listed below match. Any other text, including "0", counts as filled.
        /// </summary>
        private bool IsEmpty(string val)
        {
            if (val == null)
                return true;
            switch (val.Trim())
            {
                case "":
                    return true;
                case "---":
                    return true;
                case "/ /":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Splits allElem on commas and compares each piece with sub after lower-casing and
        /// trimming both. An empty allElem splits into one empty piece, which no filled sub can
        /// match, so every checked value is then reported as a mismatch. Callers reach this only
        /// after IsEmpty has returned false, so sub is never null here.
        /// </summary>
        private bool IsInString(string sub, string allElem)
        {
            var allArr = allElem.Split(',');
            return allArr.Any(item => item.ToLower().Trim() == sub.ToLower().Trim());
        }
        /// <summary>
        /// Returns false when lp or the list is null. Otherwise it compares lp with each location's
        /// Lp after trimming both, and items with a null Lp never match. Example: lp " 3" finds a
        /// location whose Lp is "3". Unlike IsInString, this comparison keeps case.
        /// </summary>
        private bool IsInPolozenieList(string lp, List<Dz_1.Dz1Polozenie> listaPolozenia)
        {
            return lp != null && listaPolozenia != null && listaPolozenia.Any(item => item.Lp?.Trim() == lp.Trim());
        }



        /// <summary>
        /// Writes a header row, then one row per finding, each built by ToRowList with its group's
        /// NumerKw. It then saves the file and confirms in a message box. The writer parameter lets
        /// a caller supply its own writer. The one call in this class passes none, so a new writer
        /// for "wypelnienie.xls" with RaportInny is created each time. When IsSet is false, nothing
        /// is written and the user is told no file was chosen.
        /// </summary>
        private void SaveToExcelListaBladPorownaniaEwid(_Dane.ListaBledow listaBledow, MainForm mainForm, ExcelWriter exWriter = null)
        {
            try
            {
                if (exWriter == null)
                {
                    exWriter = new ExcelWriter("wypelnienie.xls", _Dane.TypRaportu.RaportInny);
                }
                if (exWriter.IsSet)
                {
                    exWriter.WriteRow(KW_reader._Dane.BledyPorownaniaEwid.GetBledyHeader());
                    var iter = 0;
                    // count and the progress text refer to groups (one per record), not to rows.
                    // With 45 groups the status shows 0/45, 20/45 and 40/45, then "Zapisano."
                    // after saving.
                    var count = listaBledow.ListaBledowPorownania.Count;
                    foreach (var itemBledowPorownaniaEwid in listaBledow.ListaBledowPorownania)
                    {
                        // A group with no findings writes nothing but still advances iter.
                        foreach (var itemBledPorownaniaEwid in itemBledowPorownaniaEwid.ListaBledow)
                        {
                            exWriter.WriteRow(itemBledPorownaniaEwid.ToRowList(itemBledowPorownaniaEwid.NumerKw));
                        }
                        if (iter % 20 == 0)
                            mainForm.SetStatusLabel("zapisano: " + iter + "/" + count);
                        iter++;
                    }
                    // SaveExcel runs only after every row has been written. The success box and
                    // status update come after it, so an exception while saving skips them and
                    // goes to the catch block.
                    exWriter.SaveExcel();
                    System.Windows.Forms.MessageBox.Show("zapisano do pliku",
                        "Zakończono", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                    mainForm.SetStatusLabel("Zapisano.");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("nie wybrano pliku", "Anulowano",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    mainForm.SetStatusLabel("Anulowano.");
                }
            }
            catch (Exception e)
            {
                // Any exception from creating the writer, writing rows or saving ends up here. It
                // is shown to the user, replaces the progress text in the status label and is
                // passed to AppTools.addLogError.
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd:\n" + e.Message, "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                mainForm.SetStatusLabel("Wystąpił błąd.");
                AppTools.addLogError(e.Message);
            }
        }
    }
}
