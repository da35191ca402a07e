/*
 * Renders the standard ad rotator with an onmouseover handler that blanks the browser status bar
 * text.
 */
namespace weldelin.Web.Controls
{
    using System.Web.UI;

    public sealed class AdRotator : System.Web.UI.WebControls.AdRotator
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute("onmouseover", "window.status=' ';return true;");
            base.Render(writer);
        }
    }
}
