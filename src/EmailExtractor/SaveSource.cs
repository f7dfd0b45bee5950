/*
 * Lists the six sources results can be saved from, numbered zero to five in declared order,
 * and All (six), which stands for every source.
 */
namespace EmailExtractor
{
	public enum SaveSource
	{
		SearchEngine,
		Web,
		UrlsList,
		PC,
		WhoIs,
		EmailAccounts,
		All
	}
}
