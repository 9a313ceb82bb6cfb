/*
 * Creates or opens a named CryptoAPI key container, generates an exportable key pair in it and
 * issues a self-signed certificate for that key. It also has helpers that search for and add
 * certificates in the local machine My store. The constructor acquires the provider handle that
 * CryptGenKey and certificate creation both use, and throws if it cannot. The certificate refers
 * to the key held in the named container, such as the one CryptGenKey creates. Native failures
 * become exceptions through ThrowExceptionIfErrorOccurs, and the handle is released through
 * CryptProviderHandle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace Evtenia.Utils.Certificate
{
    public sealed class CryptContext : ICryptContext, IDisposable
    {
        private const uint KEYSIZE = 1024;
        private const uint CRYPTEXPORTABLE = 0x00000001;
        /// <summary>
        /// This is the error the first acquire call may fail with. The constructor then reopens the
        /// container and throws for any other error.
        /// </summary>
        private const int NTEEXISTS = -2146893809;

        private readonly string keyContainerName;
        private readonly DateTime expiryTime = new DateTime(2101, 1, 1);

        private CryptProviderHandle handle;
        private bool disposed;

        /// <summary>
        /// Null and empty names are rejected before any native call.
        /// </summary>
        public CryptContext(string keyContainerName)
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

                // The first attempt and the retry differ only in their last flag argument, and
                // only the NTEEXISTS failure leads to the retry.
                if(!NativeMethods.CryptAcquireContext(out handle, this.keyContainerName, "Microsoft Base Cryptographic Provider v1.0", 1, 0x28))
                {
                    int hr = Marshal.GetLastWin32Error();

                    if (hr != NTEEXISTS)
                    {
                        // Passing false makes the helper throw from the current last Win32 error.
                        ThrowExceptionIfErrorOccurs(false);
                    }

                    Trace.LogInf("Opening existing Key container");

                    ThrowExceptionIfErrorOccurs(NativeMethods.CryptAcquireContext(out handle,
                                                                                  this.keyContainerName,
                                                                                  "Microsoft Base Cryptographic Provider v1.0",
                                                                                  1,
                                                                                  0x20));
                }
            }
        }

        /// <summary>
        /// The finalizer only marks the object disposed; the SafeHandle releases the provider
        /// context through its own finalization.
        /// </summary>
        ~CryptContext()
        {
            Dispose(false);
        }

        /// <summary>
        /// Key flags are built by ComposeFlags: 1 | 1024 &lt;&lt; 16 gives 0x04000001. Destroying
        /// the handle afterwards frees only the handle, and the key pair stays in the container.
        /// </summary>
        public void CryptGenKey()
        {
            using (new Trace.LogFuncScope())
            {
                IntPtr hkey;

                ThrowExceptionIfErrorOccurs(NativeMethods.CryptGenKey(handle,
                                                                      1,
                                                                      ComposeFlags(CRYPTEXPORTABLE, KEYSIZE),
                                                                      out hkey));
                ThrowExceptionIfErrorOccurs(NativeMethods.CryptDestroyKey(hkey));
            }
        }

        public X509Certificate2 CertCreateSelfSignCertificateWithoutUsingStore(X500DistinguishedName distinguishedName)
        {
            X509Certificate2 createdCertificate;

            using (new Trace.LogFuncScope())
            {
                byte[] distinguishedNameBytes = distinguishedName.RawData;
                // Pinning keeps the byte array at a fixed address while the native call reads it
                // through the blob; the finally block frees the pin.
                GCHandle pinDistinguishedName = GCHandle.Alloc(distinguishedNameBytes, GCHandleType.Pinned);
                IntPtr unmanagedCertificate;
                try
                {
                    NativeMethods.CryptoApiBlob distinguishedNameBlob = new NativeMethods.CryptoApiBlob(distinguishedNameBytes.Length, pinDistinguishedName.AddrOfPinnedObject());

                    NativeMethods.CryptKeyProviderInformation keyProviderInformation = new NativeMethods.CryptKeyProviderInformation();
                    keyProviderInformation.ContainerName = keyContainerName;
                    keyProviderInformation.KeySpec = 1;
                    keyProviderInformation.ProviderType = 1;
                    keyProviderInformation.Flags = 0x20;
                    keyProviderInformation.ProviderName = "Microsoft Base Cryptographic Provider v1.0";

                    unmanagedCertificate = NativeMethods.CertCreateSelfSignCertificate(handle,
                                                                                       distinguishedNameBlob,
                                                                                       0,
                                                                                       keyProviderInformation,
                                                                                       IntPtr.Zero,
                                                                                       null,
                                                                                       ToSystemTime(expiryTime),
                                                                                       IntPtr.Zero);

                    // A zero certificate context means the native call failed.
                    ThrowExceptionIfErrorOccurs(unmanagedCertificate != IntPtr.Zero);
                }
                finally
                {
                    pinDistinguishedName.Free();
                }

                // X509Certificate2 keeps its own copy of the context, so the native one can be
                // freed on the next line.
                X509Certificate2 nativeCertificate = new X509Certificate2(unmanagedCertificate);
                ThrowExceptionIfErrorOccurs(NativeMethods.CertFreeCertificateContext(unmanagedCertificate));

                // The PFX round trip gives a certificate whose private key is loaded with the
                // Exportable and PersistKeySet flags.
                byte[] publicAndPrivateKey = nativeCertificate.Export(X509ContentType.Pfx);
                nativeCertificate = new X509Certificate2(publicAndPrivateKey,
                                                         (string)null,
                                                         X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                createdCertificate = nativeCertificate;
            }

            return createdCertificate;
        }

        /// <summary>
        /// Only an exact subject match counts. Invalid certificates count too because validOnly is
        /// false, and the store is closed even if Find throws.
        /// </summary>
        public bool CertificateExists(string distinguishedName)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, distinguishedName, false);
                return certificates.Count > 0;
            }
            finally
            {
                store.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// It is static and needs no key container; the store is opened for writing and closed in
        /// finally.
        /// </summary>
        public static void AddCertificateToLocalMachineStore(X509Certificate2 certificate)
        {
            using (new Trace.LogFuncScope())
            {
                if (certificate == null)
                {
                    throw new ArgumentNullException("certificate");
                }

                X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                try
                {
                    store.Add(certificate);
                }
                finally
                {
                    store.Close();
                }
            }
        }

        private static uint ComposeFlags(uint flags, uint keySize)
        {
            // keySize goes into the upper 16 bits and flags into the lower bits.
            return flags | keySize << 16;
        }

        /// <summary>
        /// A false result throws only when the last Win32 error is nonzero. The exception is logged
        /// and then rethrown.
        /// </summary>
        private static void ThrowExceptionIfErrorOccurs(bool success)
        {
            if (!success)
            {
                int hr = Marshal.GetLastWin32Error();

                if (hr != 0)
                {
                    try
                    {
                        Marshal.ThrowExceptionForHR(HResultFromWin32(hr));
                    }
                    catch (Exception e)
                    {
                        Trace.LogErr("Error in Native API");
                        Trace.LogException(e);

                        throw;
                    }
                }
            }
        }

        private static int HResultFromWin32(int win32ErrorCode)
        {
            if (win32ErrorCode > 0)
            {
                // Positive codes are mapped into the Win32 HRESULT range, so 5 becomes 0x80070005.
                // Zero and negative values, which are already HRESULTs such as NTEEXISTS, are
                // returned unchanged.
                return unchecked((win32ErrorCode & 0x0000FFFF) | (int)0x80070000);
            }

            return win32ErrorCode;
        }

        private static NativeMethods.SystemTime ToSystemTime(DateTime dateTime)
        {
            // ToFileTime treats a DateTime whose Kind is not Utc as local time and converts it to
            // UTC first.
            long fileTime = dateTime.ToFileTime();
            NativeMethods.SystemTime systemTime = new NativeMethods.SystemTime();
            ThrowExceptionIfErrorOccurs(NativeMethods.FileTimeToSystemTime(ref fileTime, systemTime));

            return systemTime;
        }

        /// <summary>
        /// The disposed flag makes repeated calls harmless, and the handle is disposed only on the
        /// explicit Dispose path.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    handle.Dispose();
                }

                disposed = true;
            }
        }
    }
}
