/*
 * Default is zero, then ten languages numbered one to ten in declared order.
 */
namespace EmailExtractor
{
	public enum CurrentLanguage
	{
		Default,
		English,
		German,
		French,
		Italian,
		Spanish,
		Russian,
		Turkish,
		Romanian,
		Polish,
		Portuguese
	}
}
