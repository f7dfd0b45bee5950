/*
 * Three kinds of item to scan for: Email as zero, then Phone, then Skype.
 */
namespace EmailExtractor
{
	public enum ScanItems
	{
		Email,
		Phone,
		Skype
	}
}
