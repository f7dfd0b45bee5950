/*
 * Parameterless void delegate type for change notifications in the network namespace.
 */
namespace EmailExtractor.Network
{
	public delegate void ChangedEventHandler();
}
