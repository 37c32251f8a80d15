<%@ Page Language="C#" AutoEventWireup="true" Inherits="FMS_Report_PurchaseRegister" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchase Register</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <h2><asp:Label ID="lblheader" runat="server" /></h2>
                <h3>Purchase Register</h3>
                <cf:Message ID="MessageBox" runat="server" />
                <p>Office <asp:TextBox ID="txtOfficeName" runat="server" />
                    Item <asp:TextBox ID="txtItem" runat="server" />
                    Supplier <asp:TextBox ID="txtSupplierName" runat="server" />
                    From <asp:TextBox ID="txtFromDate" runat="server" placeholder="dd/MM/yyyy" />
                    To <asp:TextBox ID="txtToDate" runat="server" placeholder="dd/MM/yyyy" />
                    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                    <button id="lnkExport" runat="server" type="button" onserverclick="lnkExport_Click">Export</button></p>
                <div id="cardList" runat="server">
                    <asp:Panel ID="divDetail" runat="server">
                        <asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdMasterView_PageIndexChanging" />
                    </asp:Panel>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
