/*
 * Renders PopupImage controls straight to a string, with no page or web host, and checks the
 * markup each link mode produces. Make sets distinct image and page URLs and a title, so each test
 * can tell from the href which target a mode chose, and from the content whether it emitted the
 * title text or an img.
 */
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace weldelin.Web.Controls.Tests
{
    public class PopupImageTests
    {
        /// <summary>
        /// Returns exactly what the control writes, so the whole output can be compared as one
        /// string.
        /// </summary>
        private static string Render(PopupImage control)
        {
            StringWriter text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        private static PopupImage Make(PopupImageMode mode)
        {
            return new PopupImage { Mode = mode, ImageUrl = "big.jpg", PageUrl = "page.aspx", Title = "Cut view" };
        }

        [Fact]
        public void Renders_a_gallery_link_around_the_thumbnail()
        {
            Assert.Equal(
                "<a rel=\"valrilia_Gal\" class=\"valrilia_PopupImage\" title=\"Cut view\" href=\"big.jpg\"><img src=\"big.jpg\" alt=\"\" /></a>",
                Render(Make(PopupImageMode.ImageToImage)));
        }

        [Theory]
        [InlineData(PopupImageMode.ImageToPage, "page.aspx")]
        [InlineData(PopupImageMode.TitleToImage, "big.jpg")]
        [InlineData(PopupImageMode.TitleToPage, "page.aspx")]
        [InlineData((PopupImageMode)7, "big.jpg")]
        public void Mode_picks_the_link_target_and_its_content(PopupImageMode mode, string href)
        {
            string html = Render(Make(mode));

            Assert.Contains("href=\"" + href + "\"", html);
            // Title modes put the Title text inside the link in place of the img, and every other
            // mode, undefined ones included, shows the img.
            bool titleMode = mode == PopupImageMode.TitleToImage || mode == PopupImageMode.TitleToPage;
            Assert.Equal(!titleMode, html.Contains("<img"));
            Assert.Equal(titleMode, html.Contains(">Cut view"));
        }

        [Fact]
        public void Rel_comes_from_RelatedUrls_and_the_set_Alternate_and_size_reach_the_img()
        {
            PopupImage control = Make(PopupImageMode.ImageToImage);
            control.RelatedUrls = "other";
            control.Alternate = "Slotter";
            control.Width = Unit.Pixel(120);
            control.Height = Unit.Pixel(80);

            string html = Render(control);

            Assert.Contains("rel=\"other\"", html);
            Assert.Contains("alt=\"Slotter\"", html);
            // The pattern fixes the order as height then width within one style attribute, so
            // writing them in the other order fails.
            Assert.Matches("<img[^>]*style=\"height:80px;width:120px;\"", html);
        }
    }
}
