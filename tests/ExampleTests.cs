/*
 * Renders the example site through Host.Render and checks the output for the licensed marker and
 * an option element for each of six items.
 */
using System;
using System.IO;

using Example;
using Xunit;

namespace Tests
{
    public class ExampleTests
    {
        [Fact]
        public void PageShowsLicenceAndBothDropDowns()
        {
            // Climbs four folders up from the test's base directory to reach the example site.
            string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../example"));
            string page = Host.Render(site, "localhost");

            Assert.Contains(">licensed<", page);
            foreach (string item in new[] { "Red", "Green", "Blue", "Small", "Medium", "Large" })
                Assert.Contains("<option value=\"" + item + "\">" + item + "</option>", page);
        }
    }
}
