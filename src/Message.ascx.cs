using System;
using System.Web.UI;

public partial class Message : System.Web.UI.UserControl
{
    public enum MessageType { err }

    /// <summary>
    /// Description : Shows the message with its type
    /// </summary>
    public void Show(MessageType type, string message)
    {
        this.divMessage.Attributes["class"] = "message " + type;
        this.lblMessage.Text = message;
        this.Visible = true;
    }
}
