/*
 * CryptGenKey must be called before CertCreateSelfSignCertificateWithoutUsingStore, which reads
 * the key it stores; with no key, the builder is given null. Issuer and subject are the same name,
 * and the certificate is signed with its own key, valid from the moment of creation.
 * CertificateExists reads the machine's personal store and does not touch the key.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using PKCS12 = Mono.Security.X509.PKCS12;
using X509CertificateBuilder = Mono.Security.X509.X509CertificateBuilder;

namespace Evtenia.Utils.Certificate
{
    // Certificate creation where CryptoAPI is not there (Mono): a managed RSA key of CryptContext's size and a self-signed
    // certificate with CryptContext's expiry, made with Mono.Security's certificate builder and handed back with its private key.
    public sealed class ManagedCryptContext : ICryptContext
    {
        private const int KEYSIZE = 1024;

        private readonly string keyContainerName;
        /// <summary>
        /// A fixed NotAfter shared by every certificate, whatever its creation time.
        /// </summary>
        private readonly DateTime expiryTime = new DateTime(2101, 1, 1);

        private RSA key;

        /// <summary>
        /// Null throws ArgumentNullException and an empty name throws ArgumentException; any other
        /// name, whitespace included, is kept.
        /// </summary>
        public ManagedCryptContext(string keyContainerName)
        {
            using (new Trace.LogFuncScope())
            {
                if (keyContainerName == null)
                {
                    throw new ArgumentNullException("keyContainerName");
                }

                if (keyContainerName.Length == 0)
                {
                    throw new ArgumentException("keyContainerName is empty", "keyContainerName");
                }

                this.keyContainerName = keyContainerName;
            }
        }

        public void CryptGenKey()
        {
            using (new Trace.LogFuncScope())
            {
                // Each call replaces the key; certificates made earlier keep the key they were
                // built with.
                key = new RSACryptoServiceProvider(KEYSIZE);
            }
        }

        public X509Certificate2 CertCreateSelfSignCertificateWithoutUsingStore(X500DistinguishedName distinguishedName)
        {
            using (new Trace.LogFuncScope())
            {
                byte[] serialNumber = Guid.NewGuid().ToByteArray();
                // Clears the top bit of the first of the 16 GUID bytes, e.g. 0xC3 becomes 0x43, so
                // that byte cannot set the sign bit of the DER integer when it leads.
                serialNumber[0] &= 0x7F;

                X509CertificateBuilder builder = new X509CertificateBuilder(3);
                builder.SerialNumber = serialNumber;
                builder.IssuerName = distinguishedName.Name;
                builder.SubjectName = distinguishedName.Name;
                builder.NotBefore = DateTime.UtcNow;
                builder.NotAfter = expiryTime;
                builder.SubjectPublicKey = key;
                return CertificateWithKey(builder.Sign(key), key);
            }
        }

        public bool CertificateExists(string distinguishedName)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            // validOnly is false, so expired or untrusted matches count too.
            X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, distinguishedName, false);
            return certificates.Count > 0;
        }

        public void Dispose()
        {
        }

        // A certificate holding its private key (Mono's X509Certificate2.PrivateKey can't be set): loaded from a PKCS#12 of the two.
        internal static X509Certificate2 CertificateWithKey(byte[] rawCertificate, AsymmetricAlgorithm privateKey)
        {
            // The random password only protects the in-memory PKCS#12 between building and loading
            // it; it is not kept.
            string password = Guid.NewGuid().ToString();
            PKCS12 pkcs12 = new PKCS12();
            pkcs12.Password = password;
            pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(rawCertificate));
            pkcs12.AddPkcs8ShroudedKeyBag(privateKey);
            // Exportable lets the key be exported later; PersistKeySet keeps the imported key in
            // the key store rather than deleting it when the certificate object is released.
            return new X509Certificate2(pkcs12.GetBytes(), password,
                X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }
    }
}
