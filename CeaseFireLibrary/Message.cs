using System.Web;
using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The message line of a page. The pages hide it on every request and show it with Show.
    /// </summary>
    public class Message : Label
    {
        public enum MessageType
        {
            Error,
            Errorbox
        }

        public void Show(MessageType type, string text)
        {
            CssClass = type == MessageType.Errorbox ? "errorbox" : "error";
            Text = HttpUtility.HtmlEncode(text);
            Visible = true;
        }
    }
}
