// Stand-in for the sign-in page, which the report pages redirect to and no file of the project
// holds: it asks only for a company name, keeps it in the session and then lists the reports.
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CeaseFireLibrary;

public class LogIn : Page
{
    protected Message MessageBox;
    protected TextBox txtCompanyName;
    protected HtmlGenericControl divReports;

    protected void Page_Load(object sender, EventArgs e)
    {
        MessageBox.Visible = false;
        divReports.Visible = !string.IsNullOrEmpty(SessionManager.CompanyName);
    }

    protected void btnSignIn_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrWhiteSpace(txtCompanyName.Text))
        {
            MessageBox.Show(Message.MessageType.Error, "Enter the company name !");
            return;
        }
        SessionManager.CompanyName = txtCompanyName.Text.Trim();
        divReports.Visible = true;
    }
}
