/*
 * Implements a purchase register search page filtered by office, item, supplier and a from–to date
 * range. The search first checks that the from date is not after the to date and that the to date
 * is not after today, and stops at the first failed check. A valid search stores its result in
 * view state so paging and export reuse it. Page_Load hides the export button on every request, so
 * it stays visible only on the response to a search that returned rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using Microsoft.VisualBasic;
using System.Net.Mail;

using CeaseFireLibrary;
using System.Data.SqlClient;

public class FMS_Report_PurchaseRegister : System.Web.UI.Page
{
    /// <summary>
    /// View-state keys for the two stored values below.
    /// </summary>
    private const string kMasterDataSet = "vsMasterDataSet";
    private const string kMasterID = "vsMasterID";

    protected Message MessageBox;
    protected UpdateProgress UpdateProgress3;
    protected Label lblheader;
    protected TextBox txtOfficeName;
    protected AjaxControlToolkit.AutoCompleteExtender ace_Office;
    protected TextBox txtItem;
    protected AjaxControlToolkit.AutoCompleteExtender ace_Item;
    protected TextBox txtSupplierName;
    protected AjaxControlToolkit.AutoCompleteExtender ace_Supplier;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator rfv1txtDate;
    protected AjaxControlToolkit.ValidatorCalloutExtender vce1txtDate;
    protected AjaxControlToolkit.CalendarExtender vce_Date;
    protected AjaxControlToolkit.MaskedEditExtender MskDate;
    protected RegularExpressionValidator revtxtDate;
    protected AjaxControlToolkit.ValidatorCalloutExtender vcetxtDate;
    protected TextBox txtToDate;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender1;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    protected Button btnSearch;
    protected HtmlButton lnkExport;
    protected GridView grdMasterView;
    protected Panel divDetail;
    protected HtmlGenericControl cardList;
    protected UpdatePanel uppnlForAll;

    /// <summary>
    /// Parses the stored value as a Guid, or returns Guid.Empty when nothing has been stored.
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
    /// Latest search result. Paging and export return without action while it is null.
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
            // Sends a request with no company name in the session to the login page.
            if (String.IsNullOrEmpty(SessionManager.CompanyName))
                Response.Redirect("~/LogIn.aspx");

            SetCtrlFocus();

            MessageBox.Visible = false;
            // Hidden on every request, postbacks and paging included, until btnSearch_Click finds
            // rows again.
            lnkExport.Visible = false;
            if (!Page.IsPostBack)
            {
                string MenuName = Helper.GetMenuName("FMS MANAGEMENT");
                if (!String.IsNullOrEmpty(MenuName))
                    lblheader.Text = MenuName;

                // The default range runs from yesterday to today, written as dd/MM/yyyy text. That
                // is the form btnSearch_Click passes to the date checks and to
                // GenericConversion.ConvertToDateTime.
                txtFromDate.Text = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
                txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");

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
    /// Passes the controls to EnterKeyHelper in the order office, item, from date, to date, search
    /// button. The supplier box is not part of this chain.
    /// </summary>
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOfficeName, txtItem);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtItem, txtFromDate);   
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtFromDate, txtToDate);
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtToDate, btnSearch);
    }

    #region Gridview Events
    /// <summary>
    /// Rebinds the stored result at the new page without querying again.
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
    #endregion

    protected void lnkExport_Click(object sender, EventArgs e)
    {
        try
        {
            // Works on a copy, so the added serial column never reaches the table kept in view
            // state.
            if (vsMasterDataSet != null)
            {
                DataTable dtMaster = vsMasterDataSet.Tables[0].Copy();
                // Puts the 1-based serial column first, numbered over every row rather than over
                // the visible page.
                dtMaster.Columns.Add("SL#", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < dtMaster.Rows.Count; i++)
                {
                    dtMaster.Rows[i]["SL#"] = i + 1;
                }

                ExportToExcel.ConvertDtToExcel(dtMaster, "PurchaseRegister", "");
            }
        }
        catch (Exception ex) { MessageBox.Show(Message.MessageType.Error, ex.Message); }
    }

    /// <summary>
    /// Each failed check shows its message, focuses the offending date box and returns. The grid
    /// and the stored data set keep their previous contents in that case.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            string Office = Helper.GetCode(txtOfficeName.Text);
            string Item = Helper.GetCode(txtItem.Text);

            // Checks the order of the two dates first; the check against today runs only once this
            // one passes.
            if (!Helper.ValidateFromDateAndTodate(txtFromDate.Text, txtToDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "From Date should be less than to date !");
                txtFromDate.Focus();
                return;
            }

            if (!Helper.ValidateDateByCurrentDate(txtToDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "To Date should not be greater than today date !");
                txtToDate.Focus();
                return;             
            }

            // Helper.GetCode extracts the codes for office, item and supplier from the
            // autocomplete text.
            string SupplierCode = Helper.GetCode(txtSupplierName.Text);
            // Both date strings are converted only after both checks have passed.
            vsMasterDataSet = InformationManager.GetPurchaseRegister(Office, Item, GenericConversion.ConvertToDateTime(txtFromDate.Text), GenericConversion.ConvertToDateTime(txtToDate.Text), SupplierCode);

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

            // Focus returns to the office box whether or not rows were found.
            txtOfficeName.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }   
    }
}
