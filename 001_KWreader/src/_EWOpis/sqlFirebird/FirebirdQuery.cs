/*
 * Holds three Firebird SQL texts as static strings: one for dzialka rows, one for BUDYNKI rows and
 * one for LOKALE rows. No method here runs them. Each query has the same shape. An owner CTE
 * unions eight SELECT branches, and further CTEs collect document signatures and addresses. The
 * final SELECT left-joins all of them to the main table, groups by its id and so returns one row
 * per record. Columns that can hold several values are flattened with LIST(distinct ..., '#'), so
 * readers of the result split them on '#'.
 */
using System.Linq;

namespace KW_reader._EWOpis.sqlFirebird
{
    /// <summary>
    /// Static container with no state besides its three query strings, so nothing has to be called
    /// in any order before reading them. The queries depend on each other only in sharing the same
    /// owner and address patterns, so a change to one usually has to be repeated in the others.
    /// </summary>
    public static class  FirebirdQuery
    {
        /// <summary>
        /// Query over dzialka. Its CTE wla_dzialek unions eight branches: institutions (typ 'P'),
        /// persons (typ 'F'), and the maz and zona of a malzenstwa (typ 'M'). The same four are
        /// also reached through a typ 'I' podmioty and inne_podm_pow, prefixed with 'Podmiot
        /// grupowy: ' and the NPE or NSK name. UNION removes duplicate owner rows. Unlike the other
        /// two queries, ULICA falls back to ms.NAZ when no street exists. dz_uzy gives 'ofu-ozu+ozk
        /// pew' or 'ofu pew'; for example ofu 'A', no ozu and pew 120 yield 'A 120'. M2 '0' maps to
        /// 'ar', '1' to 'm2' and anything else to 'inna'.
        /// </summary>
        public static string DzialkiQuery = @"
with 
wla_dzialek as (
/* adresy dla instytucji */
select d.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL, coalesce(i.NPE,'') as podmiot,
'' as rodzice, coalesce(i.RGN,'') as pesel_regon,
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='P'
join RODZ_WLADA rw on rw.id = u.rwd2
join instytucje i on i.id=p.id_os AND i.STATUS IN (0,1)
left join adresy a on a.id=i.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and b.id=7866

union
/* adresy dla osob fiz. */
select  d.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot, 
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO
        
from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on (p.id_pdm=u.id_podm and p.typ='F')
join osoby o on (o.id=p.id_os and o.status in (0,1))
left join adresy a on (a.id=o.RADR)
left join ulice_dic ul on (ul.id=a.id_ulic)
left join miejscowosci_dic ms on (ms.id=a.id_miej)
left join gminy_dic gm on (gm.id=a.id_gmin)
left join poczty_dic pt on (pt.id=a.id_pocz)
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla meza */
select d.id, coalesce(rw.SYMBOL,'') || ' Mał.' || m.id || '-M:' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby maz on maz.id=m.maz and maz.status in (0,1)
join podmioty p2 on p2.id_os=m.maz and p2.typ='F'
left join adresy a on a.id=maz.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla zony */
select  d.id, coalesce(rw.SYMBOL,'') || ' Mał.' || m.id || '-Ż:' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot,
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby zona on zona.id=m.zona AND zona.status in (0,1)
join podmioty p2 on p2.id_os=m.zona and p2.typ='F'
left join adresy a on a.id=zona.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla instytucji grupowe*/
select d.id, coalesce(rw.SYMBOL,'') as wlad, 'Podmiot grupowy: ' || coalesce(ip.NPE,ip.NSK) || ' :' || coalesce(i.NPE,'') as podmiot, coalesce(u.UD,'') as UDZIAL,
'' as rodzice,  coalesce(i.RGN,'') as pesel_regon,
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os and ipp.status in (0,1)
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='P'
join instytucje i on i.id=p.id_os AND i.STATUS IN (0,1)
left join INNE_PODM ip on ip.id=ipp.id_inne AND ip.STATUS IN (0,1)
left join adresy a on a.id=i.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla osob fiz. grupowe */
select  d.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL, 
'Podmiot grupowy: ' || coalesce(ip.NPE,ip.NSK) || ' :' || coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot,
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, 
coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os  and ipp.status in (0,1)
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='F'
join osoby o on o.id=p.id_os AND o.status in (0,1)
left join INNE_PODM ip on ip.id=ipp.id_inne AND ip.STATUS IN (0,1)
left join adresy a on a.id=o.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla meza grupowe*/
select d.id, coalesce(rw.SYMBOL,'') || ' Mał.' || m.id || '-M:' as wlad, coalesce(u.UD,'') as UDZIAL,
'Podmiot grupowy: ' || coalesce(ip.NPE,ip.NSK) || ' :' || coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join inne_podm_pow ipp on ipp.id_inne=pg.id_os  and ipp.status in (0,1)
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='M'
join malzenstwa m on m.id=p.id_os
join osoby maz on maz.id=m.maz AND maz.status in (0,1)
join podmioty p2 on p2.id_os=m.maz and p2.typ='F'
left join INNE_PODM ip on ip.id=ipp.id_inne AND ip.STATUS IN (0,1)
left join adresy a on a.id=maz.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

union
/* adresy dla zony grupowe*/
select d.id, coalesce(rw.SYMBOL,'') || ' Mał.' || m.id || '-Ż:' as wlad, coalesce(u.UD,'') as UDZIAL,
'Podmiot grupowy: ' || coalesce(ip.NPE,ip.NSK) || ' :' || coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot, 
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,coalesce(ms.NAZ,'')) || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,coalesce(ms.NAZ,'')) ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from dzialka d
join jedn_rej j on j.id=d.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os  and ipp.status in (0,1)
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='M'
join malzenstwa m on m.id=p.id_os
join osoby zona on zona.id=m.zona AND zona.status in (0,1)
join podmioty p2 on p2.id_os=m.zona and p2.typ='F'
left join INNE_PODM ip on ip.id=ipp.id_inne AND ip.STATUS IN (0,1)
left join adresy a on a.id=zona.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on d.IDOBR=ob.ID

where d.status in (0,1) --and d.id=7866

),

