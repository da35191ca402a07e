/*
 * Renders a link that wraps either a thumbnail image or title text and points at either an image
 * or a page, for the client popup script to pick up. AddAttributesToRender picks the href from
 * Mode, resolving ImageUrl or PageUrl for the client, and writes rel, class and title from the
 * control's own fields. RenderContents then writes the link body from the same Mode: an img built
 * from ImageUrl, or the plain Title. The class defaults to valrilia_PopupImage, which
 * PopupImageManager's default selector matches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace weldelin.Web.Controls
{
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [DefaultProperty("ImageUrl"), ToolboxData("<{0}:PopupImage runat=server></{0}:PopupImage>"), ToolboxBitmap("weldelin.Web.Controls.PopupImage.Src.Toolbox.ico")]
    public sealed class PopupImage : WebControl
    {
        #region Private variables
        /// <summary>
        /// Written as the link's rel attribute; every control left at this default shares one group
        /// value.
        /// </summary>
        private string _rel = "valrilia_Gal";        
        private string _alt = "";
        private string _imageUrl = "";
        private string _title = "";
        private string _pageUrl = "";
        /// <summary>
        /// Written as the class attribute; if it changes, PopupImageManager's CssLinkControl must
        /// change with it, or the script no longer binds to these links.
        /// </summary>
        private string _cssClass = "valrilia_PopupImage";
        /// <summary>
        /// The default mode shows the image and links to the image itself.
        /// </summary>
        private PopupImageMode _mode = PopupImageMode.ImageToImage;
        #endregion Private variables

        /// <summary>
        /// Passing the A tag makes the outer element an anchor, so the attributes added below land
        /// on the link.
        /// </summary>
        public PopupImage() : base(System.Web.UI.HtmlTextWriterTag.A) { }

        // <a rel="valrilia_Gal" class="valrilia_PopupImage" title="Слоттер в разрезе" href="/Content/GalleryCatalog/25_0001.jpg">
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // Starting from ImageUrl means any undefined Mode value still gets an image href. The
            // two image-target modes keep ImageUrl, and the two page modes use PageUrl. For
            // example, TitleToPage with PageUrl ~/Catalog.aspx links to that page and ignores
            // ImageUrl here.
            string attrSrc = this.ImageUrl;
            switch (this._mode)
            {
                case PopupImageMode.ImageToImage:
                    attrSrc = this.ImageUrl; 
                    break;
                case PopupImageMode.ImageToPage:
                    attrSrc = this.PageUrl; 
                    break;
                case PopupImageMode.TitleToImage:
                    attrSrc = this.ImageUrl; 
                    break;
                case PopupImageMode.TitleToPage:
                    attrSrc = this.PageUrl; 
                    break;
            }

            // These are queued before the base call, so the attributes the base adds go onto the
            // same opening tag.
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, this.RelatedUrls);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Title, this.Title);
            // ResolveClientUrl turns an app-relative path such as ~/Content/a.jpg into a path the
            // browser can use from this page.
            writer.AddAttribute(HtmlTextWriterAttribute.Href, this.ResolveClientUrl(attrSrc));
            base.AddAttributesToRender(writer);
        }

        
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The Image is built even for the title modes, where it is disposed without being
            // rendered.
            System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();

            // The size set on this control is handed to the img, so it sizes the thumbnail.
            image.Width = base.Width;
            image.Height = this.Height;
            
            // A null or empty Alternate still yields an alt attribute, with an empty value,
            // instead of omitting it.
            if ((this.Alternate == null) || (this.Alternate == ""))
                image.GenerateEmptyAlternateText = true;
            else
                image.AlternateText = Alternate;

            image.ImageUrl = this.ResolveClientUrl(this.ImageUrl);

            // The default label sends any undefined Mode value down the image path, which matches
            // the href fallback above.
            switch (this._mode)
            {
                default:
                case PopupImageMode.ImageToImage:
                    image.RenderControl(writer);
                    break;
                case PopupImageMode.ImageToPage:
                    image.RenderControl(writer);
                    break;
                case PopupImageMode.TitleToImage:
                    image.Dispose();
                    writer.WriteLine(this.Title);
                    break;
                case PopupImageMode.TitleToPage:
                    image.Dispose();
                    writer.WriteLine(this.Title);
                    break;
            }
            // Renders any child controls after the image or title.
            base.RenderContents(writer);
        }

        [DefaultValue("valrilia_Gal"),
         Localizable(false),
         Bindable(true),
         Category("Custom Category"),
         Description("Used for making image(or link) related galleries"),
         Browsable(true)]
        public string RelatedUrls
        {
            set { this._rel = value; }
            get { return this._rel; }
        }
        
        [DefaultValue(""),
         Bindable(true),
         Category("Custom Category"),
         Description("Alternate text for an image, XHTML1.1. compt"),
         Browsable(true), Localizable(false)]
        public string Alternate
        {
            set { _alt = value; }
            get { return _alt; }
        }

        [DefaultValue("valrilia_PopupImage"),
        Bindable(true),
        Category("Custom Category"),
        Description("This class used for control identification by ImageManager scripts"),
        Browsable(true), Localizable(false)]
        public string CssClass
        {
            set { this._cssClass = value; }
            get { return this._cssClass; }
        } 

        /// <summary>
        /// Source of the img in every image mode, and the href in ImageToImage and TitleToImage.
        /// </summary>
        [DefaultValue(""),
        Bindable(true),
        Category("Custom Category"),
        Description("Image you want to enlarge and thumb"),
        Browsable(true), Localizable(true),
        Editor("System.Web.UI.Design.ImageUrlEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        UrlProperty]
        public string ImageUrl
        {
            set { this._imageUrl = value; }
            get { return this._imageUrl; }
        }

        /// <summary>
        /// Used both as the anchor's title attribute and, in the title modes, as the visible link
        /// text.
        /// </summary>
        [DefaultValue(""),
        Bindable(true),
        Category("Custom Category"),
        Description("This title you will see in Popup window"),
        Browsable(true), Localizable(true)]
        public string Title
        {
            set { this._title = value; }
            get { return this._title; }
        }

        /// <summary>
        /// Read only in ImageToPage and TitleToPage; the other modes ignore it.
        /// </summary>
        [DefaultValue(""),
        Bindable(true),
        Category("Custom Category"),
        Description("Possibly as option to link to page, not image"),
        Browsable(true), Localizable(true),
        Editor("System.Web.UI.Design.UrlEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        UrlProperty]
        public string PageUrl
        {
            set { this._pageUrl = value; }
            get { return this._pageUrl; }
        }


        /// <summary>
        /// Drives both the href choice and the link body in the two render overrides.
        /// </summary>
        [DefaultValue("PopupImageMode.ImageToImage"),
        Category("Custom Options"), DisplayName("Display Mode"), Localizable(false), 
        Browsable(true), Bindable(true),
        Description("Select one of Extra Modes of this control: \nImageToImage - image links to image \nImageToPage - image links to Page under 'PageUrl' \nTitleToPage - link is made from title and link to a page \nTitleToImage - link is made from title and links to image \n")]
        public PopupImageMode Mode
        {
            set { this._mode = value; }
            get { return this._mode; }
        }
    }

}
