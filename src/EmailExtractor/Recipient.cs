/*
 * Holds one e-mail address and its name, both starting empty.
 */
namespace EmailExtractor
{
	/// <summary>
	/// Recipient
	/// </summary>
	public class Recipient
	{
		public string Email = string.Empty;
		public string Name = string.Empty;
	}
}
