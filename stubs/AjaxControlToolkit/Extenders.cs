// Stand-in for AjaxControlToolkit, which no package registry here serves (NuGet has no package of
// that id). The pages only declare fields of these four extender types and call no member of them,
// so each is a bare control; the markup does not place them.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : Control { }

    public class ValidatorCalloutExtender : Control { }

    public class CalendarExtender : Control { }

    public class MaskedEditExtender : Control { }
}
