
/*
 * Groups three KW_Wpis fields, each set to a new KW_Wpis in the constructor, so none is null right
 * after construction.
 */
namespace KW_reader.Dz_1
{
    public class Dz_1_OpisSpoldzielni_1_11_3
    {
        public KW_Wpis NazwaSpoldzielniMieszkaniowej;
        public KW_Wpis SiedzibaSpoldzielniMieszkaniowej;
        public KW_Wpis RegonSpoldzielniMieszkaniowej;

        public Dz_1_OpisSpoldzielni_1_11_3()
        {
            NazwaSpoldzielniMieszkaniowej = new KW_Wpis();
            SiedzibaSpoldzielniMieszkaniowej = new KW_Wpis();
            RegonSpoldzielniMieszkaniowej = new KW_Wpis();
        }
    }
}
