/*
 * Checks the log-in gate: an unsigned report request redirects to LogIn.aspx, a blank company name
 * stays on the log-in page, and a signed-in report shows its header.
 */
namespace FMS.Tests;

public class SignInTests
{
    [Fact]
    public async Task ReportPageWithoutSignInRedirectsToLogIn()
    {
        var form = new WebForm();
        await form.GetAsync("/FMS/Report/ItemInventory.aspx");
        // Redirects are not followed, so the 302 itself is seen.
        Assert.Equal(302, (int)form.Response.StatusCode);
        Assert.EndsWith("/LogIn.aspx", form.Response.Headers.Location!.ToString());
    }

    [Fact]
    public async Task EmptyCompanyNameStaysOnLogInWithItsMessage()
    {
        var form = new WebForm();
        await form.GetAsync("/LogIn.aspx");
        // A single space must count as no company name.
        await form.PostAsync("btnSignIn", ("txtCompanyName", " "));
        Assert.Equal("Enter the company name !", form.Message);
        Assert.DoesNotContain("ItemInventory.aspx", form.Html);
    }

    [Fact]
    public async Task SignedInReportShowsTheMenuName()
    {
        var form = await WebForm.SignedInAsync("/FMS/Report/ItemInventory.aspx");
        Assert.Contains("<span id=\"lblheader\">FMS Management Reports</span>", form.Html);
    }
}
