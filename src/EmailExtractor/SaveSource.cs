/*
 * Lists the six sources results can be saved from, numbered zero to five in declared order.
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
		EmailAccounts
	}
}
