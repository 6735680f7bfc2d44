/*
 * Base for page parsers that drive a Selenium browser. LoadPage sets the URL, waits through the
 * subclass's WaitAllThingsLoaded, then snapshots the page source into PageResult as an
 * HtmlAgilityPack node for Parse to query.
 */
using Evrifen.Teamcity.Loggers;
using HtmlAgilityPack;
using NLog;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using System;
using System.Text.RegularExpressions;
using Common.SharedObject;

namespace Common.PageParsers
{
    public abstract class WebPageParser
    {
        protected HtmlNode PageResult;
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());
        protected ContributionMoviesProvider Provider;

        public abstract void Parse();

        protected abstract void WaitAllThingsLoaded(IWebDriver driver);

        protected virtual void LoadPage(IWebDriver driver, string url)
        {
            driver.Url = url;

            WaitAllThingsLoaded(driver);

            SetPageResult(driver);
        }

        protected void SetPageResult(IWebDriver driver)
        {

            HtmlDocument htmlDoc = new HtmlDocument();
            //missing tr cause bug for the xpath. add it to make the htmldoc list table correctly
            string result = Regex.Replace(driver.PageSource, @"<tr[^>]*>(?:(?!</?tr>|</tbody>|</table>).)*?(?=<tr[^>]*>|</tbody>|</table>)", "$&</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            htmlDoc.LoadHtml(result);

            if (htmlDoc.DocumentNode == null)
                return;

            PageResult = htmlDoc.DocumentNode;
        }

        protected void WaitAllThingsLoaded(IWebDriver driver, string xpath)
        {
            var by = By.XPath(xpath);
            try
            {
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(20));
                // Waits up to 20 seconds for the XPath to match; a timeout is only logged, so
                // LoadPage carries on and snapshots whatever has loaded.
                wait.Until(ExpectedConditions.ElementExists(by));
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }
    }
}
