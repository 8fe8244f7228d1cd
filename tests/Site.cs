using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A browser session on the running site (SITE_URL): keeps the cookie and the last page, posts the form back.
public class Site
{
    static readonly string Root = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8181";
    readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Root), Timeout = TimeSpan.FromMinutes(3) };
    string path;
    public HttpResponseMessage Response;
    public string Html;

    public string Location => Response.Headers.Location?.ToString();

    // The sign-in page, filled in and sent.
    public static Site SignIn(string code, string password) =>
        new Site().Get("/Login.aspx").Post("", "txtEmployeeCode", code, "txtPassword", password, "btnLogin", "Sign in");

    public Site Get(string pagePath)
    {
        path = pagePath;
        return Read(new HttpRequestMessage(HttpMethod.Get, pagePath));
    }

    // Posts every hidden input of the last page, with __EVENTTARGET = target, and the given fields.
    public Site Post(string target, params string[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = "";
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i]] = fields[i + 1];
        return Read(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(form) });
    }

    // Changes the site's database directly (FMS_DB), to set up or undo a case.
    public static void Sql(string sql) =>
        Process.Start("sqlite3", new[] { Environment.GetEnvironmentVariable("FMS_DB"), sql }).WaitForExit();

    Site Read(HttpRequestMessage request)
    {
        Response = client.Send(request);
        Html = Response.Content.ReadAsStringAsync().Result;
        return this;
    }
}
