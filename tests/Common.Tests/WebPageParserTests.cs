/*
 * Checks WebPageParser's page loading in headless Chromium through a subclass that waits for a
 * given XPath, then reads every table row as its cells joined by '|'. The page adds a third row
 * half a second after load, so the rows read show whether LoadPage waited. A second parser waits
 * for an XPath that never appears and must still load and parse.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.PageParsers;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace Common.Tests
{
    public class WebPageParserTests
    {
        /// <summary>
        /// A caller's parser that reads the rows of the page's table.
        /// </summary>
        private class TableParser : WebPageParser
        {
            private readonly string _xpath;

            public TableParser(string xpath)
            {
                _xpath = xpath;
            }

            public List<string> Rows { get; private set; }

            /// <summary>
            /// Parse reads PageResult, which loading fills, so LoadPage has to come first.
            /// </summary>
            public void Load(IWebDriver driver, string url)
            {
                LoadPage(driver, url);
                Parse();
            }

            public override void Parse()
            {
                // Each tr becomes its td texts joined by '|', for example 14:00|VF.
                Rows = PageResult.SelectNodes("//table//tr").Select(a => string.Join("|", a.SelectNodes("td").Select(b => b.InnerText))).ToList();
            }

            protected override void WaitAllThingsLoaded(IWebDriver driver)
            {
                // Hands the constructor's XPath to the base overload, so each parser waits for its
                // own element.
                WaitAllThingsLoaded(driver, _xpath);
            }
        }

        [Fact]
        public void LoadPageWaitsForItsXPathThenHoldsEachRow()
        {
            var work = Directory.CreateTempSubdirectory("common-page").FullName;
            var page = Path.Combine(work, "seances.html");
            // The td and tr tags are left open, and the browser closes them, giving two rows.
            // After 500 ms the script adds a row whose first cell has the id late.
            File.WriteAllText(page, "<html><body><table id='seances'><tr><td>14:00<td>VF<tr><td>20:30<td>VO</table>" +
                "<script>setTimeout(function () { var row = document.getElementById('seances').insertRow(); row.insertCell().id = 'late'; " +
                "row.cells[0].textContent = '22:45'; row.insertCell().textContent = 'VOST'; }, 500);</script></body></html>");
            var service = ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver");
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            // A profile folder under the temporary work folder keeps this run's browser state
            // apart from others.
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--user-data-dir=" + Path.Combine(work, "profile"));

            using (var driver = new ChromeDriver(service, options))
            {
                var parser = new TableParser("//td[@id='late']");
                parser.Load(driver, new System.Uri(page).AbsoluteUri);
                // The late row is present, which shows Load waited for the script.
                Assert.Equal(new[] { "14:00|VF", "20:30|VO", "22:45|VOST" }, parser.Rows);

                var missing = new TableParser("//td[@id='never']");
                // The XPath never matches, yet Load is expected to return and parse instead of
                // throwing. Only the first row is checked, since the late row may or may not exist
                // by then.
                missing.Load(driver, new System.Uri(page).AbsoluteUri);
                Assert.Equal("14:00|VF", missing.Rows.First());
            }
        }
    }
}
