/*
 * Checks the pages of a running example site. IClassFixture builds one ExampleSite for the whole
 * class, so the host starts once and all four tests share the Default page it fetched. The tests
 * cover the script manager's output and its disabled variant, URL resolution and the AdRotator.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace weldelin.Web.Controls.Tests
{
    public class ServedPageTests : IClassFixture<ExampleSite>
    {
        private readonly ExampleSite _site;

        public ServedPageTests(ExampleSite site)
        {
            _site = site;
        }

        [Fact]
        public void Manager_serves_jQuery_then_Fancybox_and_binds_them_with_the_page_settings()
        {
            // Only script tags whose src goes through WebResource.axd are counted, so other
            // scripts on the page don't change the expected count of two.
            MatchCollection scripts = Regex.Matches(_site.Default, "<script src=\"([^\"]*WebResource\\.axd[^\"]*)\"");

            Assert.Equal(2, scripts.Count);
            // The src is HTML-encoded in the page, so it is decoded before it is requested. jQuery
            // must come first because the fancyBox plugin needs it loaded.
            Assert.StartsWith("/*! jQuery v1.12.4 ", _site.Get(HttpUtility.HtmlDecode(scripts[0].Groups[1].Value)));
            Assert.StartsWith("/*! fancyBox v2.1.5 ", _site.Get(HttpUtility.HtmlDecode(scripts[1].Groups[1].Value)));
            Assert.Contains("$(\"a.valrilia_PopupImage\").fancybox({hideOnContentClick: true,overlayShow:false,overlayOpacity: 0.5,zoomSpeedIn:800,zoomSpeedOut: 600});", _site.Default);
        }

        [Fact]
        public void A_disabled_manager_puts_no_scripts_on_the_page()
        {
            // ExampleSite copies Disabled.aspx into the example folder before the host starts.
            string page = _site.Get("Disabled.aspx");

            Assert.Contains("class=\"valrilia_PopupImage\"", page);
            Assert.DoesNotContain("WebResource.axd", page);
            Assert.DoesNotContain("fancybox(", page);
        }

        [Fact]
        public void PopupImage_urls_are_resolved_by_the_host()
        {
            Assert.Contains("href=\"pictures/1_b.jpg\"", _site.Default);
            Assert.Contains("<img src=\"pictures/1_b.jpg\"", _site.Default);
            // A leftover ~/ would mean an app-relative URL reached the page unresolved.
            Assert.DoesNotContain("~/", _site.Default);
        }

        [Fact]
        public void AdRotator_links_to_an_ad_and_blanks_the_status_bar()
        {
            Match ad = Regex.Match(_site.Default, "<a onmouseover=\"window.status=&#39; &#39;;return true;\" href=\"([^\"]+)\"");

            Assert.True(ad.Success);
            // The href is compared with Ads.xml as raw text, so it must match a NavigateUrl entry
            // character for character.
            Assert.Contains("<NavigateUrl>" + ad.Groups[1].Value + "</NavigateUrl>", File.ReadAllText(Path.Combine(ExampleSite.Root, "example", "Ads.xml")));
        }
    }
}
