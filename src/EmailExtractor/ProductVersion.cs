/*
 * Three product tiers in rising order, from Free as zero to Professional as two.
 */
namespace EmailExtractor
{
	public enum ProductVersion
	{
		Free, 
		Basic,
		Professional
	}
}
