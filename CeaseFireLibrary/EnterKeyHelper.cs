/*
 * Wires the Enter key between Web Forms controls. Each public method passes its pair to OnEnter,
 * with "focus" when the target is a text box or list and "click" when it is a button. OnEnter then
 * writes the script into the first control's attributes.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Enter in the first control moves the focus to the second control, or clicks the button.
    /// </summary>
    public static class EnterKeyHelper
    {
        public static void AddAttributesTxtBoxToTxtBox(TextBox from, TextBox to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesTxtBoxToddlist(TextBox from, DropDownList to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesddlToddl(DropDownList from, DropDownList to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesTxtBoxToButton(TextBox from, Button to)
        {
            OnEnter(from, to, "click");
        }

        public static void AddAttributesddlToButton(DropDownList from, Button to)
        {
            OnEnter(from, to, "click");
        }

        private static void OnEnter(WebControl from, Control to, string action)
        {
            // Key code 13 is Enter. Returning false cancels the key's default action, so the form
            // is not submitted. ClientID is the id the target control renders with.
            from.Attributes["onkeydown"] = "if(event.keyCode==13){document.getElementById('" + to.ClientID + "')." + action + "();return false;}";
        }
    }
}
