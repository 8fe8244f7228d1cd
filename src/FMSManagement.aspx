<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FMSManagement.aspx.cs" Inherits="Dashboard_FMSManagement" %>
<%@ Register Src="~/Message.ascx" TagPrefix="uc" TagName="Message" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>FMS Management</title></head>
<body>
    <form id="form1" runat="server">
        <uc:Message ID="MessageBox" runat="server" />
        <h1>FMS Management</h1>
        <div id="divPendingPI" runat="server" class="card">Pending PI <asp:LinkButton ID="lbtnPendingPI" runat="server" OnClick="lbtnPendingPI_Click" /></div>
        <div id="divPendingPO" runat="server" class="card">Pending PO <asp:LinkButton ID="lbtnPendingPO" runat="server" OnClick="lbtnPendingPO_Click" /></div>
        <div id="divItemMinimumLevel" runat="server" class="card">Item Minimum Level <asp:LinkButton ID="lbtnItemMinimumLevel" runat="server" OnClick="lbtnItemMinimumLevel_Click" /></div>
        <div id="divVOC" runat="server" class="card">VOC <asp:LinkButton ID="lbtnVOC" runat="server" OnClick="lnkVOC_Click" /></div>
        <div id="divAudit" runat="server" class="card">FMS Audit <asp:LinkButton ID="lbtnAudit" runat="server" OnClick="lbtnAudit_Click" /></div>
        <div id="divSupervisorAudit" runat="server" class="card">Supervisor Audit <asp:LinkButton ID="lbtnSupervisorAudit" runat="server" OnClick="lbtnSupervisorAudit_Click" /></div>
        <div id="divVirtualAudit" runat="server" class="card">Virtual Audit <asp:LinkButton ID="lbtnVirtualAudit" runat="server" OnClick="lbtnVirtualAudit_Click" /></div>

        <div id="divSupervisorAuditChart" runat="server">
            <h2>Supervisor Audit</h2>
            <asp:Chart ID="chartSupervisorAudit" runat="server">
                <Series><asp:Series Name="Series1" /></Series>
                <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
            </asp:Chart>
        </div>
        <div id="divJobSkillAuditChart" runat="server">
            <h2>Job Skill Audit</h2>
            <asp:Chart ID="chartJobSkillAudit" runat="server">
                <Series><asp:Series Name="Audit" /></Series>
                <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
            </asp:Chart>
        </div>

        <button id="btnLibrary" runat="server" onserverclick="btnLibrary_ServerClick">Library</button>
        <button id="btnText" runat="server" onserverclick="btnText_ServerClick">Text</button>
        <button id="btnVideo" runat="server" onserverclick="btnVideo_ServerClick">Video</button>
        <div id="cardList" runat="server">
            <asp:GridView ID="grdMasterView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
                OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowDataBound="grdMasterView_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="Title" HeaderText="Title" />
                    <asp:TemplateField HeaderText="Document">
                        <ItemTemplate>
                            <asp:LinkButton ID="lbtnFilePath" runat="server" Text="Open" CommandArgument='<%# Eval("DocumentFile") %>'
                                Visible='<%# Eval("DocumentType").ToString() == "TEXT" %>' OnClick="lbtnFilePath_Click" />
                            <asp:LinkButton ID="lbtnOpenfile" runat="server" Text="Play" CommandArgument='<%# Eval("DocumentFile") %>'
                                Visible='<%# Eval("DocumentType").ToString() == "VIDEO" %>' OnClick="lbtnOpenfile_Click" />
                            <asp:LinkButton ID="lnkDownload" runat="server" Text="Download" CommandArgument='<%# Eval("DocumentFile") %>' OnClick="lnkDownload_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
        <asp:Panel ID="pnl" runat="server" />

        <h2>FMS Requests</h2>
        <asp:GridView ID="grdRequest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
            OnPageIndexChanging="grdRequest_PageIndexChanging" OnRowDataBound="grdRequest_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Request" HeaderText="Request" />
                <asp:TemplateField HeaderText="Update">
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkUpdate" runat="server" Text="Update" CommandArgument='<%# Eval("FMSRequestID") %>' OnClick="lnkUpdate_Click" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="RequestDate" HeaderText="Date" DataFormatString="{0:dd-MM-yyyy}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