dok_dz as (
  SELECT dd.iddz, coalesce(d.syg,'') as syg FROM DOKUMENTY_DZIALKI_RPWL dd
  JOIN dokumenty d on (dd.IDDOK=d.ID)  
  where dd.status in (0,1) order by dd.IDDZ  
  ),

 
dz_uzy as (
  SELECT dzu.rdze iddz, 
  CASE WHEN(dzu.ozu is not NULL AND dzu.ozu<>'' ) then coalesce(dzu.ofu,'') || '-' || coalesce(dzu.ozu,'') || dzu.ozk || ' ' || coalesce(cast(dzu.pew as integer),'') Else coalesce(dzu.ofu,'') || ' ' || 
  coalesce(cast(dzu.pew as integer),'') end as uzy  
  --dzu.pew as pew
  FROM uzytki dzu 
  JOIN dzialka dz on (dzu.rdze=dz.ID) and dz.status in (0,1)
  where dzu.status in (0,1) order by dzu.rdze
  ),

adr_dz as (
  SELECT ad.IDDZ as iddz, 
  coalesce(adr.NAZ,'') as adrdz,
  coalesce( ULICE_DIC.NAZ,'') as uldz,
  coalesce(adr.NRA,'') as nradz,
  coalesce(adr.KOD,'') as koddz,
  coalesce(MIEJSCOWOSCI_DIC.NAZ,'') as mscdz,
  coalesce(POCZTY_DIC.NAZ,'') as pocztadz
   FROM ADRESY_DZIALKI ad
  JOIN adresy adr on (ad.IDADR=adr.ID)
  LEFT JOIN POCZTY_DIC ON (adr.ID_POCZ=POCZTY_DIC.ID)
  LEFT JOIN MIEJSCOWOSCI_DIC ON (adr.ID_MIEJ=MIEJSCOWOSCI_DIC.ID)
  LEFT JOIN ULICE_DIC ON (adr.ID_ULIC=ULICE_DIC.ID)
  where ad.STATUS in (0,1) order by ad.IDDZ
)

