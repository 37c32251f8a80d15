/*
 * Checks each report page's Excel export against the grid that the same signed-in session shows
 * after a default search.
 */
using System.Text.RegularExpressions;

namespace FMS.Tests;

public class ExportTests
{
    /// <summary>
    /// After a default search, export sends every row of the result as name.xls, SL# first and
    /// numbered 1..n, in the grid's order, and nothing of the page after it.
    /// </summary>
    [Theory]
    [InlineData("ItemInventory", "Office", 14)]
    [InlineData("ItemConsumption", "Date", 11)]
    [InlineData("PurchaseRegister", "Bill No", 13)]
    [InlineData("FMSAuditReport", "Office", 0)]
    [InlineData("JobSkillAuditReport", "Office", 0)]
    [InlineData("SupervisorAuditReport", "Office", 0)]
    [InlineData("AuditReport", "AuditID", 0)]
    public async Task ExportSendsTheResultWithSerialNumbersFirst(string page, string firstColumn, int rows)
    {
        var form = await WebForm.SignedInAsync($"/FMS/Report/{page}.aspx");
        await form.PostAsync("btnSearch");
        var grid = form.Grid("grdMasterView");
        // With no rows, the checks below could pass on an empty sheet.
        Assert.NotEmpty(grid);
        await form.PostEventAsync("lnkExport");

        Assert.Equal("application/vnd.ms-excel", form.Response.Content.Headers.ContentType!.MediaType);
        Assert.Contains($"filename={page}.xls", form.Response.Content.Headers.ContentDisposition!.ToString());
        // Together these show the response holds only the table, with no page markup before or
        // after it.
        Assert.StartsWith($"<table border=\"1\"><tr><th>SL#</th><th>{firstColumn}</th>", form.Html);
        Assert.EndsWith("</table>", form.Html);
        var sheet = Regex.Matches(form.Html, "<tr><td>(\\d+)</td><td>([^<]*)</td>");
        // Zero rows means the grid's own count, so a 5-row grid expects serials "1" to "5".
        Assert.Equal(Enumerable.Range(1, rows > 0 ? rows : grid.Count).Select(n => n.ToString()), sheet.Select(row => row.Groups[1].Value));
        // Each sheet row's first data cell must equal one cell text of the grid row at the same
        // position.
        Assert.All(grid.Zip(sheet), pair => Assert.Contains(pair.Second.Groups[2].Value, pair.First));
    }
}
