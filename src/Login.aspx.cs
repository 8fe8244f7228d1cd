/*
 * Signs an employee in. It looks up the employee row by trimmed code and compares the stored
 * password with the typed one. It then loads the employee's office, fills SessionManager and sends
 * the browser to FMSManagement.aspx. Any exception on the way is shown as an error message on the
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TellaVexLibrary;

public partial class Dashboard_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Hidden on every load so that a message from an earlier postback does not stay on screen;
        // Show makes it visible again.
        this.MessageBox.Visible = false;
    }

    #region ButtonClick

    /// <summary>
    /// This function signs the employee in and opens the FMS dashboard
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {
            DataRow employee = InformationManager.GetDataRow("Employee", "EmployeeCode", this.txtEmployeeCode.Text.Trim());
            // The code is trimmed but the password is compared exactly. An unknown code and a
            // wrong password give the same message.
            if (employee == null || employee["Password"].ToString() != this.txtPassword.Text)
            {
                MessageBox.Show(Message.MessageType.err, "Invalid employee code or password !");
                return;
            }
            DataRow office = InformationManager.GetDataRow("Office", "OfficeID", employee["OfficeID"].ToString());
            // ConvertToInt32 gives 0 for text that is not a number, so a bad ID is stored as 0
            // instead of throwing.
            SessionManager.EmployeeID = GenericConversion.ConvertToInt32(employee["EmployeeID"].ToString());
            SessionManager.EmployeeCode = employee["EmployeeCode"].ToString();
            SessionManager.EmployeeName = employee["EmployeeName"].ToString();
            SessionManager.OfficeID = GenericConversion.ConvertToInt32(employee["OfficeID"].ToString());
            // A missing office row makes the employee a non-head-office user instead of throwing.
            SessionManager.IsHeadOffice = office != null && GenericConversion.ConvertToBoolean(office["IsHeadOffice"].ToString());
            // Passing false does not end the response at once, so the 302 goes out without an
            // abort exception reaching the catch below.
            Response.Redirect("FMSManagement.aspx", false);
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.err, ex.Message);
        }
    }
    #endregion
}
