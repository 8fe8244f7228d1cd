/*
 * Drives a dashboard page. On first load it reads role flags to show or hide count cards and
 * charts, fills the cards with pending counts for the session's office and employee, fetches chart
 * data, and binds the request grid. Fetched data sets are kept in ViewState. Paging handlers and
 * chart drawing then rebind from those copies on later requests, and the charts are redrawn
 * whenever their stored data exists. Library buttons load TEXT or VIDEO documents into a grid
 * whose row links download a file, redirect to it, or embed it in a panel. Count cards redirect to
 * their work pages only when their count is above zero, and an update link marks a request row as
 * updated and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using TellaVexLibrary;
using System.Data;

public partial class Dashboard_FMSManagement : System.Web.UI.Page
{
    #region "View State Declaration"

    /// <summary>
    /// ViewState keys, each read and written only through its matching property below, so a key and
    /// its property stay paired.
    /// </summary>
    const string kMasterID = "vsMasterID";
    const string kMasterDataSet = "vsMasterDataSet";
    const string kRequestDataSet = "vsRequestDataSet";
    const string kChartDS = "vsChartDS";
    const string kChartDSJobSkillAudit = "vsChartDSJobSkillAudit";
    const string kChartDataTableSupervisorAudit = "vsChartDataTableSupervisorAudit";

    /// <summary>
    /// Returns Guid.Empty when nothing is stored; otherwise it parses the stored value's string
    /// form back into a Guid.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
                return new Guid(ViewState[kMasterID].ToString()); return Guid.Empty;
        }
        set { ViewState[kMasterID] = value; }
    }
    /// <summary>
    /// Holds whichever set was loaded last: the dashboard counts on first load, then the TEXT or
    /// VIDEO library list after a library button click. grdMasterView paging rebinds from it.
    /// </summary>
    private System.Data.DataSet vsMasterDataSet
    {
        get { if (ViewState[kMasterDataSet] != null)return ViewState[kMasterDataSet] as System.Data.DataSet; return null; }
        set { ViewState[kMasterDataSet] = value; }
    }
    /// <summary>
    /// Request rows fetched by GetRequestData; grdRequest paging rebinds from this copy instead of
    /// querying again.
    /// </summary>
    private System.Data.DataSet vsRequestDataSet
    {
        get { if (ViewState[kRequestDataSet] != null)return ViewState[kRequestDataSet] as System.Data.DataSet; return null; }
        set { ViewState[kRequestDataSet] = value; }
    }
    private System.Data.DataSet vsChartDS
    {
        get { if (ViewState[kChartDS] != null)return ViewState[kChartDS] as System.Data.DataSet; return null; }
        set { ViewState[kChartDS] = value; }
    }
    /// <summary>
    /// Job skill audit chart data, set on first load; its presence is what makes Page_Load redraw
    /// chartJobSkillAudit on each request.
    /// </summary>
    private System.Data.DataSet vsChartDSJobSkillAudit
    {
        get { if (ViewState[kChartDSJobSkillAudit] != null)return ViewState[kChartDSJobSkillAudit] as System.Data.DataSet; return null; }
        set { ViewState[kChartDSJobSkillAudit] = value; }
    }
    /// <summary>
    /// Table whose column names become pie slice labels and whose first-row cells become slice
    /// values; its presence makes Page_Load redraw chartSupervisorAudit.
    /// </summary>
    private System.Data.DataTable vsChartDataTableSupervisorAudit
    {
        get { if (ViewState[kChartDataTableSupervisorAudit] != null)return ViewState[kChartDataTableSupervisorAudit] as System.Data.DataTable; return null; }
        set { ViewState[kChartDataTableSupervisorAudit] = value; }
    }
    #endregion

    /// <summary>
    /// Sets the page up on first load, then on every request redraws the charts from data saved in
    /// ViewState. Any exception is shown in full in the message box.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // Reset to hidden on every request before the event handlers run.
            this.MessageBox.Visible = false;
            if (!this.IsPostBack)
            {
                // BindTag must run before BindDashboard, because BindDashboard can hide
                // divPendingPI again for users who are not the configured PI approver. The reverse
                // order would let the role flag show that card again.
                BindTag();
                BindDashboard();
                // The document list and the TEXT and VIDEO buttons stay hidden until the library
                // button is clicked.
                this.cardList.Visible = false;
                this.btnText.Visible = false;
                this.btnVideo.Visible = false;
                // These calls only fetch chart data into ViewState; the drawing happens below.
                BindChartSupervisorAuditGraph();
                BindChartJobSkillAuditWise();
                GetRequestData();
            }

            // Runs on every request, first load included, using the data kept in ViewState. It is
            // skipped when the fetch returned null or threw, because the property is then never
            // set.
            if (this.vsChartDataTableSupervisorAudit != null)
            {
                BindSupervisorAuditGraph();
            }
            if (this.vsChartDSJobSkillAudit != null)
            {
                BindChartJobSkillAuditGraph();
            }

        }
        catch (Exception ex)
        {
            // ex.ToString() includes the stack trace, unlike the ex.Message used in several other
            // handlers.
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    #region GetDashboard

    /// <summary>
    /// Description : In this function find all pending data
    /// </summary>
    private void BindDashboard()
    {
        try
        {
            // Counts for the session's office and employee, stored in vsMasterDataSet until a
            // library button overwrites it.
            this.vsMasterDataSet = InformationManager.GetDashboard(SessionManager.OfficeID, SessionManager.EmployeeID);

            // A null set, no tables or no rows skips every assignment below, so the card labels
            // keep the text they already have.
            if (this.vsMasterDataSet != null && this.vsMasterDataSet.Tables.Count > 0 && this.vsMasterDataSet.Tables[0].Rows.Count > 0)
            {

                // Every count is read from the first row of the first table as text, and later
                // parsed again by the click handlers.
                string pendingPI = this.vsMasterDataSet.Tables[0].Rows[0]["PendingPI"].ToString();
                string pendingPO = this.vsMasterDataSet.Tables[0].Rows[0]["PendingPO"].ToString();
                string ItemMinimumLevel = this.vsMasterDataSet.Tables[0].Rows[0]["ItemMinimumLevel"].ToString();
                string VOC = this.vsMasterDataSet.Tables[0].Rows[0]["VOC"].ToString();
                string Audit = this.vsMasterDataSet.Tables[0].Rows[0]["Audit"].ToString();
                string SupervisorAudit = this.vsMasterDataSet.Tables[0].Rows[0]["SupervisorAudit"].ToString();
                string VirtualAudit = this.vsMasterDataSet.Tables[0].Rows[0]["VirtualAudit"].ToString();

                string PIApprovalEmpCode = string.Empty;
                // The PIApprovalEmpCode app setting is used only when present and non-empty.
                if (System.Configuration.ConfigurationManager.AppSettings["PIApprovalEmpCode"] != null && !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["PIApprovalEmpCode"]))
                {
                    PIApprovalEmpCode = System.Configuration.ConfigurationManager.AppSettings["PIApprovalEmpCode"];
                }

                // The pending PI count is shown only to the employee whose code equals the
                // configured approver code. Everyone else gets 0 and a hidden card, so
                // lbtnPendingPI_Click never redirects for them.
                if (SessionManager.EmployeeCode == PIApprovalEmpCode)
                {
                    this.lbtnPendingPI.Text = pendingPI;
                }
                else
                {
                    this.lbtnPendingPI.Text = "0";
                    this.divPendingPI.Visible = false;
                }

                // The remaining counts are shown as returned; their cards' visibility was already
                // set by BindTag.
                this.lbtnPendingPO.Text = pendingPO;
                this.lbtnItemMinimumLevel.Text = ItemMinimumLevel;
                this.lbtnVOC.Text = VOC;
                this.lbtnAudit.Text = Audit;
                this.lbtnSupervisorAudit.Text = SupervisorAudit;
                this.lbtnVirtualAudit.Text = VirtualAudit;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }
    #endregion

    #region bindTags
    /// <summary>
    /// This function binds all tag
    /// </summary>
    private void BindTag()
    {
        try
        {
            // An employee name equal to SUPER USER after ToUpper sees every card and chart; for
            // example, "Super User" matches. All other employees get visibility from their role
            // flags.
            if (SessionManager.EmployeeName.ToUpper() != "SUPER USER")
            {
                // Role flags for the current employee; only the first row of the first table is
                // read.
                DataSet ds = InformationManager.GetRoleWiseTag(SessionManager.EmployeeID);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    // Each flag column's text is turned into a bool by
                    // GenericConversion.ConvertToBoolean; the Audit card's flag comes from the
                    // FMSAudit column.
                    bool PendingPI = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["PendingPI"].ToString());
                    bool PendingPO = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["PendingPO"].ToString());
                    bool ItemMinimumLevel = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["ItemMinimumLevel"].ToString());
                    bool VOC = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["VOC"].ToString());
                    bool Audit = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["FMSAudit"].ToString());
                    bool SupervisorAudit = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["SupervisorAudit"].ToString());
                    bool VirtualAudit = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["VirtualAudit"].ToString());
                    bool SupervisorAuditChart = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["SupervisorAuditChart"].ToString());
                    bool JobSkillAuditChart = GenericConversion.ConvertToBoolean(ds.Tables[0].Rows[0]["JobSkillAuditChart"].ToString());

                    #region /*card visible*/

                    // Each card and chart container ends up visible exactly when its flag is true.
                    if (PendingPI == true)
                    {
                        this.divPendingPI.Visible = PendingPI;
                    }
                    else
                    {
                        this.divPendingPI.Visible = PendingPI;
                    }

                    if (PendingPO == true)
                    {
                        this.divPendingPO.Visible = PendingPO;
                    }
                    else
                    {
                        this.divPendingPO.Visible = PendingPO;
                    }

                    if (ItemMinimumLevel == true)
                    {
                        this.divItemMinimumLevel.Visible = ItemMinimumLevel;
                    }
                    else
                    {
                        this.divItemMinimumLevel.Visible = ItemMinimumLevel;
                    }

                    if (VOC == true)
                    {
                        this.divVOC.Visible = VOC;
                    }
                    else
                    {
                        this.divVOC.Visible = VOC;
                    }

                    if (Audit == true)
                    {
                        this.divAudit.Visible = Audit;
                    }
                    else
                    {
                        this.divAudit.Visible = Audit;
                    }

                    if (SupervisorAudit == true)
                    {
                        this.divSupervisorAudit.Visible = SupervisorAudit;
                    }
                    else
                    {
                        this.divSupervisorAudit.Visible = SupervisorAudit;
                    }

                    if (VirtualAudit == true)
                    {
                        this.divVirtualAudit.Visible = VirtualAudit;
                    }
                    else
                    {
                        this.divVirtualAudit.Visible = VirtualAudit;
                    }
                    if (SupervisorAuditChart == true)
                    {
                        this.divSupervisorAuditChart.Visible = SupervisorAuditChart;
                    }
                    else
                    {
                        this.divSupervisorAuditChart.Visible = SupervisorAuditChart;
                    }
                    if (JobSkillAuditChart == true)
                    {
                        this.divJobSkillAuditChart.Visible = JobSkillAuditChart;
                    }
                    else
                    {
                        this.divJobSkillAuditChart.Visible = JobSkillAuditChart;
                    }
                    #endregion
                }
                else
                {
                    // With no role row for this employee, every card and chart is hidden.
                    this.divVisible(false);
                }
            }
            else
            {
                // SUPER USER branch: every card and chart is shown.
                this.divVisible(true);
            }

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }
    #endregion

    #region GetData

    /// <summary>
    /// This function get library data
    /// </summary>
    /// <param name="DocumentType"></param>
    private void GetData(string DocumentType)
    {
        try
        {
            // Loads library documents of the given type into vsMasterDataSet without binding any
            // grid.
            this.vsMasterDataSet = InformationManager.GetFMSLibraryDataTypeWise(DocumentType);
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }

    /// <summary>
    /// This function get request data
    /// </summary>
    private void GetRequestData()
    {
        try
        {
            // Called on first load and after each update, so the grid and the stored copy used for
            // paging reflect the latest IsUpdated values.
            this.vsRequestDataSet = InformationManager.GetFMSRequest();
            if (this.vsRequestDataSet != null && this.vsRequestDataSet.Tables.Count > 0 && this.vsRequestDataSet.Tables[0].Rows.Count > 0)
            {
                this.grdRequest.DataSource = this.vsRequestDataSet;
                this.grdRequest.DataBind();
            }
            else
            {
                // Binding a null source clears any rows left from an earlier bind.
                this.grdRequest.DataSource = null;
                this.grdRequest.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }
    #endregion

    /// <summary>
    /// This function used for set card visibility True or false
    /// </summary>
    /// <param name="flag"></param>
    private void divVisible(bool flag)
    {
        // Sets all nine containers at once: BindTag passes false when no role row exists and true
        // for SUPER USER.
        this.divPendingPI.Visible = flag;
        this.divPendingPO.Visible = flag;
        this.divItemMinimumLevel.Visible = flag;
        this.divVOC.Visible = flag;
        this.divAudit.Visible = flag;
        this.divSupervisorAudit.Visible = flag;
        this.divVirtualAudit.Visible = flag;
        this.divSupervisorAuditChart.Visible = flag;
        this.divJobSkillAuditChart.Visible = flag;
    }

    #region ButtonClick

    /// <summary>
    /// This function call when Library card was clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnLibrary_ServerClick(object sender, EventArgs e)
    {
        try
        {
            // Swaps the library button for the two type buttons; no data is loaded until one of
            // them is clicked.
            this.btnLibrary.Visible = false;
            this.btnText.Visible = true;
            this.btnVideo.Visible = true;
            
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// This function return Document Type is TEXT
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnText_ServerClick(object sender, EventArgs e)
    {
        try
        {
            // Overwrites vsMasterDataSet, so the dashboard counts stored there on first load are
            // replaced by the TEXT list, and grdMasterView paging pages this list.
            this.vsMasterDataSet = InformationManager.GetFMSLibraryDataTypeWise("TEXT");
            if (this.vsMasterDataSet != null && this.vsMasterDataSet.Tables.Count > 0 && this.vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                this.grdMasterView.DataSource = this.vsMasterDataSet;
                this.grdMasterView.DataBind();
                this.cardList.Visible = true;
            }
            else
            {
                // With no rows, the list card is hidden and a not-found message is shown in the
                // error style.
                this.grdMasterView.DataSource = null;
                this.grdMasterView.DataBind();
                this.cardList.Visible = false;
                MessageBox.Show(Message.MessageType.err, "Record Not Found !");
            }

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// This function return Document Type is VIDEO
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnVideo_ServerClick(object sender, EventArgs e)
    {
        try
        {
            // Same flow as btnText_ServerClick, but for VIDEO documents.
            this.vsMasterDataSet = InformationManager.GetFMSLibraryDataTypeWise("VIDEO");
            if (this.vsMasterDataSet != null && this.vsMasterDataSet.Tables.Count > 0 && this.vsMasterDataSet.Tables[0].Rows.Count > 0)
            {
                this.grdMasterView.DataSource = this.vsMasterDataSet;
                this.grdMasterView.DataBind();
                this.cardList.Visible = true;
            }
            else
            {
                this.grdMasterView.DataSource = null;
                this.grdMasterView.DataBind();
                this.cardList.Visible = false;
                MessageBox.Show(Message.MessageType.err, "Record Not Found !");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
    #endregion

    #region GridView Container

    /// <summary>
    /// This function call on page index was change
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Rebinds from the stored set so paging needs no new query; for example, NewPageIndex
            // 2 shows the third page. If nothing is stored, the page index is left unchanged.
            if (this.vsMasterDataSet != null)
            {
                this.grdMasterView.PageIndex = e.NewPageIndex;
                this.grdMasterView.DataSource = this.vsMasterDataSet;
                this.grdMasterView.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }

    /// <summary>
    /// This function call when data was binding in row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void grdMasterView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        
    }
    #endregion

    /// <summary>
    /// This function call when download button was clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkDownload_Click(object sender, EventArgs e)
    {
        try
        {
            // CommandArgument holds an app-relative path, which Server.MapPath turns into a disk
            // path; the whole file is read into memory before any byte is sent.
            LinkButton lnkDocumentFile = sender as LinkButton;
            string documentFile = lnkDocumentFile.CommandArgument;
            byte[] document = File.ReadAllBytes(Server.MapPath(documentFile));
            // Clears buffered page output so that only the file bytes go into the response.
            Response.Clear();
            Response.ContentType = "application/octet-stream";
            // The attachment disposition makes the browser save the file rather than display it,
            // and the filename is the last path segment; for example, ~/Docs/a.pdf is offered as
            // a.pdf.
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(documentFile));
            Response.BinaryWrite(document);
            // Throws ThreadAbortException, which is caught separately below so it is not reported
            // in the message box.
            Response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.End ends the request here, after the file is sent
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// This function call when FilePath was clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtnFilePath_Click(object sender, EventArgs e)
    {
        try
        {

            LinkButton lbtnDocumentFile = sender as LinkButton;
            string documentFile = lbtnDocumentFile.CommandArgument;
            // Authority gives the host plus any non-default port, so the link points back at the
            // server handling this request.
            string serverIP = HttpContext.Current.Request.Url.Authority;
            // Drops the first character of the stored path; for example, ~/Docs/a.pdf becomes
            // /Docs/a.pdf, which is then appended to the host.
            string documentPath = documentFile.Remove(0, 1);
            // The scheme is fixed to http regardless of how the current request arrived.
            string filePath = "http://" + serverIP + documentPath;

            if (!string.IsNullOrEmpty(filePath))
            {
                Response.Redirect(filePath);
            }

           
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// This function call when Video was clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lbtnOpenfile_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lbtnDocumentFile = sender as LinkButton;
            // Builds the same http URL as lbtnFilePath_Click, but embeds the file in pnl instead
            // of redirecting.
            string documentFile = lbtnDocumentFile.CommandArgument;
            string serverIP = HttpContext.Current.Request.Url.Authority;
            string documentPath = documentFile.Remove(0, 1);
            string filePath = "http://" + serverIP + documentPath;
            if (!string.IsNullOrEmpty(filePath))
            {
                // The URL's extension picks the markup. Matching is case-sensitive, so a name
                // ending in .MP4 matches no branch and an empty Literal is added.
                string contentType = Path.GetExtension(filePath);
                // Encoded so that characters such as ' or & in the path are written as entities
                // inside the single-quoted src attribute.
                string srcAttribute = HttpUtility.HtmlAttributeEncode(filePath);
                System.Web.UI.WebControls.Literal video = new System.Web.UI.WebControls.Literal();
                // Each video extension gets a video tag with the same 320 by 240 size and
                // controls; only the type attribute differs.
                if (contentType == ".mp4")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/mp4' controls />";                 
                }
                else if (contentType == ".flv")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/x-flv' controls />";                  
                }
                else if (contentType == ".avi")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/x-msvideo' controls />";                  
                }
                else if (contentType == ".mov")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/quicktime' controls />";                  
                }
                else if (contentType == ".mkv")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/mkv' controls />";                    
                }
                else if (contentType == ".swf")
                {
                    video.Text = "<video src='" + srcAttribute + "' width='320' height='240'  type='video/application/x-shockwave-flash' controls />";                    
                }
                else if (contentType == ".doc" || contentType == ".docx")
                {
                    // Word documents are shown in an iframe through an external viewer page that
                    // receives the file's full URL as a query value, with the whole viewer URL
                    // attribute-encoded.
                    video.Text = "<iframe src='" + HttpUtility.HtmlAttributeEncode("https://docs.google.com/gview?embedded=true&url=" + filePath) + "' width='100%' height='100%' frameborder='0'></iframe>";
                }

                // Each click adds a new Literal to the panel. Dynamically added controls are not
                // recreated on later postbacks, so the player disappears after the next one.
                pnl.Controls.Add(video);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// Redirects to the purchase entry page only when the card's count, parsed from its label text,
    /// is above zero; a count of 0 keeps the user on this page.
    /// </summary>
    protected void lbtnPendingPO_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnPendingPO.Text) > 0)
            {
                Response.Redirect("../FMS/PurchaseEntry.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
    /// <summary>
    /// For non-approvers BindDashboard sets this label to 0, so for them the click never redirects.
    /// </summary>
    protected void lbtnPendingPI_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnPendingPI.Text) > 0)
            {
                Response.Redirect("../FMS/PendingPI.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
   
    /// <summary>
    /// Same count-gated redirect, to the VOC update page.
    /// </summary>
    protected void lnkVOC_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnVOC.Text) > 0)
            {
                Response.Redirect("../FMS/VOCUpdate.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// Same count-gated redirect, to the item inventory report.
    /// </summary>
    protected void lbtnItemMinimumLevel_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnItemMinimumLevel.Text) > 0)
            {
                Response.Redirect("../FMS_Report/ItemInventory.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }

    /// <summary>
    /// Same count-gated redirect, to the audit page.
    /// </summary>
    protected void lbtnAudit_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnAudit.Text) > 0)
            {
                Response.Redirect("../FMS/FMSAudit.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
    /// <summary>
    /// Same count-gated redirect, to the supervisor audit page.
    /// </summary>
    protected void lbtnSupervisorAudit_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnSupervisorAudit.Text) > 0)
            {
                Response.Redirect("../FMS/SupervisorAudit.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
    /// <summary>
    /// Same count-gated redirect, to the virtual audit page.
    /// </summary>
    protected void lbtnVirtualAudit_Click(object sender, EventArgs e)
    {
        try
        {
            if (GenericConversion.ConvertToInt32(this.lbtnVirtualAudit.Text) > 0)
            {
                Response.Redirect("../FMS/VirtualAudit.aspx");
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }
    }
   
    /// <summary>
    /// Only fetches data, filtered by the session's office, employee and head-office flag. The
    /// table is stored in ViewState and drawn by BindSupervisorAuditGraph from Page_Load.
    /// </summary>
    private void BindChartSupervisorAuditGraph()
    {
        try
        {

            this.vsChartDataTableSupervisorAudit = InformationManager.GetDashboard_SupervisorAuditGraph(SessionManager.OfficeID, SessionManager.EmployeeID, SessionManager.IsHeadOffice);
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.ToString());
        }

    }
    

    /// <summary>
    /// Turns the first row of the stored table into a 3D pie with one slice per column. For
    /// example, columns Total Office, Total Audit and Pending Audit holding 12, 9 and 3 give three
    /// slices in blue, green and red. A table with no rows throws at Rows[0], and the error goes to
    /// the message box.
    /// </summary>
    private void BindSupervisorAuditGraph()
    {
        try
        {
            // x holds the column names and y their first-row values, indexed alike so that
            // DataBindXY pairs them by position.
            string[] x = new string[this.vsChartDataTableSupervisorAudit.Columns.Count];
            int[] y = new int[this.vsChartDataTableSupervisorAudit.Columns.Count];

            for (int j = 0; j < this.vsChartDataTableSupervisorAudit.Columns.Count; j++)
            {
                x[j] = this.vsChartDataTableSupervisorAudit.Columns[j].ColumnName;
                y[j] = GenericConversion.ConvertToInt32(this.vsChartDataTableSupervisorAudit.Rows[0][j].ToString());
            }


            this.chartSupervisorAudit.ImageStorageMode = System.Web.UI.DataVisualization.Charting.ImageStorageMode.UseHttpHandler;

            // The int array is wrapped as a single Y-value set, giving each point exactly one Y
            // value.
            this.chartSupervisorAudit.Series[0].Points.DataBindXY(x, new System.Collections.IEnumerable[] { y });

            this.chartSupervisorAudit.Series[0].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Pie;
            // Draws slice labels outside the pie, with connector lines, so they do not overlap
            // small slices.
            this.chartSupervisorAudit.Series[0]["PieLabelStyle"] = "Outside";
            this.chartSupervisorAudit.ChartAreas[0].Area3DStyle.Enable3D = true;

            this.chartSupervisorAudit.ChartAreas[0].Area3DStyle.Inclination = 10;  // degree of tilt 

            //*****************Chart Coloring & Label Name and Value Assign************************ 
            foreach (System.Web.UI.DataVisualization.Charting.Series series in this.chartSupervisorAudit.Series)
            {
                foreach (System.Web.UI.DataVisualization.Charting.DataPoint point in series.Points)
                {
                    // Only these three labels get fixed colors; any other column keeps the color
                    // the chart assigns.
                    switch (point.AxisLabel)
                    {
                        case "Total Office":
                            point.Color = System.Drawing.Color.Blue;
                            break;
                        case "Total Audit":
                            point.Color = System.Drawing.Color.SpringGreen;
                            break;
                        case "Pending Audit":
                            point.Color = System.Drawing.Color.Red;
                            break;
                    }
                    // The {0:0} format rounds the Y value to a whole number; for example, 3 with
                    // Pending Audit reads "3 - Pending Audit".
                    point.Label = string.Format("{0:0} - {1}", point.YValues[0], point.AxisLabel);
                }

            }




            this.chartSupervisorAudit.ChartAreas["ChartArea1"].AxisX.LabelAutoFitStyle = System.Web.UI.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            this.chartSupervisorAudit.ChartAreas["ChartArea1"].AxisX.IsLabelAutoFit = true;

            // Width is the screen width reported by the browser capability data minus 140 pixels;
            // for example, 1366 gives 1226.
            this.chartSupervisorAudit.Width = (Request.Browser.ScreenPixelsWidth * 2 / 2) - 140;

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }


    /// <summary>
    /// Only fetches data, with the same session filters as the supervisor chart;
    /// BindChartJobSkillAuditGraph draws it from Page_Load.
    /// </summary>
    private void BindChartJobSkillAuditWise()
    {
        try
        {
           
            this.vsChartDSJobSkillAudit = InformationManager.GetDashboard_JobSkillAuditGraph(SessionManager.OfficeID, SessionManager.EmployeeID, SessionManager.IsHeadOffice);
           

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }


    }
    /// <summary>
    /// Adds one bar per row, with Category on the X axis and Rating parsed as a decimal on Y.
    /// Points are appended on each call, and Page_Load calls it once per request.
    /// </summary>
    private void BindChartJobSkillAuditGraph()
    {
        try
        {
            
            for (int i = 0; i < this.vsChartDSJobSkillAudit.Tables[0].Rows.Count; i++)
            {
                this.chartJobSkillAudit.Series["Audit"].Points.AddXY(this.vsChartDSJobSkillAudit.Tables[0].Rows[i]["Category"].ToString(), GenericConversion.ConvertToDecimal(this.vsChartDSJobSkillAudit.Tables[0].Rows[i]["Rating"].ToString()));

            }

            // PixelPointWidth fixes each bar at 12 pixels wide however many categories there are.
            this.chartJobSkillAudit.Series["Audit"]["PixelPointWidth"] = "12";
            this.chartJobSkillAudit.ImageStorageMode = System.Web.UI.DataVisualization.Charting.ImageStorageMode.UseHttpHandler;
            // A -50 degree slant leaves room for long category names under the bars.
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.LabelStyle.Angle = -50;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.TitleFont = new System.Drawing.Font("Verdana", 8, System.Drawing.FontStyle.Bold);
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisY.TitleFont = new System.Drawing.Font("Verdana", 8, System.Drawing.FontStyle.Bold);
            // Minimum 0 and interval 1 put a label under every category instead of letting the
            // chart skip some.
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.Minimum = 0;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.Interval = 1;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.LabelAutoFitStyle = System.Web.UI.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.IsLabelAutoFit = true;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = true;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.MajorGrid.LineColor =
            System.Drawing.ColorTranslator.FromHtml("#e5e5e5");
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = true;
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisY.MajorGrid.LineColor =
            System.Drawing.ColorTranslator.FromHtml("#e5e5e5");
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.LabelStyle.Font =
                new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisY.LabelStyle.Font =
            new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisY.Title = "Rating";
            this.chartJobSkillAudit.ChartAreas["ChartArea1"].AxisX.Title = "Category";
            // Uses the same screen-based width as the pie chart, but 200 pixels narrower; for
            // example, 1366 gives 1166.
            this.chartJobSkillAudit.Width = (Request.Browser.ScreenPixelsWidth * 2 / 2) - 200;

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }


    /// <summary>
    /// Pages the stored request set without querying again; GetRequestData refreshes that set after
    /// each update.
    /// </summary>
    protected void grdRequest_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
           
            if (this.vsRequestDataSet != null)
            {
                this.grdRequest.PageIndex = e.NewPageIndex;
                this.grdRequest.DataSource = this.vsRequestDataSet;
                this.grdRequest.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }

    /// <summary>
    /// Shows cell 1 only when the session's employee code equals the RequestUpdate app setting. The
    /// rule applies to header, data and footer rows alike so the column stays aligned.
    /// </summary>
    protected void grdRequest_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Pager rows are skipped because their single spanning cell has no index 1.
            if (e.Row.RowType == DataControlRowType.Pager)
            {
                return;
            }
            // If the RequestUpdate setting is missing, ToString throws and the error is shown
            // instead.
            if (SessionManager.EmployeeCode == System.Configuration.ConfigurationManager.AppSettings["RequestUpdate"].ToString())
            {
                e.Row.Cells[1].Visible = true;
            }
            else
            {
                e.Row.Cells[1].Visible = false;
            }
        }
        catch (Exception ex)
        {

            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }

    /// <summary>
    /// Loads the FMS_FMSRequest row whose FMSRequestID equals the link's CommandArgument, sets
    /// IsUpdated to true and saves it. It then reloads the grid so the change shows and
    /// vsRequestDataSet stays current for paging.
    /// </summary>
    protected void lnkUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lnkUpdate = sender as LinkButton;
            System.Data.DataRow dr = InformationManager.GetDataRow("FMS_FMSRequest", "FMSRequestID", lnkUpdate.CommandArgument);
            // The key column is set again from CommandArgument before the row is passed to
            // TransactionManager.Update.
            dr["FMSRequestID"] = lnkUpdate.CommandArgument;
            dr["IsUpdated"] = true;
            TransactionManager.Update(dr, "FMS_FMSRequest");
            GetRequestData();
        }
        catch (Exception ex)
        {

            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }
}
