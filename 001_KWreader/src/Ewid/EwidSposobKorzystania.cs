/*
 * Holds one row of the use-type list as five strings and renders them back as semicolon-separated
 * text.
 */
using System;
namespace KW_reader.Ewid
{
internal class EwidSposobKorzystania
{
    public string Oznaczenie;
    public string OpisSlowny;
    public string UzytekG5Ofu;
    public string KonturG5Ozu;
    public string KonturG5Ozk;
	
	public EwidSposobKorzystania () {}
	
	public EwidSposobKorzystania (String oznaczenie, String opisSlowny, String uzytekG5Ofu, String konturG5Ozu, String konturG5Ozk)
	{
		Oznaczenie = oznaczenie;
		OpisSlowny = opisSlowny;
		UzytekG5Ofu = uzytekG5Ofu;
		KonturG5Ozu = konturG5Ozu;
		KonturG5Ozk = konturG5Ozk;	
	}
	
	/// <summary>
	/// Each field is followed by " ; ", the last one included, so values a to e give "a ; b ; c ; d
	/// ; e ; ".
	/// </summary>
	public override string ToString (){
		String str = "";
		str += Oznaczenie + " ; ";
    	str += OpisSlowny + " ; ";
    	str += UzytekG5Ofu + " ; ";
    	str += KonturG5Ozu + " ; ";
    	str += KonturG5Ozk + " ; ";
	return str;
	}
}
}
