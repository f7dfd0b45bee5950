/*
 * Two control modes, Edit and View; Edit is zero and so is the default.
 */
namespace EmailExtractor
{
	public enum ControlMode
	{
		Edit,
		View
	} 
}
