/*
 * Holds an accessToken string, the value sent as the AccessToken-P header.
 */
namespace CMYKCube.responses
{
    public class Login
    {
        public string accessToken;
    }
}
