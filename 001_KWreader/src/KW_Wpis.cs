/*
 * Defines the basic field value used throughout: an index text and a content text. It also defines
 * a numbered variant that adds Lp and a plain list of those numbered items.
 */
using System.Collections.Generic;

namespace KW_reader
{
	public class KW_Wpis
	{
		public bool HasLp
		{
			get { return false; }
		}
		public string IndexWpisu { get; set; }
		public string TrescPola { get; set; }


		public KW_Wpis()
		{
			IndexWpisu = "";
			TrescPola = "";
		}
		/// <summary>
		/// Counts null, empty and the literal "---" alike as no content; IndexWpisu is not
		/// consulted.
		/// </summary>
		public bool isEmpty()
		{
			if (TrescPola == null || TrescPola == "" || TrescPola == "---") return true;
			else return false;
		}

		/// <summary>
		/// Is stricter than isEmpty: it also reports empty when IndexWpisu is null, empty or "---".
		/// So TrescPola "x" with IndexWpisu "" counts as empty.
		/// </summary>
		public bool isEmptyZIndeksemWpisu()
		{
			if (TrescPola == null || TrescPola == "" || TrescPola == "---") return true;
			else if (IndexWpisu == null || IndexWpisu == "" || IndexWpisu == "---") return true;
			else return false;
		}

	}

	/// <summary>
	/// HasLp is hidden with new, not overridden, so an instance seen as KW_Wpis still reports
	/// false.
	/// </summary>
	public class KW_WpisItemOnList : KW_Wpis
	{
		/// <summary>
		/// Default : true 
		/// </summary>
		new public bool HasLp
		{
			get { return true; }
		}

		public string Lp { get; set; }

		public KW_WpisItemOnList()
		{
			Lp = "";
		}

		public KW_WpisItemOnList(string lp, string index, string tresc)
		{
			Lp = lp; IndexWpisu = index; TrescPola = tresc;
		}

	}

	public class KW_WpisLista : List<KW_WpisItemOnList>
	{


	}
}
