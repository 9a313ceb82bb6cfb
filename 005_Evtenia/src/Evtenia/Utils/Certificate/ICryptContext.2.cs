/*
 * Declares a disposable context that generates a key, creates a self-signed certificate without a
 * store, and checks whether a certificate exists.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Evtenia.Utils.Certificate
{
    public interface ICryptContext : IDisposable
    {
        void CryptGenKey();
        X509Certificate2 CertCreateSelfSignCertificateWithoutUsingStore(X500DistinguishedName distinguishedName);
        bool CertificateExists(string distinguishedName);
    }
}
