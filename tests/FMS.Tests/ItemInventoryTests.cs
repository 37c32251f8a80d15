/*
 * Checks the Item Inventory page: one office's items with their purchased, consumed and balance
 * figures, and the paging of a search over every office.
 */
namespace FMS.Tests;

public class ItemInventoryTests
{
    private const string Page = "/FMS/Report/ItemInventory.aspx";

    /// <summary>
    /// The office as "Name [CODE]" or as a bare code must give the same rows.
    /// </summary>
    [Theory]
    [InlineData("Head Office [HO1]")]
    [InlineData("HO1")]
    public async Task SearchForOneOfficeGivesItsItemsWithTheirBalances(string office)
    {
        var form = await WebForm.SignedInAsync(Page);
        await form.PostAsync("btnSearch", ("txtOfficeName", office));
        // Purchased, consumed and balance of each item of HO1 in db/fms.sql.
        Assert.Equal(new[]
        {
            "Cleaning Liquid [IT03] 50 10 40", "Floor Mop [IT04] 10 0 10", "Hand Towel [IT05] 200 40 160",
            "Printer Paper [IT01] 150 50 100", "Toner [IT02] 20 5 15",
        }, form.Grid("grdMasterView").Select(row => $"{row[1]} {row[3]} {row[4]} {row[5]}"));
        Assert.All(form.Grid("grdMasterView"), row => Assert.Equal("Head Office [HO1]", row[0]));
    }

    [Fact]
    public async Task BlankSearchGivesAllOfficesOverTwoPages()
    {
        var form = await WebForm.SignedInAsync(Page);
        await form.PostAsync("btnSearch");
        // Fourteen office and item rows in all: ten on the first page and four on the second.
        // Sorted by office name, the rows end with South Branch.
        Assert.Equal(10, form.Grid("grdMasterView").Count);
        Assert.Equal(new[] { "Page$2" }, form.Pages("grdMasterView"));

        await form.PostEventAsync("grdMasterView", "Page$2");
        var secondPage = form.Grid("grdMasterView");
        Assert.Equal(4, secondPage.Count);
        Assert.All(secondPage, row => Assert.Equal("South Branch [BR2]", row[0]));
    }
}
