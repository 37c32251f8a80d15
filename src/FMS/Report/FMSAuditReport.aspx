<%@ Page Language="C#" AutoEventWireup="true" Inherits="FMS_Report_FMSAuditReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>FMS Audit Report</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <h2><asp:Label ID="lblheader" runat="server" /></h2>
                <h3>FMS Audit Report</h3>
                <cf:Message ID="MessageBox" runat="server" />
                <p>Office <asp:TextBox ID="txtOfficeName" runat="server" />
                    Month <asp:DropDownList ID="ddlMonth" runat="server" />
                    Year <asp:DropDownList ID="ddlYear" runat="server" />
                    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
                    <button id="lnkExport" runat="server" type="button" onserverclick="lnkExport_Click">Export</button></p>
                <div id="cardList" runat="server">
                    <asp:GridView ID="grdMasterView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                        OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowDataBound="grdMasterView_RowDataBound">
                        <Columns>
                            <asp:BoundField DataField="Office" HeaderText="Office" />
                            <asp:BoundField DataField="OfficeType" HeaderText="Office Type" />
                            <asp:BoundField DataField="Employee" HeaderText="Employee" />
                            <asp:BoundField DataField="Designation" HeaderText="Designation" />
                            <asp:BoundField DataField="Total" HeaderText="Total" />
                        <asp:TemplateField HeaderText="1"><ItemTemplate><asp:LinkButton ID="lnk1" runat="server" Text='<%# Eval("1") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 1, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="2"><ItemTemplate><asp:LinkButton ID="lnk2" runat="server" Text='<%# Eval("2") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 2, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="3"><ItemTemplate><asp:LinkButton ID="lnk3" runat="server" Text='<%# Eval("3") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 3, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="4"><ItemTemplate><asp:LinkButton ID="lnk4" runat="server" Text='<%# Eval("4") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 4, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="5"><ItemTemplate><asp:LinkButton ID="lnk5" runat="server" Text='<%# Eval("5") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 5, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="6"><ItemTemplate><asp:LinkButton ID="lnk6" runat="server" Text='<%# Eval("6") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 6, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="7"><ItemTemplate><asp:LinkButton ID="lnk7" runat="server" Text='<%# Eval("7") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 7, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="8"><ItemTemplate><asp:LinkButton ID="lnk8" runat="server" Text='<%# Eval("8") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 8, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="9"><ItemTemplate><asp:LinkButton ID="lnk9" runat="server" Text='<%# Eval("9") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 9, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="10"><ItemTemplate><asp:LinkButton ID="lnk10" runat="server" Text='<%# Eval("10") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 10, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="11"><ItemTemplate><asp:LinkButton ID="lnk11" runat="server" Text='<%# Eval("11") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 11, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="12"><ItemTemplate><asp:LinkButton ID="lnk12" runat="server" Text='<%# Eval("12") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 12, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="13"><ItemTemplate><asp:LinkButton ID="lnk13" runat="server" Text='<%# Eval("13") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 13, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="14"><ItemTemplate><asp:LinkButton ID="lnk14" runat="server" Text='<%# Eval("14") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 14, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="15"><ItemTemplate><asp:LinkButton ID="lnk15" runat="server" Text='<%# Eval("15") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 15, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="16"><ItemTemplate><asp:LinkButton ID="lnk16" runat="server" Text='<%# Eval("16") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 16, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="17"><ItemTemplate><asp:LinkButton ID="lnk17" runat="server" Text='<%# Eval("17") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 17, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="18"><ItemTemplate><asp:LinkButton ID="lnk18" runat="server" Text='<%# Eval("18") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 18, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="19"><ItemTemplate><asp:LinkButton ID="lnk19" runat="server" Text='<%# Eval("19") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 19, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="20"><ItemTemplate><asp:LinkButton ID="lnk20" runat="server" Text='<%# Eval("20") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 20, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="21"><ItemTemplate><asp:LinkButton ID="lnk21" runat="server" Text='<%# Eval("21") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 21, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="22"><ItemTemplate><asp:LinkButton ID="lnk22" runat="server" Text='<%# Eval("22") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 22, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="23"><ItemTemplate><asp:LinkButton ID="lnk23" runat="server" Text='<%# Eval("23") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 23, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="24"><ItemTemplate><asp:LinkButton ID="lnk24" runat="server" Text='<%# Eval("24") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 24, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="25"><ItemTemplate><asp:LinkButton ID="lnk25" runat="server" Text='<%# Eval("25") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 25, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="26"><ItemTemplate><asp:LinkButton ID="lnk26" runat="server" Text='<%# Eval("26") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 26, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="27"><ItemTemplate><asp:LinkButton ID="lnk27" runat="server" Text='<%# Eval("27") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 27, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="28"><ItemTemplate><asp:LinkButton ID="lnk28" runat="server" Text='<%# Eval("28") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 28, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="29"><ItemTemplate><asp:LinkButton ID="lnk29" runat="server" Text='<%# Eval("29") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 29, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="30"><ItemTemplate><asp:LinkButton ID="lnk30" runat="server" Text='<%# Eval("30") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 30, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="31"><ItemTemplate><asp:LinkButton ID="lnk31" runat="server" Text='<%# Eval("31") %>' CommandArgument='<%# string.Format("{0:00}/{1:00}/{2}|{3}|{4}|{5}", 31, int.Parse(ddlMonth.SelectedValue), ddlYear.SelectedValue, Eval("OfficeType"), Eval("Office"), Eval("Employee")) %>' OnClick="lbtnFMSAudit_Click" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Panel ID="divDetail" runat="server">
                        <asp:Panel ID="pnlFMSAUDIT" runat="server">
                            <asp:GridView ID="grdFMSAUDIT" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdFMSAUDIT_PageIndexChanging" OnRowDataBound="grdFMSAUDIT_RowDataBound" />
                        </asp:Panel>
                    </asp:Panel>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
