/*
 * Implements an audit report page: the user picks an office, month and year, and the page loads a
 * summary into the master grid with one link column per day. Clicking a day link loads a detail
 * grid for the office type, office and employee packed into that link. Both result sets are kept
 * in view state, so grid paging and Excel export reuse them without querying again. A successful
 * search locks the filter controls and Cancel unlocks them. The master grid's row binding reads
 * the dropdowns to decide how many day columns to show, so the locked month and year must stay in
 * step with the loaded data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using Microsoft.VisualBasic;
using System.Net.Mail;

using CeaseFireLibrary;
public class FMS_Report_FMSAuditReport : System.Web.UI.Page
{
    /// <summary>
    /// View-state keys for the three stored values; each key is used only by the property of the
    /// same name below.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";
    private const string kFMSAUDITDataSet = "vsFMSAUDITDataSet";

    protected Message MessageBox;
    protected UpdateProgress UpdateProgress3;
    protected Label lblheader;
    protected TextBox txtOfficeName;
    protected AjaxControlToolkit.AutoCompleteExtender ace_Office;
    protected DropDownList ddlMonth;
    protected DropDownList ddlYear;
    protected Button btnSearch;
    protected Button btnCancel;
    protected HtmlButton lnkExport;
    protected GridView grdFMSAUDIT;
    protected Panel pnlFMSAUDIT;
    protected GridView grdMasterView;
    protected Panel divDetail;
    protected HtmlGenericControl cardList;
    protected UpdatePanel uppnlForAll;

    /// <summary>
    /// Reads the stored value back through ToString and parses it as a Guid. It returns Guid.Empty
    /// when nothing has been stored yet.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
                return new Guid(ViewState[kMasterID].ToString());
            return Guid.Empty;
        }
        set { ViewState[kMasterID] = value; }
    }

    /// <summary>
    /// Detail result from the last day-link click. Like the master set, it is stored in view state
    /// so it survives postbacks.
    /// </summary>
    private System.Data.DataSet vsFMSAUDITDataSet
    {
        get
        {
            if (ViewState[kFMSAUDITDataSet] != null)
                return ViewState[kFMSAUDITDataSet] as System.Data.DataSet;
            return null;
        }
        set { ViewState[kFMSAUDITDataSet] = value; }
    }

    /// <summary>
    /// Master result from the last search. Paging and export read it, and return without action
    /// while it is null.
    /// </summary>
    private System.Data.DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
                return ViewState[kMasterDataSet] as System.Data.DataSet;
            return null;
        }
        set { ViewState[kMasterDataSet] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Sends a request with no company name in the session to the login page before any
            // other work is done.
            if (String.IsNullOrEmpty(SessionManager.CompanyName))
                Response.Redirect("~/LogIn.aspx");

            // Runs on every request, postbacks included, not only on the first load.
            SetCtrlFocus();

            // Hidden by default on each request. Event handlers run after Page_Load, so a handler
            // that shows a message in the same request still does so.
            MessageBox.Visible = false;
            // The dropdowns are filled only on the first request and are restored from view state
            // on postbacks. Calling BindMonth again would append a second set of twelve months.
            if (!Page.IsPostBack)
            {
                string MenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!String.IsNullOrEmpty(MenuName))
                    lblheader.Text = MenuName;

                BindMonth();
                BindYear();
                cardList.Visible = true;
                // The export button stays hidden until a search returns rows.
                lnkExport.Visible = false;   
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
    /// Offers only the previous and current year. If the current year is Y, the list is Y-1 then Y,
    /// and Y is preselected.
    /// </summary>
    public void BindYear()
    {
        List<int> LstYears = new List<int>();
        int Year = System.DateTime.Now.Year;
        for (int i = Year - 1; i <= Year; i++)
        {
            LstYears.Add(i);
        }

        ddlYear.DataSource = LstYears;
        ddlYear.DataBind();
        ddlYear.SelectedIndex = ddlYear.Items.IndexOf(ddlYear.Items.FindByText(Year.ToString()));
    }

    /// <summary>
    /// Each item shows the month name formatted with "MMMM" from a fixed date in that month and
    /// carries the number 1 to 12 as its value. The year 1900 only serves to build a valid date.
    /// </summary>
    private void BindMonth()
    {
        for (int i = 1; i <= 12; i++)
        {
            DateTime mon = new DateTime(1900, i, 1);
            ddlMonth.Items.Add(new ListItem(mon.ToString("MMMM"), i.ToString()));
        }

        // Today's month as a string without a leading zero, for example "3", matches the
        // i.ToString() values added above.
        ddlMonth.SelectedValue = DateTime.Today.Month.ToString();
    }

    /// <summary>
    /// Passes the filter controls to EnterKeyHelper in the order office box, month, year, search
    /// button.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToddlist(txtOfficeName, ddlMonth);
        EnterKeyHelper.AddAttributesddlToddl(ddlMonth, ddlYear);
        EnterKeyHelper.AddAttributesddlToButton(ddlYear, btnSearch);
    }

    /// <summary>
    /// Locks or unlocks the filters, but not the Cancel button. Locking matters because row binding
    /// and the day-link handler reread ddlMonth and ddlYear on later postbacks, and these must
    /// match the data already shown.
    /// </summary>
    protected void DisableEnable(bool flag)
    {
        txtOfficeName.Enabled = flag;
        ddlMonth.Enabled = flag;
        ddlYear.Enabled = flag;
        btnSearch.Enabled = flag;
    }

    #region Gridview Events
    /// <summary>
    /// Rebinds the stored master set at the new page instead of running the search again.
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

    /// <summary>
    /// Header rows and data rows are trimmed the same way, so headings stay aligned with their
    /// cells.
    /// </summary>
    protected void grdMasterView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                // Uses the current dropdown values, which stay fixed after a successful search
                // because DisableEnable(false) locks them.
                int Month = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
                int Year = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
                int Days = Helper.GetTotalDaysInMonth(Year, Month);

                // Only the current month of the current year is cut at today's day. Every other
                // month, including the current month number in another year, is cut at Days.
                if (Month == System.DateTime.Now.Month)
                {
                    if (Year == System.DateTime.Now.Year)
                    {
                        // The row keeps its first Day + 5 cells. For example, on day 12 cells 0 to
                        // 16 stay and cells from index 17 on are hidden.
                        for (int i = DateTime.Now.Day + 5; i < e.Row.Cells.Count; i++)
                            e.Row.Cells[i].Visible = false;
                    }
                    else
                    {
                        for (int i = Days + 5; i < e.Row.Cells.Count; i++)
                            e.Row.Cells[i].Visible = false;
                    }
                }
                else
                {
                    // For a month where Days is 30, cells 0 to 34 stay visible and cells from
                    // index 35 on are hidden.
                    for (int i = Days + 5; i < e.Row.Cells.Count; i++)
                        e.Row.Cells[i].Visible = false;
                }

            }

            // A day link with empty text is disabled so it cannot post back. Each of lnk1 to lnk31
            // must exist in the row template, or the null result throws and the catch shows the
            // error.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                #region Loop to show and hide link button
                LinkButton lnk1 = e.Row.FindControl("lnk1") as LinkButton;
                if (String.IsNullOrEmpty(lnk1.Text))
                    lnk1.Enabled = false;

                LinkButton lnk2 = e.Row.FindControl("lnk2") as LinkButton;
                if (String.IsNullOrEmpty(lnk2.Text))
                    lnk2.Enabled = false;

                LinkButton lnk3 = e.Row.FindControl("lnk3") as LinkButton;
                if (String.IsNullOrEmpty(lnk3.Text))
                    lnk3.Enabled = false;

                LinkButton lnk4 = e.Row.FindControl("lnk4") as LinkButton;
                if (String.IsNullOrEmpty(lnk4.Text))
                    lnk4.Enabled = false;

                LinkButton lnk5 = e.Row.FindControl("lnk5") as LinkButton;
                if (String.IsNullOrEmpty(lnk5.Text))
                    lnk5.Enabled = false;

                LinkButton lnk6 = e.Row.FindControl("lnk6") as LinkButton;
                if (String.IsNullOrEmpty(lnk6.Text))
                    lnk6.Enabled = false;

                LinkButton lnk7 = e.Row.FindControl("lnk7") as LinkButton;
                if (String.IsNullOrEmpty(lnk7.Text))
                    lnk7.Enabled = false;

                LinkButton lnk8 = e.Row.FindControl("lnk8") as LinkButton;
                if (String.IsNullOrEmpty(lnk8.Text))
                    lnk8.Enabled = false;

                LinkButton lnk9 = e.Row.FindControl("lnk9") as LinkButton;
                if (String.IsNullOrEmpty(lnk9.Text))
                    lnk9.Enabled = false;

                LinkButton lnk10 = e.Row.FindControl("lnk10") as LinkButton;
                if (String.IsNullOrEmpty(lnk10.Text))
                    lnk10.Enabled = false;

                LinkButton lnk11 = e.Row.FindControl("lnk11") as LinkButton;
                if (String.IsNullOrEmpty(lnk11.Text))
                    lnk11.Enabled = false;

                LinkButton lnk12 = e.Row.FindControl("lnk12") as LinkButton;
                if (String.IsNullOrEmpty(lnk12.Text))
                    lnk12.Enabled = false;

                LinkButton lnk13 = e.Row.FindControl("lnk13") as LinkButton;
                if (String.IsNullOrEmpty(lnk13.Text))
                    lnk13.Enabled = false;

                LinkButton lnk14 = e.Row.FindControl("lnk14") as LinkButton;
                if (String.IsNullOrEmpty(lnk14.Text))
                    lnk14.Enabled = false;

                LinkButton lnk15 = e.Row.FindControl("lnk15") as LinkButton;
                if (String.IsNullOrEmpty(lnk15.Text))
                    lnk15.Enabled = false;

                LinkButton lnk16 = e.Row.FindControl("lnk16") as LinkButton;
                if (String.IsNullOrEmpty(lnk16.Text))
                    lnk16.Enabled = false;

                LinkButton lnk17 = e.Row.FindControl("lnk17") as LinkButton;
                if (String.IsNullOrEmpty(lnk17.Text))
                    lnk17.Enabled = false;

                LinkButton lnk18 = e.Row.FindControl("lnk18") as LinkButton;
                if (String.IsNullOrEmpty(lnk18.Text))
                    lnk18.Enabled = false;

                LinkButton lnk19 = e.Row.FindControl("lnk19") as LinkButton;
                if (String.IsNullOrEmpty(lnk19.Text))
                    lnk19.Enabled = false;

                LinkButton lnk20 = e.Row.FindControl("lnk20") as LinkButton;
                if (String.IsNullOrEmpty(lnk20.Text))
                    lnk20.Enabled = false;

                LinkButton lnk21 = e.Row.FindControl("lnk21") as LinkButton;
                if (String.IsNullOrEmpty(lnk21.Text))
                    lnk21.Enabled = false;

                LinkButton lnk22 = e.Row.FindControl("lnk22") as LinkButton;
                if (String.IsNullOrEmpty(lnk22.Text))
                    lnk22.Enabled = false;

                LinkButton lnk23 = e.Row.FindControl("lnk23") as LinkButton;
                if (String.IsNullOrEmpty(lnk23.Text))
                    lnk23.Enabled = false;

                LinkButton lnk24 = e.Row.FindControl("lnk24") as LinkButton;
                if (String.IsNullOrEmpty(lnk24.Text))
                    lnk24.Enabled = false;

                LinkButton lnk25 = e.Row.FindControl("lnk25") as LinkButton;
                if (String.IsNullOrEmpty(lnk25.Text))
                    lnk25.Enabled = false;

                LinkButton lnk26 = e.Row.FindControl("lnk26") as LinkButton;
                if (String.IsNullOrEmpty(lnk26.Text))
                    lnk26.Enabled = false;

                LinkButton lnk27 = e.Row.FindControl("lnk27") as LinkButton;
                if (String.IsNullOrEmpty(lnk27.Text))
                    lnk27.Enabled = false;

                LinkButton lnk28 = e.Row.FindControl("lnk28") as LinkButton;
                if (String.IsNullOrEmpty(lnk28.Text))
                    lnk28.Enabled = false;

                LinkButton lnk29 = e.Row.FindControl("lnk29") as LinkButton;
                if (String.IsNullOrEmpty(lnk29.Text))
                    lnk29.Enabled = false;

                LinkButton lnk30 = e.Row.FindControl("lnk30") as LinkButton;
                if (String.IsNullOrEmpty(lnk30.Text))
                    lnk30.Enabled = false;

                LinkButton lnk31 = e.Row.FindControl("lnk31") as LinkButton;
                if (String.IsNullOrEmpty(lnk31.Text))
                    lnk31.Enabled = false;
                #endregion
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Same paging approach as the master grid, using the stored detail set.
    /// </summary>
    protected void grdFMSAUDIT_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsFMSAUDITDataSet != null)
            {
                grdFMSAUDIT.PageIndex = e.NewPageIndex;
                grdFMSAUDIT.DataSource = vsFMSAUDITDataSet;
                grdFMSAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    protected void grdFMSAUDIT_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {

            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    /// <summary>
    /// Copies the first table so that adding the serial column does not change the table kept in
    /// view state.
    /// </summary>
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                DataTable dtMaster = vsMasterDataSet.Tables[0].Copy();
                // SetOrdinal(0) puts the serial number first. Numbering runs 1, 2, 3 … over all
                // rows, not only the rows on the current grid page.
                dtMaster.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtMaster.Rows.Count; i++)
                {
                    dtMaster.Rows[i]["SL#"] = i + 1;
                }

                ExportToExcel.ConvertDtToExcel(dtMaster, "FMSAuditReport", "");
            }
        }
        catch (Exception ex) { MessageBox.Show(Message.MessageType.Error, ex.Message); }
    }

    /// <summary>
    /// Runs the master query for the office code, month and year, and stores the result before
    /// checking it, so paging and export always see the latest search.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Helper.GetCode extracts the office code from the text chosen in the autocomplete
            // box.
            string Office = Helper.GetCode(txtOfficeName.Text);

            int Month = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int Year = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);

            vsMasterDataSet = InformationManager.GetFMSAudit(Office, Month, Year);

            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
                // With rows found, the filters are locked and export is offered. They stay that
                // way until Cancel or a later empty search.
                DisableEnable(false);
                lnkExport.Visible = true;
            }
            else
            {
                // With no rows, the grid is cleared and the filters are unlocked for a new
                // attempt. The detail grid is not cleared here.
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
                DisableEnable(true);
                lnkExport.Visible = false;
                txtOfficeName.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Handler for the day links in the master grid. It loads the detail rows for the office type,
    /// office and employee packed into the clicked link's CommandArgument.
    /// </summary>
    protected void lbtnFMSAudit_Click(object sender, EventArgs e)
    {
        try
        {
            // If sender is not a LinkButton, lbtn is null, and the next line throws into the catch
            // below.
            LinkButton lbtn = sender as LinkButton;
            // CommandArgument must hold at least four parts, in the form
            // date|officeType|office|employee. Fewer parts cause an IndexOutOfRangeException, which
            // is caught below. The date part is read but never used.
            string[] Arg = lbtn.CommandArgument.Split('|');

            string Date = Arg[0];
            int OfficeType = GenericConversion.ConvertToInt32(Arg[1]);
            string OfficeCode = Helper.GetCode(Arg[2]);
            // The employee part goes through Helper.GetCode, and the code is then turned into a
            // Guid by PKMaster.GetEmployeeID.
            Guid EmployeeID = PKMaster.GetEmployeeID(Helper.GetCode(Arg[3]));

            // Month and year come from the locked dropdowns rather than from the date part of the
            // argument.
            int Month = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int Year = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);

            vsFMSAUDITDataSet = InformationManager.GetFMSAUDITReportDetail(OfficeCode, EmployeeID, OfficeType, Month, Year);

            if (vsFMSAUDITDataSet != null && vsFMSAUDITDataSet.Tables.Count > 0 && vsFMSAUDITDataSet.Tables[0].Rows.Count > 0)
            {
                grdFMSAUDIT.DataSource = vsFMSAUDITDataSet;
                grdFMSAUDIT.DataBind();
                // Locks the filters again; on an empty result the lock state is left as it was.
                DisableEnable(false);
            }
            else
            {
                grdFMSAUDIT.DataSource = null;
                grdFMSAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Empties both grids, unlocks the filters and hides export. The view-state data sets keep the
    /// last results until the next search or click overwrites them.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            grdFMSAUDIT.DataSource = null;
            grdFMSAUDIT.DataBind();

            grdMasterView.DataSource = null;
            grdMasterView.DataBind();

            DisableEnable(true);
            lnkExport.Visible = false;
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
}
