/*
 * Checks that the start page, with its "Latest activity" text, is served both at the site root and
 * at Default.aspx.
 */
using Xunit;

namespace MyStack.Tests
{
    public class HomeTests
    {
        [Fact]
        public void StartPageOpensAtTheRootAndAtDefaultAspx()
        {
            var browser = new Browser();
            Assert.Contains("Latest activity", browser.Get(""));
            Assert.Contains("Latest activity", browser.Get("Default.aspx"));
        }
    }
}
