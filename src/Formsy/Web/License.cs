/*
 * Checks whether the host of the current web request holds a license, and builds license text for
 * a domain. CreateLicense writes a random salt on the first line, then ten random hash lines, then
 * the domain key, then ten more random lines. EnsureLicense reads the first line of Formsy.lic as
 * the salt and searches the rest of the file for the key built from the request host and that
 * salt. Both methods build the key through CreateSecretKey, so the host must match the domain the
 * license was made for.
 */
using System;
using System.Web;
using System.IO;

using Obvevia.Library;

namespace Formsy.Web
{
    public class License
    {
        public static bool EnsureLicense()
        {
            string domain = HttpContext.Current.Request.Url.Host;

            //Only check license if not local host or dev evironment
            if (domain.ToLower().Contains("localhost") || domain.ToLower().Contains(".dev") || domain.ToLower().Contains(".local"))
            {
                return true;
            }
            else
            {
                // A relative path, so it resolves against the process's current directory.
                FileInfo licFile = new FileInfo("Formsy.lic");
                StreamReader sr = new StreamReader(licFile.OpenRead());

                string salt = sr.ReadLine();
                string sLic = sr.ReadToEnd();
                // Contains lets the key sit on any line among the random filler lines.
                if (sLic.Contains(CreateSecretKey(domain, salt))) 
                    return true;
                else
                    return false;
            }
        }

        public static string CreateLicense(string domain)
        {
            domain = domain.Replace("http://", "");
            domain = domain.IndexOf("www.") == 0 ? domain.Replace("www.", "") : domain;

            string salt = Security.GetMd5Hash(Guid.NewGuid().ToString());       //Add a unique salt
            string strLicense = salt + "\n";
            for (int i = 0; i < 10; i++)
            {
                strLicense += Security.GetMd5Hash(Guid.NewGuid().ToString()) + "\n";
            }

            strLicense += CreateSecretKey(domain, salt) + "\n";

            for (int i = 0; i < 10; i++)
            {
                strLicense += Security.GetMd5Hash(Guid.NewGuid().ToString()) + "\n";
            }

            return strLicense;
        }

        /// <summary>
        /// The key is the MD5 hex of the domain, a fixed string and the salt joined together.
        /// </summary>
        private static string CreateSecretKey(string domain, string salt)
        {
            return Security.GetMd5Hash(domain + "obvevia" + salt);
        }
    }

    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message) { }
    }
}
