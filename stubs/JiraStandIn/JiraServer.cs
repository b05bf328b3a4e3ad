// Stand-in for a Jira server, which can't be had here: a console program that serves on 127.0.0.1,
// at the port it is given, only the REST (version 2) endpoints that Server.Other_API.JiraAPI
// calls. It keeps the issues and attachments it receives in memory, keys each new issue with the
// next number of its project, serves its lists from jira-data.json beside it, and prints each issue
// it files and each attachment's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace JiraStandIn
{
    public class JiraServer
    {
        public class Issue
        {
            public string Key;
            public JObject Fields;
            public List<string> Attachments = new List<string>();
        }

        public readonly List<Issue> Issues = new List<Issue>();

        private readonly JObject data;
        private readonly HttpListener listener = new HttpListener();

        public JiraServer(string data_file)
        {
            data = JObject.Parse(File.ReadAllText(data_file));
        }

        public static void Main(string[] args)
        {
            JiraServer server = new JiraServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jira-data.json"));
            server.Start("http://127.0.0.1:" + args[0] + "/");
            Console.WriteLine("Jira stand-in on port " + args[0] + ". Enter stops it.");
            Console.ReadLine();
            server.Stop();
        }

        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 400, new JObject { ["errorMessages"] = new JArray(ex.Message) });
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            // Attachment posts are accepted without the X-Atlassian-Token: no-check header that
            // Jira demands, and user search ignores its query and lists every user, where Jira
            // filters by the name searched.
            Match attachments = Regex.Match(path, "^/rest/api/2/issue/([^/]+)/attachments$");
            if (context.Request.HttpMethod == "GET" && path == "/rest/api/2/issue/createmeta")
                Reply(context, 200, Create_meta());
            else if (context.Request.HttpMethod == "GET" && path == "/rest/api/2/user/search")
                Reply(context, 200, new JArray(data["Users"].Select(user => new JObject { ["name"] = user })));
            else if (context.Request.HttpMethod == "POST" && path == "/rest/api/2/issue")
                Reply(context, 201, Create_issue((JObject)JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["fields"]));
            else if (context.Request.HttpMethod == "POST" && attachments.Success)
                Reply(context, 200, Attach(attachments.Groups[1].Value, context.Request));
            else
                Reply(context, 404, new JObject { ["errorMessages"] = new JArray("No such endpoint") });
        }

        /// <summary>
        /// One project with one issue type whose fields are those of the data file, each with its
        /// allowed values.
        /// </summary>
        private JObject Create_meta()
        {
            JObject fields = new JObject();
            int number = 10000;
            foreach (JProperty field in ((JObject)data["Fields"]).Properties())
                fields["customfield_" + number++] = new JObject { ["name"] = field.Name, ["allowedValues"] = new JArray(field.Value.Select(value => new JObject { ["value"] = value })) };
            JObject issue_type = new JObject { ["name"] = data["Issue type"], ["fields"] = fields };
            return new JObject { ["projects"] = new JArray(new JObject { ["key"] = data["Project"], ["issuetypes"] = new JArray(issue_type) }) };
        }

        private JObject Create_issue(JObject fields)
        {
            string project = (string)fields["project"]["key"];
            // Only the summary is checked here; Jira also rejects a missing required field or a
            // value outside its allowed values, and reports field errors under errors, not
            // errorMessages.
            if ((string)fields["summary"] == null) throw new ArgumentException("summary is required");
            Issue issue;
            lock (Issues)
            {
                issue = new Issue { Key = project + "-" + (Issues.Count(filed => filed.Key.StartsWith(project + "-")) + 1), Fields = fields };
                Issues.Add(issue);
            }
            Console.WriteLine(issue.Key + " filed: " + fields.ToString(Newtonsoft.Json.Formatting.None));
            // Jira gives the id as a string and adds a self link; this stub gives a number and no
            // link.
            return new JObject { ["id"] = Issues.IndexOf(issue) + 10000, ["key"] = issue.Key };
        }

        /// <summary>
        /// Keeps the name of each file in the multipart body.
        /// </summary>
        private JArray Attach(string key, HttpListenerRequest request)
        {
            Issue issue = Issues.First(filed => filed.Key == key);
            string boundary = "--" + Regex.Match(request.ContentType, "boundary=\"?([^\";]+)").Groups[1].Value;
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            JArray files = new JArray();
            foreach (string part in Encoding.GetEncoding(28591).GetString(body.ToArray()).Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headers_end = part.IndexOf("\r\n\r\n");
                Match file_name = Regex.Match(headers_end < 0 ? "" : part.Substring(0, headers_end), "filename=\"?([^\";\r\n]+)");
                if (!file_name.Success) continue;
                // The content runs from the blank line to the line break before the next boundary.
                int size = part.Length - headers_end - 4 - 2;
                lock (Issues) issue.Attachments.Add(file_name.Groups[1].Value);
                Console.WriteLine(key + " attachment: " + file_name.Groups[1].Value + " (" + size + " bytes)");
                // Jira answers with fuller attachment records, such as id, author and content
                // link; here each file gets only its name and size.
                files.Add(new JObject { ["filename"] = file_name.Groups[1].Value, ["size"] = size });
            }
            return files;
        }

        private static void Reply(HttpListenerContext context, int status, JToken answer)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
