/*
 * Drives the running dashboard through Site as seeded employees and checks its cards, charts,
 * library grid and request grid against the seeded rows. E002 sees all three offices in the charts
 * and E003 only one. Some cases change the database with Site.Sql and put it back in a finally
 * block, because the later tests expect the seeded data.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class DashboardTests
{
    /// <summary>
    /// Signs in and then loads the dashboard in the same cookie session; the redirect from sign-in
    /// is not followed automatically, so the page is fetched explicitly.
    /// </summary>
    static Site Dashboard(string code, string password) => Site.SignIn(code, password).Get("/FMSManagement.aspx");

    // The plain text cells of a grid, joined by "|".
    static string Rows(Site site, string grid) =>
        string.Join("|", Regex.Matches(Regex.Match(site.Html, "id=\"" + grid + "\".*?</div>", RegexOptions.Singleline).Value, "<td>([^<]+)</td>")
            .Select(m => m.Groups[1].Value));

    /// <summary>
    /// Each row lists the cards expected in page order with their counts. A card left out is not
    /// shown for that employee, and E004's empty string means no card at all.
    /// </summary>
    [Theory]
    [InlineData("E002", "asha1", "divPendingPI=2 divPendingPO=1 divItemMinimumLevel=2 divVOC=2 divAudit=1 divSupervisorAudit=1 divVirtualAudit=1")]
    [InlineData("E001", "super1", "divPendingPO=1 divItemMinimumLevel=2 divVOC=2 divAudit=1 divSupervisorAudit=1 divVirtualAudit=1")]
    [InlineData("E003", "ravi1", "divPendingPO=0 divVOC=1 divSupervisorAudit=0")]
    [InlineData("E004", "meena1", "")]
    public void CardsShowByRoleWithTheirCounts(string code, string password, string cards)
    {
        var site = Dashboard(code, password);
        // Pairs each card div's id with the number inside its link.
        var shown = Regex.Matches(site.Html, "<div id=\"(div\\w+)\" class=\"card\">[^<]*<a[^>]*>(\\d+)</a>")
            .Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value);
        Assert.Equal(cards, string.Join(" ", shown));
        // Also checks that no error message was rendered, so a failing query cannot pass as a set
        // of hidden cards.
        Assert.DoesNotContain("class=\"message err\"", site.Html);
    }

    [Fact]
    public void CardRedirectsOnlyAboveZero()
    {
        // E002's VOC count of 2 redirects. E003's PendingPO is 0, so that post stays on the page
        // with status 200 and no Location.
        Assert.Equal("/FMS/VOCUpdate.aspx", Dashboard("E002", "asha1").Post("lbtnVOC").Location);
        var branch = Dashboard("E003", "ravi1").Post("lbtnPendingPO");
        Assert.Equal(200, (int)branch.Response.StatusCode);
        Assert.Null(branch.Location);
    }

    [Fact]
    public void ChartsShowTheEmployeesScope()
    {
        var head = Dashboard("E002", "asha1").Html;
        // Each label joins the count and the series name. For example, 3 offices, 2 of them with a
        // completed supervisor audit, give 1 pending.
        Assert.Contains("<tr><td>3 - Total Office</td><td>3</td></tr><tr><td>2 - Total Audit</td><td>2</td></tr><tr><td>1 - Pending Audit</td><td>1</td></tr>", head);
        Assert.Contains("<tr><td>Cleaning</td><td>3</td></tr><tr><td>Electrical</td><td>4.5</td></tr><tr><td>Plumbing</td><td>3.5</td></tr>", head);
        var branch = Dashboard("E003", "ravi1").Html;
        Assert.Contains("<tr><td>1 - Total Office</td><td>1</td></tr><tr><td>1 - Total Audit</td><td>1</td></tr><tr><td>0 - Pending Audit</td><td>0</td></tr>", branch);
        // For the branch employee the job-skill chart is not rendered at all, not merely left
        // empty.
        Assert.DoesNotContain("chartJobSkillAudit", branch);
    }

    [Fact]
    public void LibraryListsDocumentsByTypePaged()
    {
        // The text documents fill five rows on page 1; posting Page$2 as the grid's event argument
        // brings the sixth.
        var site = Dashboard("E003", "ravi1").Post("btnLibrary").Post("btnText");
        Assert.Equal("Housekeeping Handbook|Fire Safety Rules|Pantry Checklist|Waste Disposal Guide|Visitor Policy", Rows(site, "grdMasterView"));
        Assert.Equal("Pest Control Schedule", Rows(site.Post("grdMasterView", "__EVENTARGUMENT", "Page$2"), "grdMasterView"));
        Assert.Equal("Induction Video|Machine Cleaning", Rows(site.Post("btnVideo"), "grdMasterView"));
        // Moving every video to another type gives an empty result. The finally block moves them
        // back so that later tests still find the two videos.
        Site.Sql("UPDATE FMS_Library SET DocumentType = 'NONE' WHERE DocumentType = 'VIDEO'");
        try
        {
            site.Post("btnVideo");
            Assert.Contains("Record Not Found !", site.Html);
            Assert.DoesNotContain("grdMasterView", site.Html);
        }
        finally
        {
            Site.Sql("UPDATE FMS_Library SET DocumentType = 'VIDEO' WHERE DocumentType = 'NONE'");
        }
    }

    [Fact]
    public void TextDocumentOpens()
    {
        // ctl02 names the first data row of the grid.
        var site = Dashboard("E003", "ravi1").Post("btnLibrary").Post("btnText").Post("grdMasterView$ctl02$lbtnFilePath");
        Assert.EndsWith("/Library/Handbook.txt", site.Location);
        Assert.StartsWith("Housekeeping Handbook", site.Get(site.Location).Html);
    }

    [Fact]
    public void VideoPlaysInThePanel()
    {
        var site = Dashboard("E003", "ravi1").Post("btnLibrary").Post("btnVideo").Post("grdMasterView$ctl02$lbtnOpenfile");
        Assert.Matches("<div id=\"pnl\">\\s*<video src='http://[^/]+/Library/Induction.mp4'[^>]*type='video/mp4' controls />", site.Html);
        // Giving the same row a .docx file checks that a non-video opens in an iframe, with the
        // file's full URL passed as url=.
        Site.Sql("UPDATE FMS_Library SET DocumentFile = '~/Library/Induction.docx' WHERE LibraryID = 7");
        try
        {
            site.Post("btnVideo").Post("grdMasterView$ctl02$lbtnOpenfile");
            Assert.Matches("<div id=\"pnl\">\\s*<iframe src='[^']*url=http://[^/]+/Library/Induction.docx'[^>]*></iframe>", site.Html);
        }
        finally
        {
            Site.Sql("UPDATE FMS_Library SET DocumentFile = '~/Library/Induction.mp4' WHERE LibraryID = 7");
        }
    }

    [Fact]
    public void DocumentDownloadsAsAttachment()
    {
        var site = Dashboard("E003", "ravi1").Post("btnLibrary").Post("btnText").Post("grdMasterView$ctl02$lnkDownload");
        // The body is checked at both ends to show that the whole file is sent as the attachment,
        // not a page around it.
        Assert.Equal("attachment; filename=Handbook.txt", site.Response.Content.Headers.ContentDisposition.ToString());
        Assert.StartsWith("Housekeeping Handbook\nClean the floors", site.Html);
        Assert.EndsWith("Report spills at once.\n", site.Html);
    }

    [Fact]
    public void RequestsListPagedWithUpdateForItsEmployee()
    {
        // Only E002 gets the Update link. E003 gets none.
        Assert.DoesNotContain("lnkUpdate", Dashboard("E003", "ravi1").Html);
        var site = Dashboard("E002", "asha1");
        Assert.Contains("lnkUpdate", site.Html);
        // Cells alternate description and request date, oldest first. The third request lands
        // alone on page 2.
        Assert.StartsWith("Replace lobby lights|01-12-2026|Fix pantry tap", Rows(site, "grdRequest"));
        Assert.Equal("New dustbins for floor 2|06-12-2026", Rows(site.Post("grdRequest", "__EVENTARGUMENT", "Page$2"), "grdRequest"));
        try
        {
            // The dashboard is reloaded first so the post targets page 1's first row. Updating it
            // drops that request from the list.
            site.Get("/FMSManagement.aspx").Post("grdRequest$ctl02$lnkUpdate");
            Assert.StartsWith("Fix pantry tap", Rows(site.Get("/FMSManagement.aspx"), "grdRequest"));
        }
        finally
        {
            // Resets the flag so the request is listed again for later runs.
            Site.Sql("UPDATE FMS_FMSRequest SET IsUpdated = 0 WHERE FMSRequestID = 1");
        }
    }
}
