/*
 * Building an instance reads zalacznik.csv at once and keeps each semicolon-separated data row as
 * an EwidSposobKorzystania. GetPelnaNazwa then searches that list to turn a code into its
 * description. The relative file name is resolved against the current directory.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Windows.Forms;


using HtmlAgilityPack;


namespace KW_reader.Ewid
{
	internal class EwidSposobKorzystaniaTable
{
    public List<EwidSposobKorzystania> ListaEwidSposobKorzystania;
	
	public  EwidSposobKorzystaniaTable()
	{
		ListaEwidSposobKorzystania = new List<EwidSposobKorzystania>();
		Parse();
	}
	
	void Parse() {
		string fileName = "zalacznik.csv";
		if(File.Exists(fileName) && fileName.Trim() != "")
		{
			// The conversion may return zalacznik.csv itself (a UTF-8 file with a BOM); only a
			// separate converted copy is deleted after reading.
			string converted = AppTools.ConvertToUtf8(fileName);
			using(StreamReader fReader = new StreamReader(converted))
			{
				String line;
				while ( (line=fReader.ReadLine()) != null)
				{ 
					var val = line.Split(new char[]{';'});
					// Rows with fewer than five fields are skipped, as is the header, whose first
					// field is exactly oznaczenie; fields past the fifth are ignored.
					if (val.Length >= 5 && val[0] != "oznaczenie")
					{
						ListaEwidSposobKorzystania.Add( new EwidSposobKorzystania(val[0], val[1], val[2], val[3], val[4]));
					}
				}
			}
			if (converted != fileName) File.Delete(converted);
		} else {
			// When the file is absent the list stays empty, so every GetPelnaNazwa call returns an
			// empty string.
			MessageBox.Show("Nie można załadować listy sposobów korzysatania\nBrak pliku zalacznik.csv w katalogu aplikacji", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
	
	public override string ToString() {
		String str = "";
			
		foreach(var item in ListaEwidSposobKorzystania)
			{
				str += item + "\n";
			}
		return  str;
	}
	
	public string GetPelnaNazwa(String oznaczenie)
	{
		foreach(var item in ListaEwidSposobKorzystania)
		{
			// Both sides are trimmed and lowercased, so " Ab " matches "ab", and the first
			// matching row wins.
			if(item.Oznaczenie.Trim().ToLower() == oznaczenie.Trim().ToLower())
				return item.OpisSlowny;
		}
		
		return "";
	}
}
}
