/*
 * Runs a supervisor audit report for an office in a chosen month and year. A search fills a master
 * grid whose day columns are trimmed to the days of that period. Clicking a day link there loads a
 * detail grid for one employee on one day. Both result sets are kept in ViewState, so paging and
 * Excel export reuse them without querying again. DisableEnable locks the search inputs while
 * results are shown, and btnCancel_Click clears both grids and unlocks them. The media links in
 * the detail either embed an image or video in a panel or redirect the browser to the file, using
 * an absolute URL built from the request host.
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
using System.Collections.Generic;
using System.IO;

public partial class FMS_Report_SupervisorAuditReport : System.Web.UI.Page
{
    #region Fields

    /// <summary>
    /// ViewState keys for the three properties below.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";
    private const string kSUPERVISORAUDITDataSet = "vsSUPERVISORAUDITDataSet";

    #endregion End of Fields

    #region Properties

    /// <summary>
    /// The getter parses the stored string form back into a Guid and returns Guid.Empty when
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
    /// Result of the monthly search; master grid paging and the export both read it. It is null
    /// until a search runs, or when the stored value is not a DataSet.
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

    /// <summary>
    /// Detail result for the last clicked day; only the detail grid's paging reads it, and the
    /// export ignores it.
    /// </summary>
    private DataSet vsSUPERVISORAUDITDataSet
    {
        set
        {
            ViewState[kSUPERVISORAUDITDataSet] = value;
        }
        get
        {
            if (ViewState[kSUPERVISORAUDITDataSet] != null)
            {
                return (ViewState[kSUPERVISORAUDITDataSet] as DataSet);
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
            // With no company name in the session, the user is sent to the login page first.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }
            // Enter-key chaining is registered on every request, postbacks included.
            SetCtrlFocus();
            MessageBox.Visible = false;
            if (!Page.IsPostBack)
            {
                string sMenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(sMenuName))
                {
                    lblheader.Text = sMenuName;
                }
                // The month and year lists are filled only on the first load, so their items are
                // not appended again on postbacks.
                BindMonth();
                BindYear();
                lnkExport.Visible = false;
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
    /// Offers just two years, the previous one and the current one, and preselects the current year
    /// by matching the item text.
    /// </summary>
    private void BindYear()
    {
        List<int> iYearsList = new List<int>();
        int iCurrentYear = DateTime.Now.Year;
        for (int i = iCurrentYear - 1; i <= iCurrentYear; i++)
        {
            iYearsList.Add(i);
        }
        ddlYear.DataSource = iYearsList;
        ddlYear.DataBind();
        ddlYear.SelectedIndex = ddlYear.Items.IndexOf(ddlYear.Items.FindByText(iCurrentYear.ToString()));
    }
    /// <summary>
    /// Adds twelve items, each showing the month name from the MMMM format and carrying the month
    /// number 1 to 12 as its value. Year 1900 only supplies a valid date to format.
    /// </summary>
    private void BindMonth()
    {
        for (int i = 1; i <= 12; i++)
        {
            DateTime dtMonth = new DateTime(1900, i, 1);
            ddlMonth.Items.Add(new ListItem(dtMonth.ToString("MMMM"), i.ToString()));
        }
        // Selects the current month by value, so it relies on the values 1 to 12 added above.
        ddlMonth.SelectedValue = DateTime.Today.Month.ToString();
    }
    /// <summary>
    /// Pressing Enter moves focus from office to month, to year, and then to the search button.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToddlist(txtOfficeName, ddlMonth);  
        EnterKeyHelper.AddAttributesddlToddl(ddlMonth, ddlYear);
        EnterKeyHelper.AddAttributesddlToButton(ddlYear, btnSearch);
    }

    /// <summary>
    /// Locks or unlocks all the search inputs at once. It is set to false when a search or a day
    /// lookup returns rows, and to true after an empty search or a cancel.
    /// </summary>
    protected void DisableEnable(Boolean flag)
    {
        txtOfficeName.Enabled = flag;       
        ddlMonth.Enabled = flag;
        ddlYear.Enabled = flag;
        btnSearch.Enabled = flag;
    }
    #endregion End of Page Events/Function

    #region Grid/DataList Events
    /// <summary>
    /// Rebinds the stored monthly result at the new page index; if nothing is stored, the change is
    /// ignored.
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
    /// Header and data rows are trimmed together so their cells stay aligned.
    /// </summary>
    protected void grdMasterView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                // Month and year are read from the dropdowns at bind time, not from the data, so
                // they must still hold the searched period when paging binds the grid again.
                int monthSelectedValue = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
                int YearSelectedValue = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
                int selectedMonthLastDate = Helper.GetTotalDaysInMonth(YearSelectedValue, monthSelectedValue);
                // For the current month and year, every cell from today's day number plus 5 onward
                // is hidden; on day 10, cells 15 and up go. Any other month hides from its day
                // count plus 5, so a 30-day month hides from cell 35. A row with no more cells
                // than that start hides nothing.
                if (monthSelectedValue == DateTime.Now.Month && YearSelectedValue == DateTime.Now.Year)
                {
                    for (int i = DateTime.Now.Day + 5; i < e.Row.Cells.Count; i++)
                    {
                        e.Row.Cells[i].Visible = false;
                    }
                }
                else
                {
                    for (int i = selectedMonthLastDate + 5; i < e.Row.Cells.Count; i++)
                    {
                        e.Row.Cells[i].Visible = false;
                    }
                }
            }
            // Each of the 31 day links, lnk1 to lnk31, is disabled when its text is empty, so an
            // empty day can't be clicked. All 31 must exist in the row template, because a missing
            // one returns null and reading its Text throws into the catch.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton aLinkButton1 = (LinkButton)e.Row.FindControl("lnk1");
                if (string.IsNullOrEmpty(aLinkButton1.Text)) { aLinkButton1.Enabled = false; }
                LinkButton aLinkButton2 = (LinkButton)e.Row.FindControl("lnk2");
                if (string.IsNullOrEmpty(aLinkButton2.Text)) { aLinkButton2.Enabled = false; }
                LinkButton aLinkButton3 = (LinkButton)e.Row.FindControl("lnk3");
                if (string.IsNullOrEmpty(aLinkButton3.Text)) { aLinkButton3.Enabled = false; }
                LinkButton aLinkButton4 = (LinkButton)e.Row.FindControl("lnk4");
                if (string.IsNullOrEmpty(aLinkButton4.Text)) { aLinkButton4.Enabled = false; }
                LinkButton aLinkButton5 = (LinkButton)e.Row.FindControl("lnk5");
                if (string.IsNullOrEmpty(aLinkButton5.Text)) { aLinkButton5.Enabled = false; }
                LinkButton aLinkButton6 = (LinkButton)e.Row.FindControl("lnk6");
                if (string.IsNullOrEmpty(aLinkButton6.Text)) { aLinkButton6.Enabled = false; }
                LinkButton aLinkButton7 = (LinkButton)e.Row.FindControl("lnk7");
                if (string.IsNullOrEmpty(aLinkButton7.Text)) { aLinkButton7.Enabled = false; }
                LinkButton aLinkButton8 = (LinkButton)e.Row.FindControl("lnk8");
                if (string.IsNullOrEmpty(aLinkButton8.Text)) { aLinkButton8.Enabled = false; }
                LinkButton aLinkButton9 = (LinkButton)e.Row.FindControl("lnk9");
                if (string.IsNullOrEmpty(aLinkButton9.Text)) { aLinkButton9.Enabled = false; }
                LinkButton aLinkButton10 = (LinkButton)e.Row.FindControl("lnk10");
                if (string.IsNullOrEmpty(aLinkButton10.Text)) { aLinkButton10.Enabled = false; }
                LinkButton aLinkButton11 = (LinkButton)e.Row.FindControl("lnk11");
                if (string.IsNullOrEmpty(aLinkButton11.Text)) { aLinkButton11.Enabled = false; }
                LinkButton aLinkButton12 = (LinkButton)e.Row.FindControl("lnk12");
                if (string.IsNullOrEmpty(aLinkButton12.Text)) { aLinkButton12.Enabled = false; }
                LinkButton aLinkButton13 = (LinkButton)e.Row.FindControl("lnk13");
                if (string.IsNullOrEmpty(aLinkButton13.Text)) { aLinkButton13.Enabled = false; }
                LinkButton aLinkButton14 = (LinkButton)e.Row.FindControl("lnk14");
                if (string.IsNullOrEmpty(aLinkButton14.Text)) { aLinkButton14.Enabled = false; }
                LinkButton aLinkButton15 = (LinkButton)e.Row.FindControl("lnk15");
                if (string.IsNullOrEmpty(aLinkButton15.Text)) { aLinkButton15.Enabled = false; }
                LinkButton aLinkButton16 = (LinkButton)e.Row.FindControl("lnk16");
                if (string.IsNullOrEmpty(aLinkButton16.Text)) { aLinkButton16.Enabled = false; }
                LinkButton aLinkButton17 = (LinkButton)e.Row.FindControl("lnk17");
                if (string.IsNullOrEmpty(aLinkButton17.Text)) { aLinkButton17.Enabled = false; }
                LinkButton aLinkButton18 = (LinkButton)e.Row.FindControl("lnk18");
                if (string.IsNullOrEmpty(aLinkButton18.Text)) { aLinkButton18.Enabled = false; }
                LinkButton aLinkButton19 = (LinkButton)e.Row.FindControl("lnk19");
                if (string.IsNullOrEmpty(aLinkButton19.Text)) { aLinkButton19.Enabled = false; }
                LinkButton aLinkButton20 = (LinkButton)e.Row.FindControl("lnk20");
                if (string.IsNullOrEmpty(aLinkButton20.Text)) { aLinkButton20.Enabled = false; }
                LinkButton aLinkButton21 = (LinkButton)e.Row.FindControl("lnk21");
                if (string.IsNullOrEmpty(aLinkButton21.Text)) { aLinkButton21.Enabled = false; }
                LinkButton aLinkButton22 = (LinkButton)e.Row.FindControl("lnk22");
                if (string.IsNullOrEmpty(aLinkButton22.Text)) { aLinkButton22.Enabled = false; }
                LinkButton aLinkButton23 = (LinkButton)e.Row.FindControl("lnk23");
                if (string.IsNullOrEmpty(aLinkButton23.Text)) { aLinkButton23.Enabled = false; }
                LinkButton aLinkButton24 = (LinkButton)e.Row.FindControl("lnk24");
                if (string.IsNullOrEmpty(aLinkButton24.Text)) { aLinkButton24.Enabled = false; }
                LinkButton aLinkButton25 = (LinkButton)e.Row.FindControl("lnk25");
                if (string.IsNullOrEmpty(aLinkButton25.Text)) { aLinkButton25.Enabled = false; }
                LinkButton aLinkButton26 = (LinkButton)e.Row.FindControl("lnk26");
                if (string.IsNullOrEmpty(aLinkButton26.Text)) { aLinkButton26.Enabled = false; }
                LinkButton aLinkButton27 = (LinkButton)e.Row.FindControl("lnk27");
                if (string.IsNullOrEmpty(aLinkButton27.Text)) { aLinkButton27.Enabled = false; }
                LinkButton aLinkButton28 = (LinkButton)e.Row.FindControl("lnk28");
                if (string.IsNullOrEmpty(aLinkButton28.Text)) { aLinkButton28.Enabled = false; }
                LinkButton aLinkButton29 = (LinkButton)e.Row.FindControl("lnk29");
                if (string.IsNullOrEmpty(aLinkButton29.Text)) { aLinkButton29.Enabled = false; }
                LinkButton aLinkButton30 = (LinkButton)e.Row.FindControl("lnk30");
                if (string.IsNullOrEmpty(aLinkButton30.Text)) { aLinkButton30.Enabled = false; }
                LinkButton aLinkButton31 = (LinkButton)e.Row.FindControl("lnk31");
                if (string.IsNullOrEmpty(aLinkButton31.Text)) { aLinkButton31.Enabled = false; }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Rebinds the stored detail result at the new page index; if nothing is stored, the change is
    /// ignored.
    /// </summary>
    protected void grdSUPERVISORAUDIT_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsSUPERVISORAUDITDataSet != null)
            {
                grdSUPERVISORAUDIT.PageIndex = e.NewPageIndex;
                grdSUPERVISORAUDIT.DataSource = vsSUPERVISORAUDITDataSet;
                grdSUPERVISORAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    protected void grdSUPERVISORAUDIT_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    #endregion End of Grid/DataList Events

    #region Control Events

    /// <summary>
    /// Exports only the monthly result, as a copy with a leading SL# column numbered from 1,
    /// leaving the ViewState DataSet unchanged.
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
                ExportToExcel.ConvertDtToExcel(dtCopy, "SupervisorAuditReport", "");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Builds the query from the office code and the month and year values in the dropdowns.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            string sOfficeCode = Helper.GetCode(txtOfficeName.Text);
            int iMonth = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int iYear = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);
            // The result replaces the stored DataSet even when empty, so later paging and export
            // act on this search.
            vsMasterDataSet = InformationManager.GetSupervisorAudit(sOfficeCode, iMonth, iYear);
            // With rows, the grid is bound, the inputs are locked and export is shown. Otherwise
            // the grid is cleared, the inputs stay usable, export is hidden and focus returns to
            // the office box.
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
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    protected void lbtnSUPERVISORAUDIT_Click(object sender, EventArgs e)
    {
        try
        {
            // Handles the day links in the master grid; a sender that is not a LinkButton gives
            // null, and reading CommandArgument then throws into the catch.
            LinkButton lbtnDay = sender as LinkButton;
            // The command argument carries four '|'-separated parts: a designation, the day,
            // an office and an employee. Fewer than four parts makes the index throw, and the
            // catch reports it.
            string[] sParts = lbtnDay.CommandArgument.Split('|');

            string sDesignation = sParts[0];
            int iDay = GenericConversion.ConvertToInt32(sParts[1]);
            string sOfficeCode = Helper.GetCode(sParts[2]);
            // The fourth part passes through Helper.GetCode and then PKMaster.GetEmployeeID to get
            // the employee's Guid.
            Guid employeeID = PKMaster.GetEmployeeID(Helper.GetCode(sParts[3]));
            // Month and year come from the dropdowns and combine with the day from the link to
            // pick one date.
            int iMonth = GenericConversion.ConvertToInt32(ddlMonth.SelectedValue);
            int iYear = GenericConversion.ConvertToInt32(ddlYear.SelectedValue);

            // A non-empty result binds the detail grid and keeps the inputs locked. An empty one
            // only clears the detail grid, leaving the master grid and the lock as they were.
            vsSUPERVISORAUDITDataSet = InformationManager.GetSUPERVISORAUDITReportDetail(sOfficeCode, employeeID, iDay, iMonth, iYear);
            if (vsSUPERVISORAUDITDataSet != null && vsSUPERVISORAUDITDataSet.Tables.Count > 0 && vsSUPERVISORAUDITDataSet.Tables[0].Rows.Count > 0)
            {
                grdSUPERVISORAUDIT.DataSource = vsSUPERVISORAUDITDataSet;
                grdSUPERVISORAUDIT.DataBind();
                DisableEnable(false);
            }
            else
            {
                grdSUPERVISORAUDIT.DataSource = null;
                grdSUPERVISORAUDIT.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    /// <summary>
    /// Returns the page to its search state by emptying both grids, unlocking the inputs and hiding
    /// export. The ViewState DataSets keep their last values until the next search or day click
    /// replaces them.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            grdSUPERVISORAUDIT.DataSource = null;
            grdSUPERVISORAUDIT.DataBind();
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

    /// <summary>
    /// Embeds a player for the clicked file into the panel pnl during this postback only.
    /// Dynamically added controls are not rebuilt on later requests, so the player is gone after
    /// the next postback.
    /// </summary>
    protected void lbtnVideo_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbtnDocumentPath = sender as LinkButton;

            string sVideoPath = lbtnDocumentPath.CommandArgument;

            // An empty path shows a message and adds nothing.
            if (string.IsNullOrEmpty(sVideoPath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Video found!");
                return;
            }
            string sAuthority = Request.Url.Authority;

            string sRelativePath = sVideoPath.Remove(0, 1);
            string newPath = "http://" + sAuthority + sRelativePath;

            if (!string.IsNullOrEmpty(newPath))
            {
                // The extension includes its dot and is compared exactly, case included. Any
                // extension not listed below leaves the Literal text empty, so nothing visible is
                // added.
                string extn = System.IO.Path.GetExtension(newPath);
                Literal lit = new Literal();
                // The URL is attribute-encoded before going into the single-quoted src attribute.
                string sEncodedPath = HttpUtility.HtmlAttributeEncode(newPath);
                if (extn == ".mp4")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/mp4' controls />";
                }
                else if (extn == ".flv")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/x-flv' controls />";
                }
                else if (extn == ".avi")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/x-msvideo' controls />";
                }
                else if (extn == ".mov")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/quicktime' controls />";
                }
                else if (extn == ".mkv")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/mkv' controls />";
                }
                else if (extn == ".swf")
                {
                    lit.Text = "<video src='" + sEncodedPath + "' width='320' height='240'  type='video/application/x-shockwave-flash' controls />";
                }
                pnl.Controls.Add(lit);
            }

        }
        catch (Exception ex)
        {
            // Handle the Exception
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        } 
    }

    /// <summary>
    /// Sends the browser straight to the file instead of embedding it, building the URL the same
    /// way as lbtnVideo_Click.
    /// </summary>
    protected void lbtnVideoPath_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbtnDocumentPath = sender as LinkButton;
            string sVideoPath = lbtnDocumentPath.CommandArgument;
            if (string.IsNullOrEmpty(sVideoPath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Video found!");
                return;
            }
            string sAuthority = Request.Url.Authority;
            // A one-character argument leaves an empty path, so the URL is only the scheme and the
            // host.
            string sRelativePath = sVideoPath.Remove(0, 1);
            string newPath = "http://" + sAuthority + sRelativePath;
            if (!string.IsNullOrEmpty(newPath))
            {
                Response.Redirect(newPath);
            }
        }
        catch (Exception ex)
        {
            // Handle the Exception
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Embeds the image at a fixed 320 by 240 in the panel pnl, building the URL as the video
    /// handler does. No extension check is made.
    /// </summary>
    protected void lbtnImage_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbtnDocumentPath = sender as LinkButton;
            string sImagePath = lbtnDocumentPath.CommandArgument;
            if (string.IsNullOrEmpty(sImagePath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Image found!");
                return;
            }
            string sAuthority = Request.Url.Authority;
            string sRelativePath = sImagePath.Remove(0, 1);
            string sNewPath = "http://" + sAuthority + sRelativePath;
            if (!string.IsNullOrEmpty(sNewPath))
            {
                Literal lit = new Literal();
                lit.Text = "<image src='" + HttpUtility.HtmlAttributeEncode(sNewPath) + "' width='320' height='240' />";
                pnl.Controls.Add(lit);
            }
        }

        catch (Exception ex)
        {
            // Handle the Exception
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Redirects to the image file, with the URL built as in lbtnImage_Click.
    /// </summary>
    protected void lbtnImagePath_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbtnDocumentPath = sender as LinkButton;
            string sImagePath = lbtnDocumentPath.CommandArgument;
            if (string.IsNullOrEmpty(sImagePath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Image found!");
                return;
            }
            string sAuthority = Request.Url.Authority;
            string sRelativePath = sImagePath.Remove(0, 1);
            string sNewPath = "http://" + sAuthority + sRelativePath;
            if (!string.IsNullOrEmpty(sNewPath))
            {
                Response.Redirect(sNewPath);
            }
        }
        catch (Exception ex)
        {
            // Handle the Exception
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        }
    }
    #endregion
}
