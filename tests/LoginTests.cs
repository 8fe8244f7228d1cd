/*
 * Signs in through the real login page. The right password must redirect to the dashboard, and a
 * wrong one must stay on the page with the error message.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void RightPasswordOpensTheDashboard()
    {
        var site = Site.SignIn("E002", "asha1");
        Assert.Equal("/FMSManagement.aspx", site.Location);
    }

    [Fact]
    public void WrongPasswordStaysWithItsMessage()
    {
        var site = Site.SignIn("E002", "wrong");
        Assert.Null(site.Location);
        Assert.Contains("Invalid employee code or password !", site.Html);
    }
}
