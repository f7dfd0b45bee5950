/*
 * Declares void delegate types grouped by parameter shape, for general callbacks, logging and bug
 * reports.
 */
namespace EmailExtractor
{
	public delegate void VoidDelegate();
	public delegate void VoidIntegerDelegate(int value);
	public delegate void VoidStringDelegate(string text);
	public delegate void VoidStringStringDelegate(string text1, string text2);
	/// <summary>
	/// All three parameters are strings passed by position, so callers must keep the order source,
	/// info, description.
	/// </summary>
	public delegate void delegateWriteToLog(string source, string info, string description);
	public delegate void delegateSendWebBugReport(string report, string message, string description);
	public delegate void delegateSendBugReport(string message, string description);
}
