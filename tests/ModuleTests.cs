/*
 * Opens each module page without signing in and expects status 200 and that module's heading.
 */
using Xunit;

public class ModuleTests
{
    [Theory]
    [InlineData("/AdminManagement.aspx", "Admin Management")]
    [InlineData("/ExpenseManagement.aspx", "Expense Management")]
    public void ModulePageOpens(string page, string heading)
    {
        var site = new Site().Get(page);
        Assert.Equal(200, (int)site.Response.StatusCode);
        Assert.Contains("<h1>" + heading + "</h1>", site.Html);
    }
}
