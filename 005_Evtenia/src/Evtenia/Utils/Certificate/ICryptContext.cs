/*
 * Defines the key-generation and self-signed certificate creation that CryptContext implements.
 */
using Evtenia.Utils.Certificate;
using System.Security.Cryptography.X509Certificates;

namespace Evtenia.Utils.Certificate
{
    public interface ICryptContext
    {
        void CryptGenKey();
        X509Certificate2 CertCreateSelfSignCertificateWithoutUsingStore(X500DistinguishedName distinguishedName);
    }
}
