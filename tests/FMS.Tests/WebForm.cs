using System.Net;
using System.Text.RegularExpressions;

namespace FMS.Tests;

/// <summary>
/// Does with a Web Forms page what a browser does: GET, keep the session cookie, read the form's
/// hidden fields, inputs and selects, and POST a full postback that names a button, or the
/// __EVENTTARGET and __EVENTARGUMENT of a link, a grid page or an HtmlButton.
/// </summary>
public sealed class WebForm
{
    public static readonly string BaseUrl = (Environment.GetEnvironmentVariable("FMS_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');

    private readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
    private Uri url = new(BaseUrl);

    public HttpResponseMessage Response { get; private set; } = null!;
    public string Html { get; private set; } = "";

    /// <summary>Signs in with a company name, then opens the page.</summary>
    public static async Task<WebForm> SignedInAsync(string path)
    {
        var form = new WebForm();
        await form.GetAsync("/LogIn.aspx");
        await form.PostAsync("btnSignIn", ("txtCompanyName", "Acme Facilities"));
        await form.GetAsync(path);
        return form;
    }

    public Task GetAsync(string path)
    {
        url = new Uri(BaseUrl + path);
        return SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
    }

    /// <summary>Posts the form as a click on the submit button of that name.</summary>
    public Task PostAsync(string button, params (string Name, string Value)[] values)
    {
        return PostBackAsync(values, (button, "x"));
    }

    /// <summary>Posts the form as __doPostBack(target, argument) does.</summary>
    public Task PostEventAsync(string target, string argument = "", params (string Name, string Value)[] values)
    {
        return PostBackAsync(values, ("__EVENTTARGET", target), ("__EVENTARGUMENT", argument));
    }

    /// <summary>Posts the form as a click on the link with this client id.</summary>
    public Task ClickAsync(string linkId)
    {
        var href = Regex.Match(Html, $"<a id=\"{linkId}\"[^>]*href=\"javascript:__doPostBack\\(&#39;([^&]+)&#39;");
        Assert.True(href.Success, $"no enabled link {linkId}");
        return PostEventAsync(href.Groups[1].Value);
    }

    private async Task PostBackAsync((string Name, string Value)[] values, params (string Name, string Value)[] postBack)
    {
        var fields = Fields();
        foreach (var (name, value) in values.Concat(postBack))
        {
            fields[name] = value;
        }
        url = new Uri(url, WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value));
        await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
    }

    /// <summary>Sends the request; a redirect leaves the page as it was, as going back to it would.</summary>
    private async Task SendAsync(HttpRequestMessage request)
    {
        Response = await client.SendAsync(request);
        if ((int)Response.StatusCode / 100 != 3)
        {
            Html = await Response.Content.ReadAsStringAsync();
        }
    }

    /// <summary>The values a browser would post: enabled inputs and the selected option of each select.</summary>
    public Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            var attributes = Attributes(input.Groups[1].Value);
            if (attributes.ContainsKey("name") && !attributes.ContainsKey("disabled") && attributes.GetValueOrDefault("type") is not ("submit" or "button"))
            {
                fields[attributes["name"]] = attributes.GetValueOrDefault("value", "");
            }
        }
        foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var attributes = Attributes(select.Groups[1].Value);
            var options = Regex.Matches(select.Groups[2].Value, "<option ([^>]*)>").Select(option => Attributes(option.Groups[1].Value)).ToList();
            if (!attributes.ContainsKey("disabled") && options.Count > 0)
            {
                fields[attributes["name"]] = (options.FirstOrDefault(option => option.ContainsKey("selected")) ?? options[0])["value"];
            }
        }
        return fields;
    }

    public bool IsDisabled(string id)
    {
        return Regex.Match(Html, $"<[^>]* id=\"{id}\"[^>]*>").Value.Contains(" disabled=\"disabled\"");
    }

    /// <summary>The text of the page's message, empty when it shows none.</summary>
    public string Message => Text(Regex.Match(Html, "<span id=\"MessageBox\"[^>]*>(.*?)</span>").Groups[1].Value);

    /// <summary>The text of the cells of each data row of the grid with this id, pager left out.</summary>
    public List<string[]> Grid(string id)
    {
        var start = Html.IndexOf($"id=\"{id}\"", StringComparison.Ordinal);
        if (start < 0)
        {
            return new List<string[]>();
        }
        var table = Regex.Replace(Html[start..], "<td colspan=\"\\d+\"><table.*?</table>", "", RegexOptions.Singleline);
        table = table[..table.IndexOf("</table>", StringComparison.Ordinal)];
        return Regex.Matches(table, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline)
            .Select(row => Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(cell => Text(cell.Groups[1].Value)).ToArray())
            .Where(cells => cells.Length > 1)
            .ToList();
    }

    /// <summary>The pager arguments (Page$2, ...) that the grid with this id offers.</summary>
    public List<string> Pages(string id)
    {
        return Regex.Matches(Html, $"__doPostBack\\(&#39;{id}&#39;,&#39;(Page\\$\\d+)&#39;\\)").Select(match => match.Groups[1].Value).ToList();
    }

    private static Dictionary<string, string> Attributes(string tag)
    {
        return Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").ToDictionary(match => match.Groups[1].Value, match => WebUtility.HtmlDecode(match.Groups[2].Value));
    }

    private static string Text(string html)
    {
        return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();
    }
}
