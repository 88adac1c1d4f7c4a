/*
 * Bundles a source path with a folder rule and a name rule.
 */
namespace BellaLin
{
	public class RenameArgs
	{
		public string sourcePathName;
		public string ruleFolder;
		public string ruleName;
	}
}
