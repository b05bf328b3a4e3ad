/*
 * Talks to Jira over HTTP through one shared client that sends Basic credentials built from the
 * settings. Create_jira_issue reads the project's create metadata to learn the keys of the custom
 * fields, posts the issue, then uploads each file to it under the key in Jira's answer. The list
 * methods each fetch one address synchronously through Get_list, which turns any failure into a
 * logged empty list, while issue creation logs a failure and rethrows it. Get_fields flattens the
 * metadata into field properties that Get_allowed_values and Get_field_key search by display name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Server.Other_API
{
    /// <summary>
    /// The program's client of Jira's REST API (version 2). The address and the credentials come
    /// from the settings Jira_base_address, Jira_user and Jira_api_token. The lists are the allowed
    /// values of the fields "Project type", "Detected in version" and "Department" in Jira's create
    /// metadata, and the users that Jira finds.
    /// </summary>
    public static class JiraAPI
    {
        /// <summary>
        /// Address reads this on each call, so a later change redirects every request; the
        /// credentials are not read again.
        /// </summary>
        public static string Jira_base_address { get; set; } = ConfigurationManager.AppSettings["Jira_base_address"];

        /// <summary>
        /// Created once when the type initialises, so its Authorization header goes with every
        /// request and later changes to the credential settings have no effect.
        /// </summary>
        private static readonly HttpClient client = Create_client();

        private static HttpClient Create_client()
        {
            HttpClient http_client = new HttpClient();
            // Basic scheme: Base64 of the UTF-8 bytes of user, a colon, then the token.
            string credentials = ConfigurationManager.AppSettings["Jira_user"] + ":" + ConfigurationManager.AppSettings["Jira_api_token"];
            http_client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            return http_client;
        }

        private static Uri Address(string path)
        {
            // The path is resolved as a relative reference, so a base without a trailing slash
            // loses its last path segment; the base needs a closing slash to keep its whole path.
            return new Uri(new Uri(Jira_base_address), path);
        }

        /// <summary>
        /// Creates the issue, attaches each file to it and returns the server's answer to the
        /// creation.
        /// </summary>
        public static async Task<string> Create_jira_issue(string project_key, string issue_type, string summary, string project_type, string department, string user, string detected_in_version, string description, List<string> files)
        {
            try
            {
                // The request needs custom fields by key but callers give display names, and the
                // expanded metadata of this project maps one to the other.
                JObject meta = JObject.Parse(await client.GetStringAsync(Address("rest/api/2/issue/createmeta?projectKeys=" + Uri.EscapeDataString(project_key) + "&expand=projects.issuetypes.fields")));
                // Get_field_key throws when a name is absent from the metadata, which ends in the
                // catch below.
                JObject fields = new JObject
                {
                    ["project"] = new JObject { ["key"] = project_key },
                    ["issuetype"] = new JObject { ["name"] = issue_type },
                    ["summary"] = summary,
                    ["description"] = description,
                    ["assignee"] = new JObject { ["name"] = user },
                    [Get_field_key(meta, "Project type")] = new JObject { ["value"] = project_type },
                    [Get_field_key(meta, "Department")] = new JObject { ["value"] = department },
                    [Get_field_key(meta, "Detected in version")] = new JObject { ["value"] = detected_in_version }
                };
                HttpResponseMessage response = await client.PostAsync(Address("rest/api/2/issue"), new StringContent(new JObject { ["fields"] = fields }.ToString(), Encoding.UTF8, "application/json"));
                string answer = await response.Content.ReadAsStringAsync();
                // A non-success status throws to the catch, so the key is parsed only from a
                // successful answer.
                response.EnsureSuccessStatusCode();
                string key = (string)JObject.Parse(answer)["key"];
                // An upload failure throws after the issue already exists, so the caller gets the
                // exception and the issue keeps the files sent before it.
                foreach (string file in files)
                {
                    MultipartFormDataContent content = new MultipartFormDataContent();
                    // The file is read wholly into memory and sent as a form part named file under
                    // its own file name.
                    content.Add(new ByteArrayContent(File.ReadAllBytes(file)), "file", Path.GetFileName(file));
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Address("rest/api/2/issue/" + key + "/attachments")) { Content = content };
                    // Jira refuses attachment uploads without this header.
                    request.Headers.Add("X-Atlassian-Token", "no-check");
                    (await client.SendAsync(request)).EnsureSuccessStatusCode();
                }
                return answer;
            }
            catch (Exception ex)
            {
                Manager.Catch_exception(ex, "Create_jira_issue");
                throw;
            }
        }

        public static List<string> Get_project_type_list()
        {
            return Get_allowed_values("Project type");
        }

        public static List<string> Get_detect_list()
        {
            return Get_allowed_values("Detected in version");
        }

        public static List<string> Get_department_list()
        {
            return Get_allowed_values("Department");
        }

        public static List<string> Get_users_list()
        {
            return Get_list("rest/api/2/user/search?username=.", answer => JArray.Parse(answer).Select(user => (string)user["name"]));
        }

        private static List<string> Get_allowed_values(string field_name)
        {
            // Takes the values from every project and issue type; Distinct drops repeats when
            // several types share the field.
            return Get_list("rest/api/2/issue/createmeta?expand=projects.issuetypes.fields", answer => Get_fields(JObject.Parse(answer))
                .Where(field => (string)field.Value["name"] == field_name)
                .SelectMany(field => field.Value["allowedValues"]).Select(value => (string)value["value"]).Distinct());
        }

        /// <summary>
        /// Reads the list synchronously; a server that cannot be reached is logged and gives an
        /// empty list.
        /// </summary>
        private static List<string> Get_list(string path, Func<string, IEnumerable<string>> read_list)
        {
            try
            {
                // Blocks the calling thread; GetResult rethrows the request's own exception rather
                // than an AggregateException, and a parse error inside read_list lands in the same
                // catch.
                return read_list(client.GetStringAsync(Address(path)).GetAwaiter().GetResult()).ToList();
            }
            catch (Exception ex)
            {
                Manager.Catch_exception(ex, "JiraAPI.Get_list", 0, path);
                return new List<string>();
            }
        }

        private static IEnumerable<JProperty> Get_fields(JObject meta)
        {
            // Each property's name is the field's key, and its value holds the display name and
            // allowed values.
            return meta.SelectTokens("projects[*].issuetypes[*].fields").SelectMany(fields => ((JObject)fields).Properties());
        }

        private static string Get_field_key(JObject meta, string field_name)
        {
            return Get_fields(meta).First(field => (string)field.Value["name"] == field_name).Name;
        }
    }
}
