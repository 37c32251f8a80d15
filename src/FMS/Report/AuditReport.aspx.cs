/*
 * Serves an audit report page. The user picks a report type, an office and a date range, and
 * btnSearch_Click checks the range and loads a master result set into grdMasterView. A view link
 * on a master row then loads a detail set into one of four grids, chosen by the selected report
 * type. Each loaded DataSet is cached in ViewState, so the paging handlers and the Excel export
 * rebind from that cache instead of querying again. While results are shown the filters are
 * locked, so the report type read by lnkView_Click still matches the master rows. Cancel clears
 * every cache and grid and unlocks the filters, and the remaining row links either show an
 * uploaded video or image inline or redirect the browser to it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using CeaseFireLibrary;

public partial class FMS_Report_AuditReport : System.Web.UI.Page
{
    #region Variables
    /// <summary>
    /// ViewState keys, one for each cached value; each private property below reads and writes
    /// exactly one of them, so a key must stay unique or two properties would overwrite each other.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kFMSAUDITDataSet = "vsFMSAUDITDataSet";
    private const string kSUPERVISORAUDITDataSet = "vsSUPERVISORAUDITDataSet";
    private const string kVIRTUALAUDITDataSet = "vsVIRTUALAUDITDataSet";
    private const string kJOBSKILLAUDIT = "vsJOBSKILLAUDITDataSet";
    private const string kMasterID = "vsMasterID";
   
    #endregion
    #region Properties
    /// <summary>
    /// The id of the master row whose details were last viewed. It is stored as a Guid and read
    /// back by parsing its string form, and it returns Guid.Empty when nothing has been stored yet
    /// or after ClearControl resets it.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (this.ViewState[kMasterID] != null)
            {
                return new Guid(this.ViewState[kMasterID].ToString());
            }
            return Guid.Empty;
        }
        set
        {
            this.ViewState[kMasterID] = value;
        }
    }
    /// <summary>
    /// The master search result, kept in ViewState so paging and export work on later postbacks. It
    /// is null before the first search and after Cancel, and callers check for null before binding.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (this.ViewState[kMasterDataSet] != null)
            {
                return this.ViewState[kMasterDataSet] as DataSet;
            }
            return null;
        }
        set
        {
            this.ViewState[kMasterDataSet] = value;
        }
    }
    /// <summary>
    /// Detail set for the FMS audit report type, filled only by lnkView_Click and rebound by
    /// grdFMSAUDIT paging.
    /// </summary>
    private DataSet vsFMSAUDITDataSet
    {
        get
        {
            if (this.ViewState[kFMSAUDITDataSet] != null)
            {
                return this.ViewState[kFMSAUDITDataSet] as DataSet;
            }
            return null;
        }
        set
        {
            this.ViewState[kFMSAUDITDataSet] = value;
        }
    }
    /// <summary>
    /// Detail set for the supervisor audit report type, filled by lnkView_Click and rebound by
    /// grdSUPERVISORAUDIT paging.
    /// </summary>
    private DataSet vsSUPERVISORAUDITDataSet
    {
        get
        {
            if (this.ViewState[kSUPERVISORAUDITDataSet] != null)
            {
                return this.ViewState[kSUPERVISORAUDITDataSet] as DataSet;
            }
            return null;
        }
        set
        {
            this.ViewState[kSUPERVISORAUDITDataSet] = value;
        }
    }
    /// <summary>
    /// Detail set for the virtual audit report type, filled by lnkView_Click and rebound by
    /// grdVIRTUALAUDIT paging.
    /// </summary>
    private DataSet vsVIRTUALAUDITDataSet
    {
        get
        {
            if (this.ViewState[kVIRTUALAUDITDataSet] != null)
            {
                return this.ViewState[kVIRTUALAUDITDataSet] as DataSet;
            }
            return null;
        }
        set
        {
            this.ViewState[kVIRTUALAUDITDataSet] = value;
        }
    }
    /// <summary>
    /// Detail set shared by both job skill report types, so viewing one type replaces whatever the
    /// other type had cached here.
    /// </summary>
    private DataSet vsJOBSKILLAUDITDataSet
    {
        get
        {
            if (this.ViewState[kJOBSKILLAUDIT] != null)
            {
                return this.ViewState[kJOBSKILLAUDIT] as DataSet;
            }
            return null;
        }
        set
        {
            this.ViewState[kJOBSKILLAUDIT] = value;
        }
    }
    #endregion
    #region Method
    /// <summary>
    /// Method For Page Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The session check runs on every request, postbacks included, before any control is
            // touched.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }
            SetCtrlFocus();
            // The message box is hidden at the start of each request, so a message shows only in
            // the response of the postback that raised it.
            this.MessageBox.Visible = false;
            // Defaults are set only on the first request, so dates the user edited survive
            // postbacks.
            if (!this.Page.IsPostBack)
            {
                string strMenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!string.IsNullOrEmpty(strMenuName))
                {
                    lblheader.Text = strMenuName;
                }
                // The range defaults to one month back through today; on 15/03 this gives 15/02 to
                // 15/03, and on 31/03 AddMonths clamps the day to the last day of February.
                txtFromDate.Text = System.DateTime.Now.AddMonths(-1).ToString("dd/MM/yyyy");
                txtToDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                cardList.Visible = true;
                // Export stays hidden until a search returns at least one row.
                lnkExport.Visible = false;
                this.txtOfficeName.Focus();
            }
        }
        catch (Exception Ex)
        {
            this.MessageBox.Show(Message.MessageType.Error, Ex.Message);
            this.txtOfficeName.Focus();
        }
    }
    /// <summary>
    /// set cursor focus
    /// </summary>
    private void SetCtrlFocus()
    {
    }
    /// <summary>
    /// clear control
    /// </summary>
    private void ClearControl()
    {
        // Resets every ViewState cache and binds each grid to null. DataBind is needed after
        // clearing DataSource, or the grid would keep rendering its old rows.
        vsMasterID = Guid.Empty;             
        vsMasterDataSet = null;
        grdMasterView.DataSource = null;
        grdMasterView.DataBind();

        vsFMSAUDITDataSet = null;
        grdFMSAUDIT.DataSource = null;
        grdFMSAUDIT.DataBind();

        vsSUPERVISORAUDITDataSet = null;
        grdSUPERVISORAUDIT.DataSource = null;
        grdSUPERVISORAUDIT.DataBind();


        vsVIRTUALAUDITDataSet = null;
        grdVIRTUALAUDIT.DataSource = null;
        grdVIRTUALAUDIT.DataBind();

        vsJOBSKILLAUDITDataSet = null;
        grdJOBSKILLAUDIT.DataSource = null;
        grdJOBSKILLAUDIT.DataBind();

        // Only these three detail panels are hidden here; the job skill grid is emptied by the
        // binding above.
        pnlFMSAUDIT.Visible = false;
        pnlSUPERVISORAUDIT.Visible = false;
        pnlVIRTUALAUDIT.Visible = false;

       
        lnkExport.Visible = false;
        // Filters return to their first-request state, with the same one-month date default that
        // Page_Load uses.
        ddlReportOf.SelectedIndex = 0;
        txtOfficeName.Text = string.Empty;
        txtFromDate.Text = System.DateTime.Now.AddMonths(-1).ToString("dd/MM/yyyy");
        txtToDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
        ddlReportOf.Focus();
    }
    /// <summary>
    /// Disable Enable
    /// </summary>
    /// <param name="flag"></param>
    private void DisableEnable( bool flag)
    {
        // Locks or unlocks every filter input and the search button together; Search locks them
        // when rows are found, and Cancel unlocks them.
        this.ddlReportOf.Enabled = flag;
        this.txtOfficeName.Enabled = flag;
        this.txtFromDate.Enabled = flag;
        this.txtToDate.Enabled = flag;
        this.btnSearch.Enabled = flag;
    }
    /// <summary>
    /// grdMasterView PageIndexChanging
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Paging rebinds from the cached set and does not query again; if nothing is cached
            // the click is ignored. PageIndex must be set before DataBind for the new page to
            // render.
            if (vsMasterDataSet != null)
            {
                grdMasterView.PageIndex = e.NewPageIndex;
                grdMasterView.DataSource = vsMasterDataSet;
                grdMasterView.DataBind();
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    /// <summary>
    /// grdMasterView RowDataBound
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            { 
            }
         }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
  
    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsMasterDataSet != null)
            {
                 // Works on a copy of the first table, so the added serial column never reaches
                 // the cached DataSet that paging rebinds. Only Tables[0] is exported.
                 DataTable dt = vsMasterDataSet.Tables[0].Copy();
                 DataColumn slColumn;
                 // The serial column is added and then moved to ordinal 0, so it becomes the first
                 // column of the sheet.
                 slColumn = dt.Columns.Add("SL#", typeof(int));
                 slColumn.SetOrdinal(0);
                 // Serial numbers follow the table's row order and start at 1; a table of three
                 // rows gets 1, 2, 3 whatever grid page is showing.
                 for (int i = 0; i < dt.Rows.Count; i++)
                 {
                     dt.Rows[i]["SL#"] = i + 1;
                 }
                 // The copied table with its serial column goes to the library's Excel export,
                 // with "AuditReport" passed as the second argument.
                 CeaseFireLibrary.ExportToExcel.ConvertDtToExcel(dt, "AuditReport", "");
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.ToString());
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // The office code comes from the typed office name through Helper.GetCode, and both
            // dates are parsed from dd/MM/yyyy text before any check runs.
            string strCode = Helper.GetCode(txtOfficeName.Text);
            DateTime dtFromDate = GenericConversion.ConvertToDateTime(txtFromDate.Text);
            DateTime dtToDate = GenericConversion.ConvertToDateTime(txtToDate.Text);

            // Checks run in a fixed order and stop at the first failure, with its message and
            // focus: the from date no more than six months back, then from before to, then the to
            // date not after today. For example, on 10/09 a from date of 09/03 is rejected.
            if (dtFromDate.Date < System.DateTime.Now.AddMonths(-6).Date)
            {
                MessageBox.Show(Message.MessageType.Error, "From Date allow only six month back !");
                txtFromDate.Focus();
                return;
            }
            else if (!Helper.ValidateFromDateAndTodate(txtFromDate.Text, txtToDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "From Date should be less than to date !");
                txtFromDate.Focus();
                return;
           }
            else
            {
                if (!Helper.ValidateDateByCurrentDate(txtToDate.Text))
                {
                    MessageBox.Show(Message.MessageType.Error, "To Date should not be greater than today date !");
                    txtToDate.Focus();
                    return;
                }
                else
                {
                    // The query runs only after all three checks pass. It gets the selected report
                    // type, the office code and both parsed dates, and the result replaces any
                    // earlier cached master set.
                    vsMasterDataSet = InformationManager.GetAuditReport(this.ddlReportOf.SelectedValue, strCode, dtFromDate, dtToDate);
                    // A result counts as found only when it is non-null, has a table, and its
                    // first table has at least one row.
                    if (vsMasterDataSet != null && vsMasterDataSet.Tables.Count > 0 && vsMasterDataSet .Tables[0].Rows.Count  > 0)
                    {
                        grdMasterView.DataSource = vsMasterDataSet;
                        grdMasterView.DataBind();
                        lnkExport.Visible = true;
                        // Filters are locked while rows are shown, so lnkView_Click reads the same
                        // report type that produced these rows.
                        DisableEnable(false);
                    }
                    else
                    {
                        // On an empty result the grid is bound to null so old rows disappear; the
                        // null or empty set is still kept in ViewState, and paging then finds
                        // nothing to show.
                        grdMasterView.DataSource = null;
                        grdMasterView.DataBind();
                        DisableEnable(true);
                        lnkExport.Visible = false;
                    }
                }
            }
            // Focus returns to the office name only after a search completes; failed checks have
            // already returned with focus on the date box at fault.
            txtOfficeName.Focus(); 
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            // ClearControl empties the caches, grids and filters, DisableEnable unlocks the
            // inputs, and focus is then set again on the report type list.
            ClearControl();
            DisableEnable(true);
            ddlReportOf.Focus();
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void lnkView_Click(object sender, EventArgs e)
    {
        try
        {
            // The clicked row link carries the master row id in CommandArgument, and it is parsed
            // into a Guid and cached in vsMasterID.
            LinkButton btn = sender as LinkButton;
            vsMasterID = GenericConversion.ConvertToGUID(btn.CommandArgument);
            // The report type is matched case-insensitively through ToUpper, and it picks which
            // cache, panel and grid receive the details. A value matching no branch leaves every
            // detail grid as it was.
            if (ddlReportOf.SelectedValue.ToUpper() == "FMS AUDIT")
            {
                vsFMSAUDITDataSet = InformationManager.GetAuditReportDetails(vsMasterID, this.ddlReportOf.SelectedValue);
                pnlFMSAUDIT.Visible = true;
                // The panel is made visible even when no detail rows come back, so the grid shows
                // empty instead of disappearing.
                if (vsFMSAUDITDataSet != null && vsFMSAUDITDataSet.Tables.Count > 0 && vsFMSAUDITDataSet.Tables[0].Rows.Count > 0)
                {
                    grdFMSAUDIT.DataSource = vsFMSAUDITDataSet;
                    grdFMSAUDIT.DataBind();
                }
                else
                {
                    grdFMSAUDIT.DataSource = null;
                    grdFMSAUDIT.DataBind();
                }
            }
            else if (ddlReportOf.SelectedValue.ToUpper() == "SUPERVISOR AUDIT")
            {
                vsSUPERVISORAUDITDataSet = InformationManager.GetAuditReportDetails(vsMasterID, this.ddlReportOf.SelectedValue);
                pnlSUPERVISORAUDIT.Visible = true;
                if (vsSUPERVISORAUDITDataSet != null && vsSUPERVISORAUDITDataSet.Tables.Count > 0 && vsSUPERVISORAUDITDataSet.Tables[0].Rows.Count > 0)
                {
                    grdSUPERVISORAUDIT.DataSource = vsSUPERVISORAUDITDataSet;
                    grdSUPERVISORAUDIT.DataBind();
                }
                else
                { 
                    grdSUPERVISORAUDIT.DataSource = null;
                    grdSUPERVISORAUDIT.DataBind();
                }
            }
            else if (ddlReportOf.SelectedValue.ToUpper() == "VIRTUAL AUDIT")
            {
                vsVIRTUALAUDITDataSet = InformationManager.GetAuditReportDetails(vsMasterID, this.ddlReportOf.SelectedValue);
                pnlVIRTUALAUDIT.Visible = true;
                if (vsVIRTUALAUDITDataSet != null && vsVIRTUALAUDITDataSet.Tables.Count > 0 && vsVIRTUALAUDITDataSet.Tables[0].Rows.Count > 0)
                {
                    grdVIRTUALAUDIT.DataSource = vsVIRTUALAUDITDataSet;
                    grdVIRTUALAUDIT.DataBind();
                }
                else
                {
                    grdVIRTUALAUDIT.DataSource = null;
                    grdVIRTUALAUDIT.DataBind();
                }
            }
            else if (ddlReportOf.SelectedValue.ToUpper() == "JOB SKILL AUDIT OF WORK" || ddlReportOf.SelectedValue.ToUpper() == "JOB SKILL AUDIT OF BEHAVIOUR")
            {
                // Both job skill types share one cache and one grid. No panel visibility is
                // changed in this branch.
                vsJOBSKILLAUDITDataSet = InformationManager.GetAuditReportDetails(vsMasterID, this.ddlReportOf.SelectedValue);
                if (vsJOBSKILLAUDITDataSet != null && vsJOBSKILLAUDITDataSet.Tables.Count > 0 && vsJOBSKILLAUDITDataSet.Tables[0].Rows.Count > 0)
                {
                    grdJOBSKILLAUDIT.DataSource = vsJOBSKILLAUDITDataSet;
                    grdJOBSKILLAUDIT.DataBind();
                }
                else
                {
                    grdJOBSKILLAUDIT.DataSource = null;
                    grdJOBSKILLAUDIT.DataBind();
                }
            }
            
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.ToString());
        }
    }
    //grdFMSAUDIT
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
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void grdFMSAUDIT_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    //grdSUPERVISORAUDIT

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
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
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
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    //grdVIRTUALAUDIT

    protected void grdVIRTUALAUDIT_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsVIRTUALAUDITDataSet != null)
            {
                grdVIRTUALAUDIT.PageIndex = e.NewPageIndex;
                grdVIRTUALAUDIT.DataSource = vsVIRTUALAUDITDataSet;
                grdVIRTUALAUDIT.DataBind();
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void grdVIRTUALAUDIT_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void grdJOBSKILLAUDIT_PageIndexChanging(object sender, GridViewPageEventArgs e)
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
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void grdJOBSKILLAUDIT_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.Message);
        }
    }
    protected void lbtnVideo_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = sender as LinkButton;
            // The clicked link's CommandArgument holds the stored video path, and an empty
            // argument only shows a message.
            string strVideoPath = btn.CommandArgument;
            if (string.IsNullOrEmpty(strVideoPath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Video found!");
                return;
            }
           
            string authority = System.Web.HttpContext.Current.Request.Url.Authority;
            string strRelativePath = strVideoPath.Remove(0, 1);
            string strPath = "http://" + authority + strRelativePath;
            if (!string.IsNullOrEmpty(strPath))
            {
                // The extension is compared case-sensitively against the listed values. An
                // extension that matches none, including an upper-case one such as ".MP4", leaves
                // the literal empty, and that empty literal is still added to the panel.
                string extension = System.IO.Path.GetExtension(strPath);
                // HtmlEncode escapes characters such as < and & before the URL is placed inside
                // the src attribute.
                string strSrc = HttpUtility.HtmlEncode(strPath);
                Literal ltrlCode = new Literal();
                if (extension == ".mp4")
                {
                    
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/mp4' controls />";
                }
                else if (extension == ".flv")
                {
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/x-flv' controls />";
                }
                else if (extension == ".avi")
                {
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/x-msvideo' controls />";
                }
                else if (extension == ".mov")
                {
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/quicktime' controls />";
                }
                else if (extension == ".mkv")
                {
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/mkv' controls />";
                }
                else if (extension == ".swf")
                {
                    ltrlCode.Text = "<video src='" + strSrc + "' width='320' height='240'  type='video/application/x-shockwave-flash' controls />";
                }

                // The literal is added during this click only and is not recreated on later
                // postbacks, so the player appears in this response alone.
                this.pnl.Controls.Add(ltrlCode);
               
            }        
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.ToString());
        }
    }
    protected void lbtnVideoPath_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = sender as LinkButton;
            string strVideoPath = btn.CommandArgument;
            if (string.IsNullOrEmpty(strVideoPath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Video found!");
                return;
            }

            string authority = System.Web.HttpContext.Current.Request.Url.Authority;
            string strRelativePath = strVideoPath.Remove(0, 1);
            string strPath = "http://" + authority + strRelativePath;
            if (!string.IsNullOrEmpty(strPath))
            {
                // Unlike lbtnVideo_Click, this handler shows nothing inline and sends the browser
                // straight to the built URL.
                Response.Redirect( strPath);
                
            }
         }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.ToString());
        }
    }
    protected void lbtnImage_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = sender as LinkButton;
            string strImagePath = btn.CommandArgument;
            if (string.IsNullOrEmpty(strImagePath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Image found!");
                return;
            }

            string authority = System.Web.HttpContext.Current.Request.Url.Authority;
            string strRelativePath = strImagePath.Remove(0, 1);
            string strPath = "http://" + authority + strRelativePath;
            
            if (!string.IsNullOrEmpty(strPath))
            {
                Literal ltrlCode = new Literal();

                // The image markup is built from the same host and path rule as the video
                // handlers, has a fixed size, and is added to the panel for this response only.
                ltrlCode.Text = "<image src='" + HttpUtility.HtmlEncode(strPath) + "' width='320' height='240' />";
                this.pnl.Controls.Add(ltrlCode);
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.ToString());
        }
    }
    protected void lbtnImagePath_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = sender as LinkButton;
            string strImagePath = btn.CommandArgument;
            if (string.IsNullOrEmpty(strImagePath))
            {
                MessageBox.Show(Message.MessageType.Error, "No Image found!");
                return;
            }
            
            string authority = System.Web.HttpContext.Current.Request.Url.Authority;
            string strRelativePath = strImagePath.Remove(0, 1);
            string strPath = "http://" + authority + strRelativePath;
            if (!string.IsNullOrEmpty(strPath))
            {
                // Builds the URL the same way as lbtnImage_Click, but sends the browser to it
                // instead of showing it inline.
                Response.Redirect(strPath); 
            }        
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Message.MessageType.Error, Ex.ToString());
        }
    }
    #endregion

}
