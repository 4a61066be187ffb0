/*
 * Checks License.EnsureLicense against host names by installing a fake HttpContext for each
 * request. A license created for one domain is written to the working directory and deleted
 * afterwards. Local host names pass with no license file present.
 */
using System.IO;
using System.Web;

using Formsy.Web;
using Xunit;

namespace Tests
{
    public class LicenseTests
    {
        static bool EnsureLicenseFor(string host)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://" + host + "/", ""), new HttpResponse(TextWriter.Null));
            return License.EnsureLicense();
        }

        [Fact]
        public void LicenseAcceptsItsOwnDomainOnly()
        {
            File.WriteAllText("Formsy.lic", License.CreateLicense("http://www.shop.example"));
            try
            {
                Assert.True(EnsureLicenseFor("shop.example"));
                Assert.False(EnsureLicenseFor("other.example"));
            }
            finally
            {
                // Deleting in finally keeps the other test's no-file precondition true even when
                // an assertion fails.
                File.Delete("Formsy.lic");
            }
        }

        [Fact]
        public void LocalHostsNeedNoLicenseFile()
        {
            Assert.False(File.Exists("Formsy.lic"));
            Assert.True(EnsureLicenseFor("localhost"));
            Assert.True(EnsureLicenseFor("shop.local"));
            Assert.True(EnsureLicenseFor("shop.dev"));
        }
    }
}
