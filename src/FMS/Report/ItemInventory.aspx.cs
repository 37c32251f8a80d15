/*
 * Looks up inventory rows for the office and item typed into two text boxes, and shows them in a
 * paged grid with an Excel export link. The search handler stores the returned DataSet in
 * ViewState. The paging and export handlers read it back from there instead of querying again, so
 * they do nothing until a search has run. Every handler catches its own exceptions and shows the
 * message in the page's message box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using CeaseFireLibrary;

public partial class FMS_Report_ItemInventory : System.Web.UI.Page
{
    #region View State
    /// <summary>
    /// ViewState keys. The DataSet kept under the first key survives postbacks, which lets paging
    /// and export work without a new query.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
            {
                return new Guid(ViewState[kMasterID].ToString());
            }
            return Guid.Empty;
        }
        set { ViewState[kMasterID] = value; }
    }
    /// <summary>
    /// Returns null until a search has stored a result, which is why the paging and export handlers
    /// check for null before touching the grid.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                return ViewState[kMasterDataSet] as DataSet;
            }
            return null;
        }
        set { ViewState[kMasterDataSet] = value; }
    }
    #endregion

    #region Form Event
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no company name in the session, the user is sent to the login page before any
            // control is set up.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            SetCtrlFocus();
            // Both are hidden on every request, so an earlier error or the export link does not
            // carry over to the next postback. The link is shown again only when a search returns
            // rows, so it disappears after paging.
            MessageBox.Visible = false;
            lnkExport.Visible = false;

            if (!this.Page.IsPostBack)
            {
                string menuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(menuName))
                {
                    lblheader.Text = menuName;
                }
                cardList.Visible = true;
                txtOfficeName.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
            txtOfficeName.Focus();
        }
    }
    #endregion

    #region Button Event
    /// <summary>
    /// Wires the Enter key to move from the office box to the item box and then trigger the search
    /// button. Page_Load calls this on every request, postbacks included.
    /// </summary>
    private void SetCtrlFocus()
    {
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeName, txtItem);
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToButton(txtItem, btnSearch);
    }

    protected void grdMasterView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                // Rebinds from the stored DataSet rather than the database, so the new page shows
                // rows from the last search.
                grdMasterView.PageIndex = e.NewPageIndex;
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    /// <summary>
    /// Exports a copy with a 1-based SL# column placed first, leaving the stored table unchanged.
    /// Failures are shown in the message box.
    /// </summary>
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                DataTable dtCopy = vsMasterDataSet.Tables[0].Copy();
                dtCopy.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtCopy.Rows.Count; i++)
                {
                    dtCopy.Rows[i]["SL#"] = (i + 1);
                }

                ExportToExcel.ConvertDtToExcel(dtCopy, "ItemInventory", "");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            string OfficeCode = Helper.GetCode(txtOfficeName.Text);
            string itemCode = Helper.GetCode(txtItem.Text);
            vsMasterDataSet = InformationManager.GetItemInventory(OfficeCode, itemCode);

            // A null result, a result with no table, or an empty first table all count as no data.
            // In that case the grid is bound to null so the old rows vanish, and the export link
            // stays hidden.
            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
                lnkExport.Visible = true;
            }
            else
            {
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
                lnkExport.Visible = false;
            }
            txtOfficeName.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    #endregion
}
