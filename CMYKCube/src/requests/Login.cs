/*
 * Holds an id and password pair as plain string fields.
 */
namespace CMYKCube.requests
{
    public class Login
    {
        public string id;
        public string password;
    }
}
