/*
 * Declares POP3Status with three outcome values; Ok is zero and so is the default.
 */
namespace Network.POP3
{
	public enum POP3Status
	{
		Ok,
		Error,
		Unknown
	};
}
