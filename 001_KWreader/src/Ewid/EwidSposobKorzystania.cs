using System;
namespace KW_reader.Ewid
{
/// <summary>
/// One row of the land-use code table: the code, its full description and three further columns,
/// all kept as raw text from the file.
/// </summary>
internal class EwidSposobKorzystania
{
    public string Oznaczenie;
    public string OpisSlowny;
    public string UzytekG5Ofu;
    public string KonturG50Zu;
    public string KonturG5Ozk;
	
	public EwidSposobKorzystania () {}
	
	public EwidSposobKorzystania (String v1, String v2, String v3, String v4, String v5)
	{
		Oznaczenie = v1;
		OpisSlowny = v2;
		UzytekG5Ofu = v3;
		KonturG50Zu = v4;
		KonturG5Ozk = v5;	
	}
	
	/// <summary>
	/// Every field is followed by a " ; " separator, including the last one, so the output ends
	/// with that separator.
	/// </summary>
	public override string ToString (){
		String str = "";
		str += Oznaczenie + " ; ";
    	str += OpisSlowny + " ; ";
    	str += UzytekG5Ofu + " ; ";
    	str += KonturG50Zu + " ; ";
    	str += KonturG5Ozk + " ; ";
	return str;
	}
}
}
