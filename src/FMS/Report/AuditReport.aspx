<%@ Page Language="C#" AutoEventWireup="true" Inherits="FMS_Report_AuditReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Audit Report</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="uppnlForAll" runat="server">
            <Triggers>
                <asp:PostBackTrigger ControlID="lnkExport" />
            </Triggers>
            <ContentTemplate>
                <h2><asp:Label ID="lblheader" runat="server" /></h2>
                <h3>Audit Report</h3>
                <cf:Message ID="MessageBox" runat="server" />
                <p>Report of <asp:DropDownList ID="ddlReportOf" runat="server">
                        <asp:ListItem>FMS AUDIT</asp:ListItem>
                        <asp:ListItem>SUPERVISOR AUDIT</asp:ListItem>
                        <asp:ListItem>VIRTUAL AUDIT</asp:ListItem>
                        <asp:ListItem>JOB SKILL AUDIT OF WORK</asp:ListItem>
                        <asp:ListItem>JOB SKILL AUDIT OF BEHAVIOUR</asp:ListItem>
                    </asp:DropDownList>
                    Office <asp:TextBox ID="txtOfficeName" runat="server" />
                    From <asp:TextBox ID="txtFromDate" runat="server" placeholder="dd/MM/yyyy" />
                    To <asp:TextBox ID="txtToDate" runat="server" placeholder="dd/MM/yyyy" />
                    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
                    <button id="lnkExport" runat="server" type="button" onserverclick="lnkExport_Click">Export</button></p>
                <div id="cardList" runat="server">
                    <asp:GridView ID="grdMasterView" runat="server" AllowPaging="true" PageSize="10"
                        OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowDataBound="grdMasterView_RowDataBound">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:LinkButton ID="lnkView" runat="server" Text="View" CommandArgument='<%# Eval("AuditID") %>' OnClick="lnkView_Click" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Panel ID="divDetail" runat="server">
                        <asp:Panel ID="pnlFMSAUDIT" runat="server">
                            <asp:GridView ID="grdFMSAUDIT" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdFMSAUDIT_PageIndexChanging" OnRowDataBound="grdFMSAUDIT_RowDataBound">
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
                        </asp:Panel>
                        <asp:Panel ID="pnlSUPERVISORAUDIT" runat="server">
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
                        </asp:Panel>
                        <asp:Panel ID="pnlVIRTUALAUDIT" runat="server">
                            <asp:GridView ID="grdVIRTUALAUDIT" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdVIRTUALAUDIT_PageIndexChanging" OnRowDataBound="grdVIRTUALAUDIT_RowDataBound">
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
                        </asp:Panel>
                        <asp:GridView ID="grdJOBSKILLAUDIT" runat="server" AllowPaging="true" PageSize="10" OnPageIndexChanging="grdJOBSKILLAUDIT_PageIndexChanging" OnRowDataBound="grdJOBSKILLAUDIT_RowDataBound">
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
