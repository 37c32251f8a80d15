/*
 * Builds a monthly audit grid for one office, with cells per day, and lets the user open a single
 * day's detail in a second grid. The search handler stores the master DataSet in ViewState and
 * disables the office, month and year controls. The row-bound handler and the day-link handler
 * both read the month and year drop-downs again later. Keeping those drop-downs disabled keeps
 * their values matched to the stored data. The detail DataSet is kept under its own key for its
 * grid's paging, and cancel clears both grids and re-enables the filters.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CeaseFireLibrary;

public partial class FMS_Report_JobSkillAuditReport : System.Web.UI.Page
{
    #region View State
    /// <summary>
    /// Keys for the three ViewState entries. The master and detail DataSets are kept apart so that
    /// paging one grid never rebinds it with the other grid's rows.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";
    private const string kJOBSKILLAUDIT = "vsJOBSKILLAUDITDataSet";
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
    /// <summary>
    /// Set only by the day-link handler and read only by the detail grid's paging handler. It is
    /// null until a day has been opened.
    /// </summary>
    private DataSet vsJOBSKILLAUDITDataSet
    {
        get
        {
            if (ViewState[kJOBSKILLAUDIT] != null)
            {
                return ViewState[kJOBSKILLAUDIT] as DataSet;
            }
            return null;
        }
        set { ViewState[kJOBSKILLAUDIT] = value; }
    }
    #endregion

    #region Form Event
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no company name in the session, the user is sent to the login page.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            SetCtrlFocus();
            // Hidden on every request so an error from a previous postback does not linger.
            MessageBox.Visible = false;

            if (!this.Page.IsPostBack)
            {
                string menuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(menuName))
                {
                    lblheader.Text = menuName;
                }
                // The drop-downs are filled only on the first request, and their items come back
                // through ViewState on postbacks. BindMonth appends items, so calling it again
                // would add a second set of months.
                BindMonth();
                BindYear();
                // The page starts with the filters enabled and the export link hidden. Unlike the
                // item report, the link's visibility then persists across postbacks until a search
                // or cancel changes it.
                DisableEnable(true);
                lnkExport.Visible = false;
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
    /// Offers only the previous and the current year, with the current one selected: if the current
    /// year is Y, the list is Y-1, Y. FindByText finds the matching item, and IndexOf turns it into
    /// the index to select.
    /// </summary>
    public void BindYear()
    {
        List<int> yearList = new List<int>();
        int currentYear = DateTime.Now.Year;

        for (int i = currentYear - 1; i <= currentYear; i++)
        {
            yearList.Add(i);
        }

        ddlYear.DataSource = yearList;
        ddlYear.DataBind();
        ddlYear.SelectedIndex = ddlYear.Items.IndexOf(ddlYear.Items.FindByText(currentYear.ToString()));
    }
    /// <summary>
    /// Adds twelve items whose text is the full month name in the current culture and whose value
    /// is the month number, 1 to 12. Year 1900 only supplies a valid DateTime to format.
    /// </summary>
    private void BindMonth()
    {
        for (int i = 1; i <= 12; i++)
        {
            DateTime month = new DateTime(1900, i, 1);
            ddlMonth.Items.Add(new ListItem(month.ToString("MMMM"), i.ToString()));
        }
        // Selects the current month by its value, so the seventh month is chosen through the value
        // "7".
        ddlMonth.SelectedValue = System.DateTime.Today.Month.ToString();
    }
    /// <summary>
    /// Chains the Enter key from the office box to the month list, then to the year list, and
    /// finally to the search button.
    /// </summary>
    private void SetCtrlFocus()
    {
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToddlist(txtOfficeName, ddlMonth);
        CeaseFireLibrary.EnterKeyHelper.AddAttributesddlToddl(ddlMonth, ddlYear);
        CeaseFireLibrary.EnterKeyHelper.AddAttributesddlToButton(ddlYear, btnSearch);
    }
    /// <summary>
    /// A single switch for all filter controls and the search button. It is set to false after a
    /// successful search or a non-empty day detail, and to true on an empty search and on cancel.
    /// </summary>
    protected void DisableEnable(bool flag)
    {
        txtOfficeName.Enabled = flag;
        ddlMonth.Enabled = flag;
        ddlYear.Enabled = flag;
        btnSearch.Enabled = flag;
    }

    protected void grdMasterView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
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
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    protected void grdMasterView_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Header and data rows are trimmed the same way so the column headings stay aligned
            // with the values under them. Footer and pager rows are left untouched.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                int intMonthNumber = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
                int intYearNumber = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
                // The month length is worked out from the drop-downs on every row, which is why
                // the filters stay disabled while results are shown.
                int intTotalDays = Helper.GetTotalDaysInMonth(intYearNumber, intMonthNumber);
                // The first five cells are always kept. Cells from index N + 5 onward are hidden,
                // where N is either today's day or the month's length.
                if (intMonthNumber == System.DateTime.Now.Month)
                {
                    if (intYearNumber == System.DateTime.Now.Year)
                    {
                        // Current month of the current year: only cells up to index today + 4 stay
                        // visible. On the 10th, for example, cells 0 to 14 remain and cells from
                        // 15 onward are hidden.
                        for (int intCell = System.DateTime.Now.Day + 5; intCell < e.Row.Cells.Count; intCell++)
                            e.Row.Cells[intCell].Visible = false;
                    }
                    else
                    {
                        // Same month number in another year: the whole month is kept, so a 30-day
                        // month keeps cells 0 to 34 and hides cells from 35 onward.
                        for (int intCell = intTotalDays + 5; intCell < e.Row.Cells.Count; intCell++)
                            e.Row.Cells[intCell].Visible = false;
                    }
                }
                else
                {
                    // Any other month is kept in full. For example, a 28-day February keeps cells
                    // 0 to 32 and hides cells from 33 onward.
                    for (int intCell = intTotalDays + 5; intCell < e.Row.Cells.Count; intCell++)
                        e.Row.Cells[intCell].Visible = false;
                }

               
            }

            // Each data row is expected to hold link buttons lnk1 to lnk31. A link with no text is
            // disabled so an empty cell cannot be clicked.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lbn1 = e.Row.FindControl("lnk1") as LinkButton;
                if (string.IsNullOrEmpty(lbn1.Text))
                {
                    lbn1.Enabled = false;
                }
                LinkButton lbn2 = e.Row.FindControl("lnk2") as LinkButton;
                if (string.IsNullOrEmpty(lbn2.Text))
                {
                    lbn2.Enabled = false;
                }
                LinkButton lbn3 = e.Row.FindControl("lnk3") as LinkButton;
                if (string.IsNullOrEmpty(lbn3.Text))
                {
                    lbn3.Enabled = false;
                }
                LinkButton lbn4 = e.Row.FindControl("lnk4") as LinkButton;
                if (string.IsNullOrEmpty(lbn4.Text))
                {
                    lbn4.Enabled = false;
                }
                LinkButton lbn5 = e.Row.FindControl("lnk5") as LinkButton;
                if (string.IsNullOrEmpty(lbn5.Text))
                {
                    lbn5.Enabled = false;
                }
                LinkButton lbn6 = e.Row.FindControl("lnk6") as LinkButton;
                if (string.IsNullOrEmpty(lbn6.Text))
                {
                    lbn6.Enabled = false;
                }
                LinkButton lbn7 = e.Row.FindControl("lnk7") as LinkButton;
                if (string.IsNullOrEmpty(lbn7.Text))
                {
                    lbn7.Enabled = false;
                }
                LinkButton lbn8 = e.Row.FindControl("lnk8") as LinkButton;
                if (string.IsNullOrEmpty(lbn8.Text))
                {
                    lbn8.Enabled = false;
                }
                LinkButton lbn9 = e.Row.FindControl("lnk9") as LinkButton;
                if (string.IsNullOrEmpty(lbn9.Text))
                {
                    lbn9.Enabled = false;
                }
                LinkButton lbn10 = e.Row.FindControl("lnk10") as LinkButton;
                if (string.IsNullOrEmpty(lbn10.Text))
                {
                    lbn10.Enabled = false;
                }
                LinkButton lbn11 = e.Row.FindControl("lnk11") as LinkButton;
                if (string.IsNullOrEmpty(lbn11.Text))
                {
                    lbn11.Enabled = false;
                }
                LinkButton lbn12 = e.Row.FindControl("lnk12") as LinkButton;
                if (string.IsNullOrEmpty(lbn12.Text))
                {
                    lbn12.Enabled = false;
                }
                LinkButton lbn13 = e.Row.FindControl("lnk13") as LinkButton;
                if (string.IsNullOrEmpty(lbn13.Text))
                {
                    lbn13.Enabled = false;
                }
                LinkButton lbn14 = e.Row.FindControl("lnk14") as LinkButton;
                if (string.IsNullOrEmpty(lbn14.Text))
                {
                    lbn14.Enabled = false;
                }
                LinkButton lbn15 = e.Row.FindControl("lnk15") as LinkButton;
                if (string.IsNullOrEmpty(lbn15.Text))
                {
                    lbn15.Enabled = false;
                }
                LinkButton lbn16 = e.Row.FindControl("lnk16") as LinkButton;
                if (string.IsNullOrEmpty(lbn16.Text))
                {
                    lbn16.Enabled = false;
                }
                LinkButton lbn17 = e.Row.FindControl("lnk17") as LinkButton;
                if (string.IsNullOrEmpty(lbn17.Text))
                {
                    lbn17.Enabled = false;
                }
                LinkButton lbn18 = e.Row.FindControl("lnk18") as LinkButton;
                if (string.IsNullOrEmpty(lbn18.Text))
                {
                    lbn18.Enabled = false;
                }
                LinkButton lbn19 = e.Row.FindControl("lnk19") as LinkButton;
                if (string.IsNullOrEmpty(lbn19.Text))
                {
                    lbn19.Enabled = false;
                }
                LinkButton lbn20 = e.Row.FindControl("lnk20") as LinkButton;
                if (string.IsNullOrEmpty(lbn20.Text))
                {
                    lbn20.Enabled = false;
                }
                LinkButton lbn21 = e.Row.FindControl("lnk21") as LinkButton;
                if (string.IsNullOrEmpty(lbn21.Text))
                {
                    lbn21.Enabled = false;
                }
                LinkButton lbn22 = e.Row.FindControl("lnk22") as LinkButton;
                if (string.IsNullOrEmpty(lbn22.Text))
                {
                    lbn22.Enabled = false;
                }
                LinkButton lbn23 = e.Row.FindControl("lnk23") as LinkButton;
                if (string.IsNullOrEmpty(lbn23.Text))
                {
                    lbn23.Enabled = false;
                }
                LinkButton lbn24 = e.Row.FindControl("lnk24") as LinkButton;
                if (string.IsNullOrEmpty(lbn24.Text))
                {
                    lbn24.Enabled = false;
                }
                LinkButton lbn25 = e.Row.FindControl("lnk25") as LinkButton;
                if (string.IsNullOrEmpty(lbn25.Text))
                {
                    lbn25.Enabled = false;
                }
                LinkButton lbn26 = e.Row.FindControl("lnk26") as LinkButton;
                if (string.IsNullOrEmpty(lbn26.Text))
                {
                    lbn26.Enabled = false;
                }
                LinkButton lbn27 = e.Row.FindControl("lnk27") as LinkButton;
                if (string.IsNullOrEmpty(lbn27.Text))
                {
                    lbn27.Enabled = false;
                }
                LinkButton lbn28 = e.Row.FindControl("lnk28") as LinkButton;
                if (string.IsNullOrEmpty(lbn28.Text))
                {
                    lbn28.Enabled = false;
                }
                LinkButton lbn29 = e.Row.FindControl("lnk29") as LinkButton;
                if (string.IsNullOrEmpty(lbn29.Text))
                {
                    lbn29.Enabled = false;
                }
                LinkButton lbn30 = e.Row.FindControl("lnk30") as LinkButton;
                if (string.IsNullOrEmpty(lbn30.Text))
                {
                    lbn30.Enabled = false;
                }
                LinkButton lbn31 = e.Row.FindControl("lnk31") as LinkButton;
                if (string.IsNullOrEmpty(lbn31.Text))
                {
                    lbn31.Enabled = false;
                }
            }
           
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }

    /// <summary>
    /// Pages the detail grid from its stored DataSet, and does nothing before a day has been
    /// opened.
    /// </summary>
    protected void grdJOBSKILLAUDIT_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsJOBSKILLAUDITDataSet != null)
            {
                grdJOBSKILLAUDIT.PageIndex = e.NewPageIndex;
                grdJOBSKILLAUDIT.DataSource = vsJOBSKILLAUDITDataSet;
                grdJOBSKILLAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    protected void grdJOBSKILLAUDIT_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    /// <summary>
    /// Exports a copy of the stored table so the SL# column never reaches the ViewState copy used
    /// for paging. Any failure is shown in the message box.
    /// </summary>
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                DataTable dtCopy = vsMasterDataSet.Tables[0].Copy();
                // SetOrdinal(0) moves the new column to the front, so three rows export with SL#
                // values 1, 2 and 3 in the first column.
                dtCopy.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtCopy.Rows.Count; i++)
                {
                    dtCopy.Rows[i]["SL#"] = (i + 1);
                }

                ExportToExcel.ConvertDtToExcel(dtCopy, "JobSkillAuditReport", "");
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
            string officeCode = Helper.GetCode(txtOfficeName.Text);
            int intMonth = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int intYear = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
            // Month and year are the drop-down values, which are the numbers 1 to 12 and the two
            // listed years.
            vsMasterDataSet = InformationManager.GetJobSkillAudit(officeCode, intMonth, intYear);

            // On a non-empty result the grid is bound, the filters are disabled so the grid stays
            // tied to these values, and export is offered. Otherwise the grid is cleared, the
            // filters stay enabled and focus returns to the office box.
            if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
                DisableEnable(false);
                lnkExport.Visible = true;
            }
            else
            {
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
                DisableEnable(true);
                lnkExport.Visible = false;
                txtOfficeName.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    /// <summary>
    /// Handler for a day link. The sender's CommandArgument must hold at least four '|'-separated
    /// parts, read in order as designation, day, office text and employee text. Fewer parts throw
    /// an exception, and the message box shows the error.
    /// </summary>
    protected void lbtnJobSkillAudit_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lnk = sender as LinkButton;
            string[] strParts = lnk.CommandArgument.Split('|');
            string Designation = strParts[0];
            int Day = GenericConversion.ConvertToInt32(strParts[1]);
            // The office and employee parts go through Helper.GetCode, and the employee code is
            // then turned into the Guid that the detail query takes.
            string officeCode = Helper.GetCode(strParts[2]);
            Guid employeeId = PKMaster.GetEmployeeID(Helper.GetCode(strParts[3]));
            // Month and year come from the drop-downs again. They are disabled after a successful
            // search, so they still hold the values that produced the master grid.
            int intMonth = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int intYear = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
            vsJOBSKILLAUDITDataSet = InformationManager.GetJobSkillAuditReportDetail(officeCode,employeeId, Day, intMonth, intYear);

            // Only a non-empty detail disables the filters. An empty detail just clears the detail
            // grid and leaves the master grid as it was.
            if (vsJOBSKILLAUDITDataSet != null && vsJOBSKILLAUDITDataSet.Tables.Count > 0 && vsJOBSKILLAUDITDataSet.Tables[0].Rows.Count > 0)
            {
                grdJOBSKILLAUDIT.DataSource = vsJOBSKILLAUDITDataSet;
                grdJOBSKILLAUDIT.DataBind();
                DisableEnable(false);
            }
            else
            {
                grdJOBSKILLAUDIT.DataSource = null;
                grdJOBSKILLAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }
    /// <summary>
    /// Clears both grids, re-enables the filters for a new search and hides export. Both stored
    /// DataSets stay in ViewState until the next search or day link replaces them.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            grdJOBSKILLAUDIT.DataSource = null;
            grdJOBSKILLAUDIT.DataBind();
            grdMasterView.DataSource = null;
            grdMasterView.DataBind();
            DisableEnable(true);
            lnkExport.Visible = false;

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Errorbox, ex.Message);
        }
    }

    #endregion

}
