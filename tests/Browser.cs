using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// The tests share one site and read its latest activity: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyStack.Tests
{
    // A user's browser on the running site (SITE_URL): it keeps its cookies and follows redirects
    public class Browser
    {
        public const string Password = "secret1";
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/")
        };

        public string Get(string path)
        {
            return Read(_client.GetAsync(path));
        }

        public string Post(string path, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return Read(_client.PostAsync(path, new FormUrlEncodedContent(form)));
        }

        // Registers a user of a new name, who stays logged on, and returns the stack page
        public string Register(out string name)
        {
            name = "user" + Guid.NewGuid().ToString("N").Substring(0, 10);
            return Post("Account/Register", "userName", name, "email", name + "@example.org",
                "password", Password, "confirmPassword", Password);
        }

        // The id in the first link of the page to that path, such as "Story/View"
        public static int IdOf(string page, string path)
        {
            return int.Parse(Regex.Match(page, "/" + path + "/(\\d+)").Groups[1].Value);
        }

        // The page's text without its markup, on one line
        public static string Text(string page)
        {
            return Regex.Replace(Regex.Replace(page, "<[^>]*>", ""), "\\s+", " ");
        }

        private static string Read(Task<HttpResponseMessage> request)
        {
            HttpResponseMessage response = request.Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
        }
    }
}
