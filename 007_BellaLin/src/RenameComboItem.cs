/*
 * Pairs a keyword with a RenameKeyID code; both are fixed at construction, and ToString joins them
 * with " - ".
 */
namespace BellaLin
{
	public class RenameComboItem
	{
		private string keyword;
		private RenameKeyID idCode;

		public RenameComboItem(string name, RenameKeyID id)
		{
			keyword = name;
			idCode = id;
		}

		public string Keyword
		{
			get
			{
				return keyword;
			}
		}

		public RenameKeyID Code
		{
			get
			{
				return idCode;
			}
		}

		public override string ToString()
		{
			return Keyword + " - " + Code.ToString();
		}
	}
}
