<%@ Page Language="C#" %>
<html>
<body>
    <form runat="server">
        <weldelin:PopupImageManager runat="server" Enabled="false" />
        <weldelin:PopupImage runat="server" ImageUrl="~/pictures/1_b.jpg" />
    </form>
</body>
</html>
