/*
 * Id and name pair; ToString returns Name for controls that display objects.
 */
namespace CMYKCube.requests
{
	public class User
	{
		public string Id;
		public string Name;
		public override string ToString()
		{
			return Name;
		}
	}
}
