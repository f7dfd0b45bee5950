/*
 * Two serialization formats, Binary and Soap; Binary is zero and so is the default.
 */
namespace EmailExtractor
{
	public enum SerializationType
	{
		Binary,
		Soap
	}
}
