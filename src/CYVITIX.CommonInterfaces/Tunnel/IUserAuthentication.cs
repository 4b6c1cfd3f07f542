/*
 * One authorised user, tying a user id and a name to a certificate thumbprint.
 */
using System.Security.Cryptography.X509Certificates;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IUserAuthentication
    {
        string UserId { get; set; }
        string Name { get; set; }
        string Thumbprint { get; set; }
    }
}
