using System.Web;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Values kept in the ASP.NET session of the signed-in user.
    /// </summary>
    public static class SessionManager
    {
        private const string kCompanyName = "CompanyName";

        public static string CompanyName
        {
            get { return HttpContext.Current.Session[kCompanyName] as string; }
            set { HttpContext.Current.Session[kCompanyName] = value; }
        }
    }
}
