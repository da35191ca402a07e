<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>weldelin.Web.Controls</title>
    <link rel="stylesheet" href="css/jquery.fancybox.css" />
</head>
<body>
    <form runat="server">
        <weldelin:PopupImageManager runat="server" ZoomSpeedIn="800" OverlayShow="false" />

        <p>One gallery: click a thumbnail, then the next arrow.</p>
        <weldelin:PopupImage runat="server" ImageUrl="~/pictures/1_b.jpg" Title="First picture" Alternate="First" Width="120" Height="90" />
        <weldelin:PopupImage runat="server" ImageUrl="~/pictures/2_b.jpg" Title="Second picture" Alternate="Second" Width="120" Height="90" />

        <p>Another gallery, and links to a page.</p>
        <weldelin:PopupImage runat="server" Mode="TitleToImage" RelatedUrls="other" ImageUrl="~/pictures/3_b.jpg" Title="Third picture" />
        <weldelin:PopupImage runat="server" Mode="ImageToPage" CssClass="valrilia_PopupImage fancybox.iframe" RelatedUrls="pages" ImageUrl="~/pictures/3_b.jpg" PageUrl="~/Default.aspx" Title="This page" Width="120" Height="90" />
        <weldelin:PopupImage runat="server" Mode="TitleToPage" CssClass="valrilia_PopupImage fancybox.iframe" RelatedUrls="pages" PageUrl="~/Default.aspx" Title="This page again" />

        <p>An ad:</p>
        <weldelin:AdRotator runat="server" AdvertisementFile="~/Ads.xml" />
    </form>
</body>
</html>
