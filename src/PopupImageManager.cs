/*
 * Adds the jQuery and Fancybox scripts embedded in the assembly to the page, plus a startup block
 * that binds Fancybox to each element matching CssLinkControl, using the zoom and overlay settings
 * held in its properties. All the work happens in OnPreRender, so properties must be set before
 * that phase; with Enabled false nothing is registered.
 */
using System.ComponentModel;
using System.Text;
using System.Web.UI;

namespace weldelin.Web.Controls
{
    [NonVisualControl]
    public class PopupImageManager : Control
    {

        #region Private variables
        private bool _enabled = false;        
        private bool _overlayShow = false;        
        private int _zoomSpeedIn = 0;
        private int _zoomSpeedOut = 0;
        private string _cssLinkControl = "a.valrilia_PopupImage";
        #endregion Private variables


        /// <summary>
        /// Overrides the field initializers: enabled, overlay shown, zoom in 1500 and zoom out 600.
        /// </summary>
        public PopupImageManager()
        {
            _enabled = true;
            _overlayShow = true;
            _zoomSpeedIn = 1500;
            _zoomSpeedOut = 600;
        }


        #region public properties to link up with the component extension to the asp.web controls
  
        public bool Enabled
        {
            set { _enabled = value; }
            get { return _enabled; }
        }

        public int ZoomSpeedIn
        {
            set { _zoomSpeedIn = value; }
            get { return _zoomSpeedIn; }
        }

        public int ZoomSpeedOut
        {
            set { _zoomSpeedOut = value; }
            get { return _zoomSpeedOut; }
        }

        public bool OverlayShow
        {
            set { _overlayShow = value; }
            get { return _overlayShow; }
        }

        [DefaultValue("a.valrilia_PopupImage"),
         Bindable(System.ComponentModel.BindableSupport.No)]
        public string CssLinkControl
        {
            set { _cssLinkControl = value; }
            get { return _cssLinkControl; }
        }
        #endregion

        protected override void OnPreRender(System.EventArgs e)
        {
            if (!this.Enabled) return;

            // jQuery is registered before the plugin that extends it, so the page loads them in
            // that order.
            Page.ClientScript.RegisterClientScriptResource(this.GetType(), "weldelin.Web.Controls.PopupImage.Src.JQuery.js");
            Page.ClientScript.RegisterClientScriptResource(this.GetType(), "weldelin.Web.Controls.PopupImage.Src.JQueryFancybox.js");

            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");

            sb.Append("$(document).ready(function() {");
            sb.Append("$(\"" + CssLinkControl + "\").fancybox({");
            sb.Append("hideOnContentClick: true,");
            // bool ToString gives True or False, so it is lowered to a JavaScript literal; with
            // the defaults the options read overlayShow:true,overlayOpacity:
            // 0.5,zoomSpeedIn:1500,zoomSpeedOut: 600.
            sb.Append("overlayShow:" + OverlayShow.ToString().ToLower() + ",");
            sb.Append("overlayOpacity: 0.5,");
            sb.Append("zoomSpeedIn:" + ZoomSpeedIn.ToString() + ",");
            sb.Append("zoomSpeedOut: " + ZoomSpeedOut.ToString());
            sb.Append("});});");

            sb.Append("</script>");

            // Keyed on the Page type and a fixed name, so with several managers on one page only
            // the first registered block is emitted.
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "ModalImagePopupInitiated", sb.ToString());
            base.OnPreRender(e);
        }
    }
}