SELECT --count(*),
min(d.IDOBR || '-' || d.IDD ) obr_dz, 
min(d.IDD) nr_dz, min(o.ID) nr_obr, min(o.NAZ) obr, 
min(d.ARK) ark,
case min(j.TJR)  
  when '3' then 'L'
  when '2' then 'B'
  else 'G'
end || min(j.IJR) jr,
min(cast(d.pew as integer)) pow_ew, 
case min(d.M2)  
  when '0' then 'ar'
  when '1' then 'm2'
  else 'inna'
end dokladn_pow,
LIST(distinct dzu.uzy, '#') uzytki,
LIST(distinct dd.syg, '#') dokumenty,
LIST(distinct ad.adrdz, '#') adres_nazwa, 
LIST(distinct ad.uldz || ' ' || ad.nradz ||  ';' || ad.koddz || ' ' || ad.mscdz || 
 case ad.pocztadz 
      when '' then '' 
      else ', poczta: ' || ad.pocztadz 
 end, '#') adres,
--
LIST(distinct 
wd.wlad || ' ' || wd.UDZIAL || ' ' || wd.podmiot ||
 case wd.rodzice
      when '' then ''
      else '; ' || wd.rodzice
 end  || '; adres:' || wd.ULICA || ', ' || wd.KOD || ' ' || wd.MIASTO  || '; Pesel/Regon: ' || wd.pesel_regon
,'#') as wlasciciel
--
FROM dzialka d
left join obreby o on (o.id=d.IDOBR)
left join JEDN_REJ j on (j.ID=d.RJDR)
left join adr_dz ad on (ad.iddz=d.id)
left join dok_dz dd ON (dd.iddz = d.ID)
left join wla_dzialek wd ON (wd.id = d.ID)
left join dz_uzy dzu ON (dzu.iddz = d.ID)
where d.STATUS in (0,1) and j.STI in (0,1) --and d.idobr=1
group by d.id--, d.IDOBR || '-' || d.IDB || '_' || d.IDL, ad.iddz
order by min(d.IDOBR || '-' || d.IDD )


";

        /// <summary>
        /// Query over BUDYNKI, built like DzialkiQuery. Marriage owners are tagged ' M-' or ' Ż-'
        /// followed by the malzenstwa id and ':'. Group owners are prefixed with pg.nazwa, and
        /// ULICA does not fall back to the town name. dz_bud yields one 'idd dok:syg' entry for
        /// each linked dzialka and document pair. Because DOKUMENTY_DZIALKI_RPWL is left-joined, a
        /// dzialka without documents still appears with an empty signature; for example idd '12'
        /// becomes '12 dok:'. pew and peu are cast to numeric(18,2). Rows sort by the text
        /// 'IDOBR-IDB', so '1-10' sorts before '1-2'.
        /// </summary>
        public static string BudynkiQuery = @"
