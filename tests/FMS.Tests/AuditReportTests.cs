/*
 * Drives the Audit Report page through WebForm. Each test signs in, posts the search form, and
 * reads back the master grid, the per-type detail grids, the message and the disabled state. Audit
 * rows are identified by date and by the employee code taken from the "Name [CODE]" cell. Detail
 * rows are opened by clicking generated GridView control ids.
 */
using System.Text.RegularExpressions;

namespace FMS.Tests;

/// <summary>The Audit Report: the five report types, View, Cancel, date checks, media and export.</summary>
public class AuditReportTests
{
    private const string Page = "/FMS/Report/AuditReport.aspx";
    /// <summary>
    /// Formatted dd/MM/yyyy, the form the grid and date boxes use, so it can be compared directly
    /// with cell text.
    /// </summary>
    private static readonly string Today = DateTime.Today.ToString("dd/MM/yyyy");

    /// <summary>The date and employee code of each master grid row.</summary>
    private static List<string> Audits(WebForm form) =>
        form.Grid("grdMasterView").Select(cells => $"{cells[2]} {Regex.Match(cells[4], "\\[(\\w+)\\]").Groups[1]}").Order().ToList();

    /// <summary>Clicks View on the master grid row of today's audit of that employee.</summary>
    private static Task ViewTodaysAuditAsync(WebForm form, string employeeCode)
    {
        // Cell 2 holds the audit date and cell 4 the employee as "Name [CODE]".
        var row = form.Grid("grdMasterView").FindIndex(cells => cells[2] == Today && cells[4].EndsWith($"[{employeeCode}]"));
        // GridView ids number data rows from ctl02, after the header's ctl01, padded to two
        // digits, and end with the row index. Row 0 is grdMasterView_ctl02_lnkView_0.
        return form.ClickAsync($"grdMasterView_ctl{row + 2:00}_lnkView_{row}");
    }

    /// <summary>
    /// Each case gives the audit type, its audits as "days back, code" pairs, and the detail grid
    /// it fills. It also gives the employee whose audit of today is viewed and that audit's points.
    /// Both job skill types share one grid.
    /// </summary>
    [Theory]
    [InlineData("FMS AUDIT", "0 E001,2 E001,0 E002,P E003", "grdFMSAUDIT", "E001", "Floor cleanliness,Washroom hygiene")]
    [InlineData("SUPERVISOR AUDIT", "0 E004,3 E002,P E004", "grdSUPERVISORAUDIT", "E004", "Attendance,Uniform")]
    [InlineData("VIRTUAL AUDIT", "0 E003,P E001", "grdVIRTUALAUDIT", "E003", "Lobby camera")]
    [InlineData("JOB SKILL AUDIT OF WORK", "0 E002,1 E002,P E003", "grdJOBSKILLAUDIT", "E002", "Mopping method")]
    [InlineData("JOB SKILL AUDIT OF BEHAVIOUR", "0 E002,P E004", "grdJOBSKILLAUDIT", "E002", "Courtesy")]
    public async Task SearchGivesTheAuditsOfTheTypeAndViewShowsTheirPoints(string type, string audits, string detail, string employee, string points)
    {
        var form = await WebForm.SignedInAsync(Page);
        Assert.Equal("FMS AUDIT", form.Fields()["ddlReportOf"]);
        await form.PostAsync("btnSearch", ("ddlReportOf", type));

        // Demo audits by days back ("P": the 5th day before this month's end), within the default month back.
        var from = DateTime.Today.AddMonths(-1);
        // A P audit falls five days before the first of this month and is kept only when that date
        // is not before from, a month back. "2 E001" is two days ago and always kept.
        var expected = audits.Split(',').Select(audit => audit.Split(' '))
            .Select(audit => (Date: audit[0] == "P" ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-5) : DateTime.Today.AddDays(-int.Parse(audit[0])), Code: audit[1]))
            .Where(audit => audit.Date >= from).Select(audit => $"{audit.Date:dd/MM/yyyy} {audit.Code}").Order();
        Assert.Equal(expected, Audits(form));
        // After a search the type list stays locked until Cancel.
        Assert.True(form.IsDisabled("ddlReportOf"));

