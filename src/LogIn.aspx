<%@ Page Language="C#" AutoEventWireup="true" Inherits="LogIn" %>
<%-- Stand-in for the sign-in page: a company name, kept in the session, then the reports. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Sign in</h2>
        <cf:Message ID="MessageBox" runat="server" />
        <p>Company name <asp:TextBox ID="txtCompanyName" runat="server" />
            <asp:Button ID="btnSignIn" runat="server" Text="Sign in" OnClick="btnSignIn_Click" /></p>
        <ul id="divReports" runat="server">
            <li><a href="FMS/Report/ItemInventory.aspx">Item Inventory</a></li>
            <li><a href="FMS/Report/ItemConsumption.aspx">Item Consumption</a></li>
            <li><a href="FMS/Report/PurchaseRegister.aspx">Purchase Register</a></li>
            <li><a href="FMS/Report/FMSAuditReport.aspx">FMS Audit Report</a></li>
            <li><a href="FMS/Report/JobSkillAuditReport.aspx">Job Skill Audit Report</a></li>
            <li><a href="FMS/Report/SupervisorAuditReport.aspx">Supervisor Audit Report</a></li>
            <li><a href="FMS/Report/AuditReport.aspx">Audit Report</a></li>
        </ul>
    </form>
</body>
</html>
