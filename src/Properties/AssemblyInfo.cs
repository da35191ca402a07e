using System.Web.UI;

// WebResource.axd serves only the embedded resources named here.
[assembly: WebResource("weldelin.Web.Controls.PopupImage.Src.JQuery.js", "text/javascript")]
[assembly: WebResource("weldelin.Web.Controls.PopupImage.Src.JQueryFancybox.js", "text/javascript")]
