/*
 * Same shape as requests.User: Id and Name, with ToString giving Name.
 */
namespace CMYKCube.responses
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
