using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using static Evtenia.Utils.Trace;

namespace Evtenia.Utils.Certificate
{
    #region CustomX509CertificateValidator Class

    public class CustomX509CertificateValidator : X509CertificateValidator
    {
        private X509Certificate2 m_Cert;

        #region Constructor

        /// <summary>
        /// setting the server certificate which is used to compare the certificate 
        /// received from the webservice
        /// </summary>
        /// <param name="cert">certificate to be compared with</param>
        public CustomX509CertificateValidator(X509Certificate2 cert)
        {
            using (new LogFuncScope())
            {
                if (cert == null)
                {
                    throw new ArgumentNullException("Invalid argument");
                }
                m_Cert = cert;
            }
        }
        #endregion


        /// <summary>
        /// custom validation of certificate based on thumbprint 
        /// </summary>
        /// <param name="cerToValidate">certificate to be validated</param>
        public override void Validate(X509Certificate2 cerToValidate)
        {
            using (new LogFuncScope())
            {
                if (cerToValidate == null)
                {
                    throw new ArgumentNullException("Certificate to validate is not valid");
                }
                if (cerToValidate.Thumbprint != m_Cert.Thumbprint)
                {
                    throw new SecurityTokenValidationException("Certificates did not match");
                }
            }
        }
    }
    #endregion CustomX509CertificateValidator
}
