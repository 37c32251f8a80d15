/*
 * Runs a report page that fetches item consumption rows for a chosen office, item and date range,
 * then shows them in a paged grid with an Excel export. Page_Load checks the session and, on the
 * first load, fills the dates with yesterday and today. btnSearch_Click validates the range,
 * queries InformationManager and keeps the resulting DataSet in ViewState. Paging and export both
 * read that stored DataSet back instead of querying again, so neither does anything until a search
 * has filled it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CeaseFireLibrary;

public partial class FMS_Report_ItemConsumption : System.Web.UI.Page
{
    #region Properties

    /// <summary>
    /// ViewState keys under which the properties below keep their values across postbacks.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";

    /// <summary>
    /// The getter parses the stored value's string form back into a Guid and yields Guid.Empty when
    /// nothing is stored.
    /// </summary>
    private Guid vsMasterID
    {
        set
        {
            ViewState[kMasterID] = value;
        }
        get
        {
            if (ViewState[kMasterID] != null)
            {
                return (new Guid(ViewState[kMasterID].ToString()));
            }
            else
            {
                return Guid.Empty;
            }
        }
    }

    /// <summary>
    /// Holds the last search result across postbacks, so paging and export can reuse it; null until
    /// a search runs. The 'as' cast yields null for any stored value that is not a DataSet.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        set
        {
            ViewState[kMasterDataSet] = value;
        }
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                return (ViewState[kMasterDataSet] as DataSet);
            }
            else
            {
                return null;
            }
        }
    }

    #endregion End of Properties


    #region Page Events/Function
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // An empty company name in the session sends the user to the login page before
            // anything else is set up.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }
            SetCtrlFocus();
            MessageBox.Visible = false;
            // Hidden on every request; btnSearch_Click shows it again only when its search returns
            // rows.
            lnkExport.Visible = false;
            if (!Page.IsPostBack)
            {
                string sMenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(sMenuName))
                {
                    lblheader.Text = sMenuName;
                }

                // The default range runs from the day before today to today, both written as
                // dd/MM/yyyy.
                txtFromDate.Text = System.DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
                txtToDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                cardList.Visible = true;
                txtOfficeName.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtOfficeName.Focus();
        }
    }

    /// <summary>
    /// Pressing Enter moves focus from office to item, to from date, to to date, and then to the
    /// search button.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeName, txtItem); 
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtItem, txtFromDate);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtFromDate, txtToDate); 
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtToDate, btnSearch);
    }
    #endregion End of Page Events/Function

    #region Grid/DataList Events
    /// <summary>
    /// Rebinds the stored result at the new page index; if no search has stored a result, the page
    /// change is ignored.
    /// </summary>
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                grdMasterView.PageIndex = e.NewPageIndex;
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    #endregion End of Grid/DataList Events

    #region Control Events

    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                // Works on a copy so the SL# column never reaches the DataSet kept in ViewState,
                // which the grid keeps binding.
                DataTable dtCopy = vsMasterDataSet.Tables[0].Copy();
                // SL# becomes the first column and is numbered from 1, so three rows get 1, 2 and
                // 3.
                dtCopy.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtCopy.Rows.Count; i++)
                {
                    dtCopy.Rows[i]["SL#"] = (i + 1);
                }
                ExportToExcel.ConvertDtToExcel(dtCopy, "ItemConsumption", "");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            string sOfficeCode = Helper.GetCode(txtOfficeName.Text);
            string sItemCode = Helper.GetCode(txtItem.Text);
            // Two checks run in order: the range must be ordered, then the end date must not be
            // after today. The first failure shows its message, focuses that box and stops before
            // any query.
            if (Helper.ValidateFromDateAndTodate(txtFromDate.Text, txtToDate.Text) == false)
            {
                MessageBox.Show(Message.MessageType.Error, "From Date should be less than to date !");
                txtFromDate.Focus();
                return;
            }
            if (Helper.ValidateDateByCurrentDate(txtToDate.Text) == false)
            {
                MessageBox.Show(Message.MessageType.Error, "To Date should not be greater than today date !");
                txtToDate.Focus();
                return;
            }
            // The result replaces the stored DataSet even when it is empty, so later paging and
            // export act on this search.
            vsMasterDataSet = InformationManager.GetItemConsumptionReport(sOfficeCode, sItemCode, GenericConversion.ConvertToDateTime(txtFromDate.Text), GenericConversion.ConvertToDateTime(txtToDate.Text));
            // Rows are shown only when the first table has any; otherwise binding null clears the
            // grid and export stays hidden.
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
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    #endregion


}
