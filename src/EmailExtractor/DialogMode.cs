/*
 * Two dialog modes, New and Edit; New is zero and so is the default.
 */
namespace EmailExtractor
{
	public enum DialogMode
	{
		New,
		Edit
	}
}
