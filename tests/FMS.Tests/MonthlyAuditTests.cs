/*
 * Drives the three audit month reports through WebForm against seeded demo audits. Each test signs
 * in and searches a month with SearchAsync, finds an employee's master row by its third cell, and
 * builds day-link client ids with DayLink for clicks and disabled checks. The expected grid widths
 * and day columns follow the day the tests run.
 */
namespace FMS.Tests;

/// <summary>The FMS, Job Skill and Supervisor audit month grids: day links, drill-down, Cancel, export.</summary>
public class MonthlyAuditTests
{
    private static readonly DateTime Today = DateTime.Today;
    // The demo audits dated the 5th day before this month's end fall on this day of the previous month.
    private static readonly DateTime PreviousMonthAudit = new DateTime(Today.Year, Today.Month, 1).AddDays(-5);

    /// <summary>
    /// Sends the month as its plain number (March gives "3") and the year, as the two drop-downs
    /// post them, with the btnSearch click.
    /// </summary>
    private static async Task<WebForm> SearchAsync(string page, DateTime month)
    {
        var form = await WebForm.SignedInAsync($"/FMS/Report/{page}.aspx");
        await form.PostAsync("btnSearch", ("ddlMonth", month.Month.ToString()), ("ddlYear", month.Year.ToString()));
        return form;
    }

    /// <summary>The client id of the day link in the master grid row of that employee.</summary>
    private static string DayLink(WebForm form, string employee, int day)
    {
        // Grid keeps only rows with more than one td cell, so the header row is skipped and index
        // 0 is the first employee.
        var row = form.Grid("grdMasterView").FindIndex(cells => cells[2] == employee);
        Assert.True(row >= 0, $"no row of {employee}");
        // Data rows are numbered from ctl02 on, so row 0 with day 5 gives
        // grdMasterView_ctl02_lnk5_0.
        return $"grdMasterView_ctl{row + 2:00}_lnk{day}_{row}";
    }

    [Theory]
    [InlineData("FMSAuditReport", "Ravi Kumar [E001]", "1")]
    [InlineData("JobSkillAuditReport", "Asha Nair [E002]", "2")]
    [InlineData("SupervisorAuditReport", "Meena Das [E004]", "1")]
    public async Task CurrentMonthShowsDayCountsUpToTodayAndLocksTheFilters(string page, string employee, string auditsToday)
    {
        var form = await SearchAsync(page, Today);
        var row = form.Grid("grdMasterView").Single(cells => cells[2] == employee);
        // Five leading columns plus one per day up to today: on the 10th a row has 15 cells, and
        // day 10 sits at cells[14].
        Assert.Equal(5 + Today.Day, row.Length);
        Assert.Equal(auditsToday, row[4 + Today.Day]);
        Assert.False(form.IsDisabled(DayLink(form, employee, Today.Day)));
        // Every day up to today whose count cell is blank must render its link disabled.
        Assert.All(Enumerable.Range(1, Today.Day).Where(day => row[4 + day] == ""), day => Assert.True(form.IsDisabled(DayLink(form, employee, day))));
        Assert.All(new[] { "txtOfficeName", "ddlMonth", "ddlYear", "btnSearch" }, id => Assert.True(form.IsDisabled(id), id));
    }

    [Theory]
    [InlineData("FMSAuditReport", "John Mathew [E003]")]
    [InlineData("JobSkillAuditReport", "Meena Das [E004]")]
    [InlineData("SupervisorAuditReport", "Meena Das [E004]")]
    public async Task PastMonthShowsEveryDayOfThatMonth(string page, string employee)
    {
        var form = await SearchAsync(page, PreviousMonthAudit);
        var row = form.Grid("grdMasterView").Single(cells => cells[2] == employee);
        // A past month shows all its days: if PreviousMonthAudit is 24 February in a 28-day year,
        // the row has 33 cells and the audit count is at cells[28].
        Assert.Equal(5 + DateTime.DaysInMonth(PreviousMonthAudit.Year, PreviousMonthAudit.Month), row.Length);
        Assert.Equal("1", row[4 + PreviousMonthAudit.Day]);
    }

