/*
 * Reads section III of one sample book and checks both of its entries field by field. The first
 * entry holds one natural person and the text of the right. The second has no person, but it has a
 * co-burdened property, one change kind, a pointer to another property and one entry basis. A
 * second book without that page must give an empty entry list and leave no bledy.txt behind.
 */
using System.IO;
using System.Linq;
using KW_reader;
using Xunit;

namespace KW.Tests
{
    public class Dzial3Tests
    {
        [Fact]
        public void BothEntriesOfDzialIIIAreRead()
        {
            var dir = Ui.NewWorkDir();
            var dzial3 = new KsiegaWieczysta(Path.Combine(Ui.Ksiegi, "AB1C_00012345_4")).Dzial3;

            // The numbers are compared in list order, so the parse has to keep the page's order,
            // entry 1 and then entry 2.
            Assert.Equal(new[] { "1", "2" }, dzial3.WpisyList.Select(w => w.NumerWpisuRubryka.TrescPola));
            var osoba = dzial3.WpisyList[0].TrescWpisuRubryka.OsobaFizycznaList.Single();
            Assert.Equal("MARIA KOWALSKA JAN ANNA Pesel:50050512345", osoba.TrescString);
            Assert.Equal("SŁUŻEBNOŚĆ MIESZKANIA", dzial3.WpisyList[0].TrescWpisuRubryka.TrescPrawa.TrescWpisu.TrescPola);

            var prawo = dzial3.WpisyList[1].TrescWpisuRubryka;
            Assert.Empty(prawo.OsobaFizycznaList);
            Assert.Equal("SŁUŻEBNOŚĆ GRUNTOWA", prawo.TrescPrawa.RodzajWpisu.TrescPola);
            // Single fails the test if the parse yields zero or several co-burdened properties.
            var wspolobciazona = prawo.TrescPrawa.ListaNieruchomosciWspolobciazonych.Single();
            Assert.Equal("AB1C/00012346/1", wspolobciazona.NumerKsiegiWieczystej.TrescPola);
            Assert.Equal("1", wspolobciazona.NumerWpisu.TrescPola);
            Assert.Equal("WPIS", prawo.TrescPrawa.RodzajZmianyList.Single().TrescPola);
            Assert.Equal("WŁAŚCICIEL LOKALU", prawo.WskazanieInnejNieruchomosciList.Single().InneInformacje.TrescPola);
            Assert.Equal("WNIOSEK O WPIS", dzial3.PodstawaWpisuList.Single().Typ);

            // A book without the page keeps empty lists and logs no error.
            Assert.Empty(new KwDzial3(Path.Combine(Ui.Ksiegi, "AB1C_00012346_1")).WpisyList);
            // The file is looked for in the directory obtained at the start of the test, so only
            // this run's output counts.
            Assert.False(File.Exists(Path.Combine(dir, "bledy.txt")));
        }
    }
}
