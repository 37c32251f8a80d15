/*
 * Checks the Item Consumption and Purchase Register pages end to end. SearchAsync posts the
 * filters and gathers the rows of every grid page. Consumption and Purchases reduce each row to
 * its date, codes and figures in a sorted list, so the expectations do not depend on paging or
 * grid order. Dates are built relative to today.
 */
using System.Text.RegularExpressions;

namespace FMS.Tests;

/// <summary>Item Consumption and Purchase Register: office, item (supplier) and date range filters.</summary>
public class DateRangeReportTests
{
    /// <summary>
    /// A negative count gives a future date, so Day(-1) is tomorrow.
    /// </summary>
    private static string Day(int daysBack) => DateTime.Today.AddDays(-daysBack).ToString("dd/MM/yyyy");

    /// <summary>
    /// Only a code in brackets at the very end of the text is matched; any other text gives an
    /// empty string.
    /// </summary>
    private static string Code(string text) => Regex.Match(text, "\\[(\\w+)\\]$").Groups[1].Value;

    /// <summary>Searches, then pages through the grid, collecting every page's rows.</summary>
    private static async Task<List<string[]>> SearchAsync(WebForm form, params (string Name, string Value)[] values)
    {
        await form.PostAsync("btnSearch", values);
        var rows = form.Grid("grdMasterView");
        // The first page's rows are taken after the search. Then each page argument, such as
        // Page$2, is posted and its rows added.
        foreach (var page in form.Pages("grdMasterView"))
        {
            await form.PostEventAsync("grdMasterView", page);
            rows.AddRange(form.Grid("grdMasterView"));
        }
        return rows;
    }

    /// <summary>
    /// Columns 0, 1, 2 and 4: date, office code, item code and quantity.
    /// </summary>
    private static List<string> Consumption(List<string[]> rows) =>
        rows.Select(row => $"{row[0]} {Code(row[1])} {Code(row[2])} {row[4]}").Order().ToList();

    /// <summary>
    /// Bill, date, office, supplier, item, quantity and amount, from columns 0 to 5 and 7; the rate
    /// in column 6 is left out.
    /// </summary>
    private static List<string> Purchases(List<string[]> rows) =>
        rows.Select(row => $"{row[0]} {row[1]} {Code(row[2])} {Code(row[3])} {Code(row[4])} {row[5]} {row[7]}").Order().ToList();

    [Fact]
    public async Task ConsumptionDefaultSearchGivesYesterdayAndTodayOverTwoPages()
    {
        var form = await WebForm.SignedInAsync("/FMS/Report/ItemConsumption.aspx");
        Assert.Equal((Day(1), Day(0)), (form.Fields()["txtFromDate"], form.Fields()["txtToDate"]));
        var rows = await SearchAsync(form);
        // With ten rows to a page, eleven rows leave one on the second page, which is the last one
        // shown after paging.
        Assert.Single(form.Grid("grdMasterView"));
        Assert.Equal(new[]
        {
            $"{Day(0)} BR1 IT01 20", $"{Day(0)} BR1 IT03 12", $"{Day(0)} BR2 IT02 3", $"{Day(0)} BR2 IT03 5", $"{Day(0)} HO1 IT01 30", $"{Day(0)} HO1 IT03 10",
            $"{Day(1)} BR1 IT05 35", $"{Day(1)} BR2 IT01 15", $"{Day(1)} BR2 IT01 5", $"{Day(1)} HO1 IT02 5", $"{Day(1)} HO1 IT05 40",
        }.Order(), Consumption(rows));
    }

    [Fact]
    public async Task ConsumptionOfficeAndItemFilterNarrowsTheRowsOfTheRangeInclusive()
    {
        var form = await WebForm.SignedInAsync("/FMS/Report/ItemConsumption.aspx");
        // Both ends of the range are included, so the Day(10) row counts. The office goes in as
        // "Name [CODE]" and the item as a bare code.
        var rows = await SearchAsync(form, ("txtOfficeName", "Head Office [HO1]"), ("txtItem", "IT01"), ("txtFromDate", Day(10)));
        Assert.Equal(new[] { $"{Day(0)} HO1 IT01 30", $"{Day(10)} HO1 IT01 20" }.Order(), Consumption(rows));
    }

    [Fact]
    public async Task PurchaseDefaultSearchGivesYesterdayAndTodayWithAmounts()
    {
        var form = await WebForm.SignedInAsync("/FMS/Report/PurchaseRegister.aspx");
        var rows = await SearchAsync(form);
        // Thirteen bills fill one page of ten and leave three on the second. Amounts are quantity
        // times rate, with two decimals.
        Assert.Equal(3, form.Grid("grdMasterView").Count);
        Assert.Equal(new[]
        {
            $"B001 {Day(0)} HO1 SUP1 IT01 100 25000.00", $"B002 {Day(0)} HO1 SUP1 IT02 20 30000.00", $"B003 {Day(0)} HO1 SUP2 IT03 50 4000.00",
            $"B004 {Day(0)} HO1 SUP2 IT04 10 1200.00", $"B005 {Day(1)} HO1 SUP1 IT05 200 3000.00", $"B006 {Day(0)} BR1 SUP1 IT01 60 15000.00",
            $"B007 {Day(1)} BR1 SUP2 IT02 10 15000.00", $"B008 {Day(1)} BR1 SUP2 IT03 30 2400.00", $"B009 {Day(1)} BR1 SUP1 IT04 5 600.00",
            $"B010 {Day(1)} BR1 SUP1 IT05 100 1500.00", $"B011 {Day(0)} BR2 SUP2 IT01 40 10000.00", $"B012 {Day(1)} BR2 SUP1 IT02 8 12000.00",
            $"B013 {Day(0)} BR2 SUP2 IT03 25 2000.00",
        }, Purchases(rows));
    }

    [Fact]
    public async Task PurchaseOfficeSupplierAndItemFiltersNarrowTheRows()
    {
        var form = await WebForm.SignedInAsync("/FMS/Report/PurchaseRegister.aspx");
        var rows = await SearchAsync(form, ("txtOfficeName", "HO1"), ("txtSupplierName", "Alpha Traders [SUP1]"), ("txtFromDate", Day(10)));
        Assert.Equal(new[] { "B001", "B002", "B005", "B014" }, rows.Select(row => row[0]).Order());
        // The second search posts only the item; its bills, B001 and B014, are among the four
        // returned by the first.
        rows = await SearchAsync(form, ("txtItem", "Printer Paper [IT01]"));
        Assert.Equal(new[] { "B001", "B014" }, rows.Select(row => row[0]).Order());
    }

    [Theory]
    [InlineData("ItemConsumption")]
    [InlineData("PurchaseRegister")]
    public async Task WrongDatesShowTheirMessageAndLeaveTheGrid(string page)
    {
        var form = await WebForm.SignedInAsync($"/FMS/Report/{page}.aspx");
        await form.PostAsync("btnSearch");
        var grid = form.Grid("grdMasterView");

        await form.PostAsync("btnSearch", ("txtFromDate", Day(0)), ("txtToDate", Day(1)));
        Assert.Equal("From Date should be less than to date !", form.Message);
        // A rejected search leaves the grid as the last valid search filled it.
        Assert.Equal(grid, form.Grid("grdMasterView"));

        await form.PostAsync("btnSearch", ("txtFromDate", Day(1)), ("txtToDate", Day(-1)));
        Assert.Equal("To Date should not be greater than today date !", form.Message);
        Assert.Equal(grid, form.Grid("grdMasterView"));
    }
}