with 
wla_bud as (
/* adresy dla instytucji */
select b.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL, coalesce(i.NPE,'') as podmiot,
'' as rodzice, coalesce(i.RGN,'') as pesel_regon, 
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='P'
join RODZ_WLADA rw on rw.id = u.rwd2
join instytucje i on i.id=p.id_os
left join adresy a on a.id=i.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla osob fiz. */
select  b.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot, 
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO
        
from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on (p.id_pdm=u.id_podm and p.typ='F')
join osoby o on (o.id=p.id_os)
left join adresy a on (a.id=o.RADR)
left join ulice_dic ul on (ul.id=a.id_ulic)
left join miejscowosci_dic ms on (ms.id=a.id_miej)
left join gminy_dic gm on (gm.id=a.id_gmin)
left join poczty_dic pt on (pt.id=a.id_pocz)
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla meza */
select b.id, coalesce(rw.SYMBOL,'') || ' M-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby maz on maz.id=m.maz
join podmioty p2 on p2.id_os=m.maz and p2.typ='F'
left join adresy a on a.id=maz.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla zony */
select  b.id, coalesce(rw.SYMBOL,'') || ' Ż-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot,
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby zona on zona.id=m.zona
join podmioty p2 on p2.id_os=m.zona and p2.typ='F'
left join adresy a on a.id=zona.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla instytucji grupowe*/
select b.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(pg.nazwa,'') || ' :' || coalesce(i.NPE,'') as podmiot, coalesce(u.UD,'') as UDZIAL,
'' as rodzice, coalesce(i.RGN,'') as pesel_regon,
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='P'
join instytucje i on i.id=p.id_os
left join adresy a on a.id=i.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla osob fiz. grupowe */
select  b.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL, 
coalesce(pg.nazwa,'') || ' :' || coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot,
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, 
coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='F'
join osoby o on o.id=p.id_os
left join adresy a on a.id=o.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla meza grupowe*/
select b.id, coalesce(rw.SYMBOL,'') || ' M-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(pg.nazwa,'') || ' :' || coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='M'
join malzenstwa m on m.id=p.id_os
join osoby maz on maz.id=m.maz
join podmioty p2 on p2.id_os=m.maz and p2.typ='F'
left join adresy a on a.id=maz.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

union
/* adresy dla zony grupowe*/
select b.id, coalesce(rw.SYMBOL,'') || ' Ż-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(pg.nazwa,'') || ' :' || coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot, 
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from BUDYNKI b
join jedn_rej j on j.id=b.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm=ipp.id_podm and p.typ='M'
join malzenstwa m on m.id=p.id_os
join osoby zona on zona.id=m.zona
join podmioty p2 on p2.id_os=m.zona and p2.typ='F'
left join adresy a on a.id=zona.RADR
left join ulice_dic ul on ul.id=a.id_ulic
left join miejscowosci_dic ms on ms.id=a.id_miej
left join gminy_dic gm on gm.id=a.id_gmin
left join poczty_dic pt on pt.id=a.id_pocz
join obreby ob on b.IDOBR=ob.ID

where b.status in (0,1) --and b.id=7866

),

dok_bud as (
  SELECT db.idbud, coalesce(d.syg,'') as syg FROM DOKUMENTY_BUDYNKI_RPWL db
  JOIN dokumenty d on (db.IDDOK=d.ID)  
  where db.status in (0,1) order by db.IDBUD  
  ),

dz_bud as (
  SELECT dzb.idbud, coalesce(dz.idd,'') || ' dok:' || coalesce(d.syg,'') as nrdz_dok FROM DZIALKI_BUDYNKI dzb 
  JOIN dzialka dz on (dzb.IDDZ=dz.ID) and dz.status in (0,1)
  LEFT JOIN DOKUMENTY_DZIALKI_RPWL dd on dd.iddz=dz.id and dd.status in (0,1)
  LEFT JOIN dokumenty d on (dd.IDDOK=d.ID)  
  where dzb.status in (0,1) order by dzb.IDBUD),

adr_bud as (
  SELECT ab.IDBUD as idbud, 
  coalesce(adr.NAZ,'') as adrbud,
  coalesce( ULICE_DIC.NAZ,'') as ulbud,
  coalesce(adr.NRA,'') as nrabud,
  coalesce(adr.KOD,'') as kodbud,
  coalesce(MIEJSCOWOSCI_DIC.NAZ,'') as mscbud,
  coalesce(POCZTY_DIC.NAZ,'') as pocztabud
   FROM ADRESY_BUDYNKI ab
  JOIN adresy adr on (ab.IDADR=adr.ID)
  LEFT JOIN POCZTY_DIC ON (adr.ID_POCZ=POCZTY_DIC.ID)
  LEFT JOIN MIEJSCOWOSCI_DIC ON (adr.ID_MIEJ=MIEJSCOWOSCI_DIC.ID)
  LEFT JOIN ULICE_DIC ON (adr.ID_ULIC=ULICE_DIC.ID)
  where ab.STATUS in (0,1) order by ab.IDBUD
)

