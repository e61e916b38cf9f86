/*
 * Security helpers of the service hosts: reading a secret kept protected in the configuration, and
 * the validator that accepts only the client certificate the services share.
 */
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Welrevio.BO.Util
{
    public static class SecurityUtil
    {
        /// <summary>
        /// The clear text of a configuration value protected by the machine's data protection
        /// (ProtectedData, machine scope), given as Base64 of the protected UTF-8 bytes.
        /// </summary>
        public static string Decrypt(string encryptedValue)
        {
            byte[] protectedBytes = Convert.FromBase64String(encryptedValue);
            byte[] clearBytes = ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(clearBytes);
        }

        /// <summary>
        /// Accepts a client certificate only when it is the certificate the validator was given.
        /// </summary>
        public class MyX509CertificateValidator : X509CertificateValidator
        {
            private readonly X509Certificate2 _certificate;

            public MyX509CertificateValidator(X509Certificate2 certificate)
            {
                _certificate = certificate;
            }

            public override void Validate(X509Certificate2 certificate)
            {
                if (certificate == null)
                {
                    throw new ArgumentNullException("certificate");
                }
                if (!string.Equals(certificate.Thumbprint, _certificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
                {
                    throw new SecurityTokenValidationException("The client certificate is not the certificate of the services.");
                }
            }
        }
    }
}
