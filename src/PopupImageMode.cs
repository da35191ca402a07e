/*
 * Four PopupImage modes: what the link shows and where it points.
 */
using System.Web;
using System.Web.UI;

namespace weldelin.Web.Controls
{
    public enum PopupImageMode : byte
    {
        ImageToImage,
        ImageToPage,
        TitleToPage,
        TitleToImage,
    }
}