SELECT --count(*),
min(b.IDOBR || '-' || b.IDB ) obr_bud, 
min(b.IDB) idb, min(o.ID) nr_obr, min(o.NAZ) obr, 
LIST(distinct dzb.nrdz_dok, '#') nrdz_dok,
case min(j.TJR)  
  when '3' then 'L'
  when '2' then 'B'
  else 'G'
end || min(j.IJR) jr,
LIST(distinct db.syg, '#') dok,
min(cast(b.pew as numeric(18,2))) pew,
min(cast(b.peu as numeric(18,2))) peu,
min(b.FUZ) fuz, min(b.RBB) rbb, min(b.SCN) scn,
min(b.LKON) lkon,min(b.LKONP) lkonp,  
LIST(distinct ab.adrbud, '#') adres_naz, 
LIST(distinct ab.ulbud || ' ' || ab.nrabud ||  ';' || ab.kodbud || ' ' || ab.mscbud || 
 case ab.pocztabud 
      when '' then '' 
      else ', poczta: ' || ab.pocztabud 
 end, '#') adres,
--
LIST(distinct 
wb.wlad || ' ' || wb.UDZIAL || ' ' || wb.podmiot ||
 case wb.rodzice
      when '' then ''
      else '; ' || wb.rodzice
 end  || '; adres:' || wb.ULICA || ', ' || wb.KOD || ' ' || wb.MIASTO || '; Pesel/Regon: ' || wb.pesel_regon
,'#') as wlasciciel
--
FROM BUDYNKI b
left join obreby o on (o.id=b.IDOBR)
left join JEDN_REJ j on (j.ID=b.RJDR)
left join adr_bud ab on (ab.idbud=b.id)
left join dok_bud db ON (db.idbud = b.ID)
left join wla_bud wb ON (wb.id = b.ID)
left join dz_bud dzb ON (dzb.idbud = b.ID)
where b.STATUS in (0,1) and j.STI in (0,1)
group by b.id--, b.IDOBR || '-' || b.IDB || '_' || b.IDL, ab.idbud
order by min(b.IDOBR || '-' || b.IDB )

";
        /// <summary>
        /// Query over LOKALE, with the same owner unions as BudynkiQuery keyed by l.id. Addresses
        /// come from ADRESY_BUDYNKI through l.RBUD, so each unit takes its building's address. When
        /// IDL2 is non-empty, ' lok. ' and IDL2 follow the number; for example street S, number 5,
        /// IDL2 '3', code K, town M and an empty post office give 'S 5 lok. 3;K M'. TLOK 1 maps to
        /// 'mieszkalny' and anything else to 'niemieszkalny'. The WHERE on b.STATUS and j.STI keeps
        /// only units whose budynki and JEDN_REJ rows both match. In every query, a record without
        /// owners gets a null wlasciciel, because concatenating with null gives null.
        /// </summary>
        public static string LokaleQuery = @"