        await ViewTodaysAuditAsync(form, employee);
        Assert.Equal(points.Split(','), form.Grid(detail).Select(cells => cells[6]));
    }

    [Fact]
    public async Task DatesOutOfRangeShowTheirMessages()
    {
        var form = await WebForm.SignedInAsync(Page);
        // Six months and one day back is one day beyond the allowed range. The next posts put the
        // from date after the to date, then the to date after today.
        await form.PostAsync("btnSearch", ("txtFromDate", DateTime.Today.AddMonths(-6).AddDays(-1).ToString("dd/MM/yyyy")));
        Assert.Equal("From Date allow only six month back !", form.Message);
        await form.PostAsync("btnSearch", ("txtFromDate", Today), ("txtToDate", DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy")));
        Assert.Equal("From Date should be less than to date !", form.Message);
        await form.PostAsync("btnSearch", ("txtFromDate", Today), ("txtToDate", DateTime.Today.AddDays(1).ToString("dd/MM/yyyy")));
        Assert.Equal("To Date should not be greater than today date !", form.Message);
        // None of the three searches passed its checks, so the grid was never filled.
        Assert.Empty(form.Grid("grdMasterView"));
    }

    [Fact]
    public async Task CancelClearsAndUnlocksAndViewShowsDetailsAgainAfterIt()
    {
        var form = await WebForm.SignedInAsync(Page);
        await form.PostAsync("btnSearch", ("ddlReportOf", "JOB SKILL AUDIT OF WORK"), ("txtOfficeName", "BR1"));
        await ViewTodaysAuditAsync(form, "E002");
        Assert.Single(form.Grid("grdJOBSKILLAUDIT"));

        await form.PostAsync("btnCancel");
        Assert.All(new[] { "grdMasterView", "grdFMSAUDIT", "grdSUPERVISORAUDIT", "grdVIRTUALAUDIT", "grdJOBSKILLAUDIT" }, grid => Assert.Empty(form.Grid(grid)));
        var fields = form.Fields();
        // Cancel restores the page's defaults: FMS AUDIT, no office, and one month back to today.
        Assert.Equal(("FMS AUDIT", "", DateTime.Today.AddMonths(-1).ToString("dd/MM/yyyy"), Today),
            (fields["ddlReportOf"], fields["txtOfficeName"], fields["txtFromDate"], fields["txtToDate"]));
        Assert.All(new[] { "ddlReportOf", "txtOfficeName", "txtFromDate", "txtToDate", "btnSearch" }, id => Assert.False(form.IsDisabled(id), id));

        await form.PostAsync("btnSearch", ("ddlReportOf", "SUPERVISOR AUDIT"));
        await ViewTodaysAuditAsync(form, "E004");
        // View still works after Cancel: E004's supervisor audit of today has two points,
        // Attendance and Uniform.
        Assert.Equal(2, form.Grid("grdSUPERVISORAUDIT").Count);
    }

    [Fact]
    public async Task MediaLinksShowThePlayerOrPictureOrRedirectToTheFile()
    {
        var form = await WebForm.SignedInAsync(Page);
        await form.PostAsync("btnSearch");
        await ViewTodaysAuditAsync(form, "E001");
        // The expected links are built on the host the page was requested at.
        var host = new Uri(WebForm.BaseUrl).Authority;
        var row = form.Grid("grdFMSAUDIT").FindIndex(cells => cells[6] == "Floor cleanliness");
        string Link(string id) => $"grdFMSAUDIT_ctl{row + 2:00}_{id}_{row}";

        await form.ClickAsync(Link("lbtnVideo"));
        // The video and image links render a player or a 320 by 240 picture into pnl. The path
        // links instead answer with a redirect to the file.
        Assert.Matches($"<div id=\"pnl\">\\s*<video src='http://{host}/Uploads/fms1.mp4' [^>]*type='video/mp4' controls />", form.Html);
        await form.ClickAsync(Link("lbtnImage"));
        Assert.Matches($"<div id=\"pnl\">\\s*<image src='http://{host}/Uploads/fms1.jpg' width='320' height='240' />", form.Html);
        await form.ClickAsync(Link("lbtnVideoPath"));
        Assert.Equal($"http://{host}/Uploads/fms1.mp4", form.Response.Headers.Location!.ToString());
        await form.ClickAsync(Link("lbtnImagePath"));
        Assert.Equal($"http://{host}/Uploads/fms1.jpg", form.Response.Headers.Location!.ToString());
    }
}