    [Theory]
    [InlineData("FMSAuditReport", "grdFMSAUDIT", "Ravi Kumar [E001]", "Floor cleanliness", "Washroom hygiene")]
    [InlineData("JobSkillAuditReport", "grdJOBSKILLAUDIT", "Asha Nair [E002]", "Courtesy", "Mopping method")]
    [InlineData("SupervisorAuditReport", "grdSUPERVISORAUDIT", "Meena Das [E004]", "Attendance", "Uniform")]
    public async Task DayLinkShowsThatEmployeesPointsAndCancelClearsBothGrids(string page, string detail, string employee, params string[] todaysPoints)
    {
        var form = await SearchAsync(page, Today);
        await form.ClickAsync(DayLink(form, employee, Today.Day));
        var points = form.Grid(detail);
        Assert.All(points, cells => Assert.Contains(employee, cells));
        // Takes the fifth cell from the end of each detail row holding today's date as dd/MM/yyyy
        // text, and sorts them to match the InlineData points in order.
        var today = points.Where(cells => cells.Contains(Today.ToString("dd/MM/yyyy"))).Select(cells => cells[^5]).Order();
        Assert.Equal(todaysPoints, today);
        // Only the FMS detail covers the whole month (its earlier audit of E001); the others, the day.
        Assert.Equal(page == "FMSAuditReport" && Today.Day > 2 ? 3 : 2, points.Count);

        // Cancel must empty both grids, and Grid returns an empty list once a grid id is gone from
        // the page.
        await form.PostAsync("btnCancel");
        Assert.Empty(form.Grid("grdMasterView"));
        Assert.Empty(form.Grid(detail));
        Assert.All(new[] { "txtOfficeName", "ddlMonth", "ddlYear", "btnSearch" }, id => Assert.False(form.IsDisabled(id), id));
    }

    [Fact]
    public async Task SupervisorMediaLinksShowPlayRedirectOrSayThereIsNone()
    {
        var form = await SearchAsync("SupervisorAuditReport", Today);
        await form.ClickAsync(DayLink(form, "Meena Das [E004]", Today.Day));
        var host = new Uri(WebForm.BaseUrl).Authority;
        // The day's supervisor detail has two rows, so 1 - withMedia is the other row, the one
        // with no uploads.
        var withMedia = form.Grid("grdSUPERVISORAUDIT").FindIndex(cells => cells.Contains("Attendance"));
        string Link(int row, string id) => $"grdSUPERVISORAUDIT_ctl{row + 2:00}_{id}_{row}";

        // Video and image links render a player or image with an absolute URL on the host of
        // BaseUrl.
        await form.ClickAsync(Link(withMedia, "lbtnVideo"));
        Assert.Contains($"<video src='http://{host}/Uploads/sup1.mp4' width='320' height='240'  type='video/mp4' controls />", form.Html);
        await form.ClickAsync(Link(withMedia, "lbtnImage"));
        Assert.Contains($"<image src='http://{host}/Uploads/sup1.jpg' width='320' height='240' />", form.Html);
        await form.ClickAsync(Link(1 - withMedia, "lbtnVideo"));
        Assert.Equal("No Video found!", form.Message);
        await form.ClickAsync(Link(1 - withMedia, "lbtnImagePath"));
        Assert.Equal("No Image found!", form.Message);
        // The path links answer with a redirect, and SendAsync keeps the previous Html on a 3xx,
        // so only the Location header is checked.
        await form.ClickAsync(Link(withMedia, "lbtnVideoPath"));
        Assert.Equal($"http://{host}/Uploads/sup1.mp4", form.Response.Headers.Location!.ToString());
        await form.ClickAsync(Link(withMedia, "lbtnImagePath"));
        Assert.Equal($"http://{host}/Uploads/sup1.jpg", form.Response.Headers.Location!.ToString());
    }
}
