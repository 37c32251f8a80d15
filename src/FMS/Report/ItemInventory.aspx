<%@ Page Language="C#" AutoEventWireup="true" Inherits="FMS_Report_ItemInventory" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Item Inventory</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <h2><asp:Label ID="lblheader" runat="server" /></h2>
                <h3>Item Inventory</h3>
                <cf:Message ID="MessageBox" runat="server" />
                <p>Office <asp:TextBox ID="txtOfficeName" runat="server" />
                    Item <asp:TextBox ID="txtItem" runat="server" />
                    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                    <button id="lnkExport" runat="server" type="button" onserverclick="lnkExport_Click">Export</button></p>
                <div id="cardList" runat="server">
                    <asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdMasterView_PageIndexChanging" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
