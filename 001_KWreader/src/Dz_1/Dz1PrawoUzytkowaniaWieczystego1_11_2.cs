
/*
 * Holds two KW_Wpis fields, each set to a new KW_Wpis by the constructor so neither starts null.
 */
namespace KW_reader.Dz_1
{
    public class Dz1PrawoUzytkowaniaWieczystego1_11_2
    {
        public KW_Wpis OkresUzytkowania;
        public KW_Wpis SposobKorzystania;

        public Dz1PrawoUzytkowaniaWieczystego1_11_2()
        {
            OkresUzytkowania = new KW_Wpis();
            SposobKorzystania = new KW_Wpis();
        }

    }
}