with
wla_lok as (
/* adresy dla instytucji */
select l.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL, coalesce(i.NPE,'') as podmiot,
'' as rodzice, coalesce(i.RGN,'') as pesel_regon, 
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='P'
join RODZ_WLADA rw on rw.id = u.rwd2
join instytucje i on i.id=p.id_os
left join adresy a on a.id= i.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla osob fiz. */
select  l.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot, 
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on(p.id_pdm= u.id_podm and p.typ= 'F')
join osoby o on(o.id= p.id_os)
left join adresy a on(a.id= o.RADR)
left join ulice_dic ul on(ul.id= a.id_ulic)
left join miejscowosci_dic ms on(ms.id= a.id_miej)
left join gminy_dic gm on(gm.id= a.id_gmin)
left join poczty_dic pt on(pt.id= a.id_pocz)
join obreby ob on l.IDOBR=ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla meza */
select l.id, coalesce(rw.SYMBOL,'') || ' M-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby maz on maz.id= m.maz
join podmioty p2 on p2.id_os= m.maz and p2.typ= 'F'
left join adresy a on a.id= maz.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla zony */
select  l.id, coalesce(rw.SYMBOL,'') || ' Ż-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot,
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty p on p.id_pdm=u.id_podm and p.typ='M'
join RODZ_WLADA rw on rw.id = u.rwd2
join malzenstwa m on m.id=p.id_os
join osoby zona on zona.id= m.zona
join podmioty p2 on p2.id_os= m.zona and p2.typ= 'F'
left join adresy a on a.id= zona.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla instytucji grupowe*/
select l.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(pg.nazwa,'') || ' :' || coalesce(i.NPE,'') as podmiot, coalesce(u.UD,'') as UDZIAL,
'' as rodzice, coalesce(i.RGN,'') as pesel_regon,
CASE WHEN(i.NRLOK is not null and i.NRLOK<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || i.NRLOK Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm= ipp.id_podm and p.typ= 'P'
join instytucje i on i.id= p.id_os
left join adresy a on a.id= i.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla osob fiz. grupowe */
select  l.id, coalesce(rw.SYMBOL,'') as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(pg.nazwa,'') || ' :' || coalesce(o.NZW,'') || ' ' || coalesce(o.PIM,'') as podmiot,
'Rodz:' || coalesce(o.OIM,'-') || ', ' || coalesce(o.MIM,'-') as rodzice, 
coalesce(o.PSL,'') as pesel_regon,
CASE WHEN(o.NRL is not null and o.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || o.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm= ipp.id_podm and p.typ= 'F'
join osoby o on o.id= p.id_os
left join adresy a on a.id= o.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla meza grupowe*/
select l.id, coalesce(rw.SYMBOL,'') || ' M-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(pg.nazwa,'') || ' :' || coalesce(maz.NZW,'') || ' ' || coalesce(maz.PIM,'') as podmiot, 
'Rodz:' || coalesce(maz.OIM,'-') || ', ' || coalesce(maz.MIM,'-') as rodzice, 
coalesce(maz.PSL,'') as pesel_regon,
CASE WHEN(maz.NRL is not null and maz.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || maz.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join RODZ_WLADA rw on rw.id = u.rwd2
join podmioty p on p.id_pdm= ipp.id_podm and p.typ= 'M'
join malzenstwa m on m.id= p.id_os
join osoby maz on maz.id= m.maz
join podmioty p2 on p2.id_os= m.maz and p2.typ= 'F'
left join adresy a on a.id= maz.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

union
/* adresy dla zony grupowe*/
select l.id, coalesce(rw.SYMBOL,'') || ' Ż-' || m.id || ':' as wlad, coalesce(u.UD,'') as UDZIAL,
coalesce(pg.nazwa,'') || ' :' || coalesce(zona.NZW,'') || ' ' || coalesce(zona.PIM,'') as podmiot, 
'Rodz:' || coalesce(zona.OIM,'-') || ', ' || coalesce(zona.MIM,'-') as rodzice, 
coalesce(zona.PSL,'') as pesel_regon,
CASE WHEN(zona.NRL is not null and zona.NRL<>'') then coalesce(ul.NAZ,'') || ' ' || coalesce(a.NRA,'') || '/' || zona.NRL Else coalesce(ul.NAZ,'') ||  ' ' || coalesce(a.NRA,'')  end as ULICA,
coalesce(a.KOD,'') as KOD, coalesce(ms.NAZ,'') as MIASTO

from LOKALE l
join jedn_rej j on j.id=l.rjdr and j.sti in (0,1)
join udzialy u on u.id_jedn=j.id and u.sti in (0,1)
join podmioty pg on pg.id_pdm=u.id_podm and pg.typ='I'
join RODZ_WLADA rw on rw.id = u.rwd2
join inne_podm_pow ipp on ipp.id_inne=pg.id_os
join podmioty p on p.id_pdm= ipp.id_podm and p.typ= 'M'
join malzenstwa m on m.id= p.id_os
join osoby zona on zona.id= m.zona
join podmioty p2 on p2.id_os= m.zona and p2.typ= 'F'
left join adresy a on a.id= zona.RADR
left join ulice_dic ul on ul.id= a.id_ulic
left join miejscowosci_dic ms on ms.id= a.id_miej
left join gminy_dic gm on gm.id= a.id_gmin
left join poczty_dic pt on pt.id= a.id_pocz
join obreby ob on l.IDOBR= ob.ID

where l.status in (0,1) --and l.IDOBR=1

),

dok_lok as (
  SELECT dl.idlok, coalesce(d.syg,'') as syg FROM DOKUMENTY_LOKALE dl
  JOIN dokumenty d on(dl.IDDOK= d.ID)
  where dl.status in (0,1) order by dl.IDLOK
),

adr_bud as (
  SELECT ab.IDBUD as idbud,
  coalesce(adr.NAZ,'') as adrbud,
  coalesce( ULICE_DIC.NAZ,'') as ulbud,
  coalesce(adr.NRA,'') as nrabud,
  coalesce(adr.KOD,'') as kodbud,
  coalesce(MIEJSCOWOSCI_DIC.NAZ,'') as mscbud,
  coalesce(POCZTY_DIC.NAZ,'') as pocztabud
   FROM ADRESY_BUDYNKI ab
  JOIN adresy adr on (ab.IDADR=adr.ID)
  LEFT JOIN POCZTY_DIC ON (adr.ID_POCZ=POCZTY_DIC.ID)
  LEFT JOIN MIEJSCOWOSCI_DIC ON (adr.ID_MIEJ=MIEJSCOWOSCI_DIC.ID)
  LEFT JOIN ULICE_DIC ON (adr.ID_ULIC=ULICE_DIC.ID)
  where ab.STATUS in (0,1) order by ab.IDBUD
)

SELECT --count(*),
min(l.IDOBR || '-' || b.IDB || '_' || l.IDL) obr_bud_lok,
min(b.IDB) idb, min(l.IDL) nr_ewid_lok, min(l.IDL2) nr_adr_lok,
min(o.ID) nr_obr, min(o.NAZ) obr,
case min(j.TJR)  
  when '3' then 'L'
  when '2' then 'B'
  else 'G'
end || min(j.IJR) jr,
LIST(distinct dl.syg, '#') dok,
min(case l.TLOK
      when 1 then 'mieszkalny'
      else 'niemieszkalny'
    end)  typ,
min(cast(l.pew as numeric(18,2))) puzyt,
min(cast(l.ppp as numeric(18,2))) ppprz,
min(l.NRKON)nrkon, min(l.LIZ) liz,
LIST(distinct al.adrbud, '#') adres_naz,
LIST(distinct al.ulbud || ' ' || al.nrabud || 
CASE WHEN(l.IDL2 is not null and l.IDL2<>'') then ' lok. '  else '' end || coalesce(l.IDL2,'') || ';' || al.kodbud || ' ' || al.mscbud || 
 case al.pocztabud
      when '' then '' 
      else ', poczta: ' || al.pocztabud
 end, '#') adres,
--
LIST(distinct
wl.wlad || ' ' || wl.UDZIAL || ' ' || wl.podmiot ||
 case wl.rodzice
      when '' then ''
      else '; ' || wl.rodzice
 end  || '; adres:' || wl.ULICA || ', ' || wl.KOD || ' ' || wl.MIASTO || '; Pesel/Regon: ' || wl.pesel_regon
,'#') as wlasciciel
--
FROM LOKALE l
left join budynki b on (b.ID=l.RBUD)
left join obreby o on (o.id=l.IDOBR)
left join JEDN_REJ j on (j.ID=l.RJDR)
left join adr_bud al on (al.idbud=l.RBUD)
left join dok_lok dl ON dl.idlok = l.ID
left join wla_lok wl ON wl.id = l.ID
where l.STATUS in (0,1) and b.STATUS in (0,1) and j.STI in (0,1)
group by l.id--, l.IDOBR || '-' || b.IDB || '_' || l.IDL, al.idbud
order by min(l.IDOBR || '-' || b.IDB || '_' || l.IDL)
";

    }
}
