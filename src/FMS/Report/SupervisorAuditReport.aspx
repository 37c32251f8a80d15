<%@ Page Language="C#" AutoEventWireup="true" Inherits="FMS_Report_SupervisorAuditReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Supervisor Audit Report</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <h2><asp:Label ID="lblheader" runat="server" /></h2>
                <h3>Supervisor Audit Report</h3>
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
                        <asp:TemplateField HeaderText="1"><ItemTemplate><asp:LinkButton ID="lnk1" runat="server" Text='<%# Eval("1") %>' CommandArgument='<%# Eval("Designation") + "|1|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="2"><ItemTemplate><asp:LinkButton ID="lnk2" runat="server" Text='<%# Eval("2") %>' CommandArgument='<%# Eval("Designation") + "|2|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="3"><ItemTemplate><asp:LinkButton ID="lnk3" runat="server" Text='<%# Eval("3") %>' CommandArgument='<%# Eval("Designation") + "|3|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="4"><ItemTemplate><asp:LinkButton ID="lnk4" runat="server" Text='<%# Eval("4") %>' CommandArgument='<%# Eval("Designation") + "|4|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="5"><ItemTemplate><asp:LinkButton ID="lnk5" runat="server" Text='<%# Eval("5") %>' CommandArgument='<%# Eval("Designation") + "|5|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="6"><ItemTemplate><asp:LinkButton ID="lnk6" runat="server" Text='<%# Eval("6") %>' CommandArgument='<%# Eval("Designation") + "|6|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="7"><ItemTemplate><asp:LinkButton ID="lnk7" runat="server" Text='<%# Eval("7") %>' CommandArgument='<%# Eval("Designation") + "|7|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="8"><ItemTemplate><asp:LinkButton ID="lnk8" runat="server" Text='<%# Eval("8") %>' CommandArgument='<%# Eval("Designation") + "|8|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="9"><ItemTemplate><asp:LinkButton ID="lnk9" runat="server" Text='<%# Eval("9") %>' CommandArgument='<%# Eval("Designation") + "|9|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="10"><ItemTemplate><asp:LinkButton ID="lnk10" runat="server" Text='<%# Eval("10") %>' CommandArgument='<%# Eval("Designation") + "|10|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="11"><ItemTemplate><asp:LinkButton ID="lnk11" runat="server" Text='<%# Eval("11") %>' CommandArgument='<%# Eval("Designation") + "|11|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="12"><ItemTemplate><asp:LinkButton ID="lnk12" runat="server" Text='<%# Eval("12") %>' CommandArgument='<%# Eval("Designation") + "|12|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="13"><ItemTemplate><asp:LinkButton ID="lnk13" runat="server" Text='<%# Eval("13") %>' CommandArgument='<%# Eval("Designation") + "|13|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="14"><ItemTemplate><asp:LinkButton ID="lnk14" runat="server" Text='<%# Eval("14") %>' CommandArgument='<%# Eval("Designation") + "|14|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="15"><ItemTemplate><asp:LinkButton ID="lnk15" runat="server" Text='<%# Eval("15") %>' CommandArgument='<%# Eval("Designation") + "|15|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="16"><ItemTemplate><asp:LinkButton ID="lnk16" runat="server" Text='<%# Eval("16") %>' CommandArgument='<%# Eval("Designation") + "|16|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="17"><ItemTemplate><asp:LinkButton ID="lnk17" runat="server" Text='<%# Eval("17") %>' CommandArgument='<%# Eval("Designation") + "|17|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="18"><ItemTemplate><asp:LinkButton ID="lnk18" runat="server" Text='<%# Eval("18") %>' CommandArgument='<%# Eval("Designation") + "|18|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="19"><ItemTemplate><asp:LinkButton ID="lnk19" runat="server" Text='<%# Eval("19") %>' CommandArgument='<%# Eval("Designation") + "|19|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="20"><ItemTemplate><asp:LinkButton ID="lnk20" runat="server" Text='<%# Eval("20") %>' CommandArgument='<%# Eval("Designation") + "|20|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="21"><ItemTemplate><asp:LinkButton ID="lnk21" runat="server" Text='<%# Eval("21") %>' CommandArgument='<%# Eval("Designation") + "|21|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="22"><ItemTemplate><asp:LinkButton ID="lnk22" runat="server" Text='<%# Eval("22") %>' CommandArgument='<%# Eval("Designation") + "|22|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="23"><ItemTemplate><asp:LinkButton ID="lnk23" runat="server" Text='<%# Eval("23") %>' CommandArgument='<%# Eval("Designation") + "|23|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="24"><ItemTemplate><asp:LinkButton ID="lnk24" runat="server" Text='<%# Eval("24") %>' CommandArgument='<%# Eval("Designation") + "|24|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="25"><ItemTemplate><asp:LinkButton ID="lnk25" runat="server" Text='<%# Eval("25") %>' CommandArgument='<%# Eval("Designation") + "|25|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="26"><ItemTemplate><asp:LinkButton ID="lnk26" runat="server" Text='<%# Eval("26") %>' CommandArgument='<%# Eval("Designation") + "|26|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="27"><ItemTemplate><asp:LinkButton ID="lnk27" runat="server" Text='<%# Eval("27") %>' CommandArgument='<%# Eval("Designation") + "|27|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="28"><ItemTemplate><asp:LinkButton ID="lnk28" runat="server" Text='<%# Eval("28") %>' CommandArgument='<%# Eval("Designation") + "|28|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="29"><ItemTemplate><asp:LinkButton ID="lnk29" runat="server" Text='<%# Eval("29") %>' CommandArgument='<%# Eval("Designation") + "|29|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="30"><ItemTemplate><asp:LinkButton ID="lnk30" runat="server" Text='<%# Eval("30") %>' CommandArgument='<%# Eval("Designation") + "|30|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="31"><ItemTemplate><asp:LinkButton ID="lnk31" runat="server" Text='<%# Eval("31") %>' CommandArgument='<%# Eval("Designation") + "|31|" + Eval("Office") + "|" + Eval("Employee") %>' OnClick="lbtnSUPERVISORAUDIT_Click" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Panel ID="divDetail" runat="server">
                        <asp:GridView ID="grdSUPERVISORAUDIT" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdSUPERVISORAUDIT_PageIndexChanging" OnRowDataBound="grdSUPERVISORAUDIT_RowDataBound">
                            <Columns>
                                <asp:TemplateField HeaderText="Video">
                                    <ItemTemplate>
                                        <asp:LinkButton ID="lbtnVideo" runat="server" Text="Play" CommandArgument='<%# Eval("VideoPath") %>' OnClick="lbtnVideo_Click" />
                                        <asp:LinkButton ID="lbtnVideoPath" runat="server" Text="Open" CommandArgument='<%# Eval("VideoPath") %>' OnClick="lbtnVideoPath_Click" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Image">
                                    <ItemTemplate>
                                        <asp:LinkButton ID="lbtnImage" runat="server" Text="Show" CommandArgument='<%# Eval("ImagePath") %>' OnClick="lbtnImage_Click" />
                                        <asp:LinkButton ID="lbtnImagePath" runat="server" Text="Open" CommandArgument='<%# Eval("ImagePath") %>' OnClick="lbtnImagePath_Click" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <asp:Panel ID="pnl" runat="server" />
                    </asp:Panel>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
