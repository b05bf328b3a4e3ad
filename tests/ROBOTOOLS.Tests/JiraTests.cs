using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using JiraStandIn;
using Server.Other_API;
using Xunit;

namespace ROBOTOOLS.Tests
{
    /// <summary>
    /// JiraAPI against the Jira stand-in, started at the address that this project's settings
    /// name.
    /// </summary>
    public class JiraTests : IDisposable
    {
        /// <summary>
        /// xUnit builds this class anew for every test, so each test gets a fresh server with no
        /// issues filed.
        /// </summary>
        private readonly JiraServer server = new JiraServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jira-data.json"));

        public JiraTests()
        {
            // The settings address becomes an HttpListener prefix, so it must end with a slash;
            // Dispose stops the listener, which frees the port for the next test.
            server.Start(ConfigurationManager.AppSettings["Jira_base_address"]);
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void The_four_lists_come_from_the_server()
        {
            Assert.Equal(new[] { "Robot", "Charging station", "Robotools" }, JiraAPI.Get_project_type_list());
            Assert.Equal(new[] { "1.0", "1.1", "2.0" }, JiraAPI.Get_detect_list());
            Assert.Equal(new[] { "R&D", "Service", "Production" }, JiraAPI.Get_department_list());
            Assert.Equal(new[] { "technician", "developer", "tester" }, JiraAPI.Get_users_list());
        }

        [Fact]
        public async System.Threading.Tasks.Task Create_jira_issue_files_the_fields_and_both_photos()
        {
            List<string> photos = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                // A unique temp name keeps runs apart, and the last byte makes the two files
                // differ.
                photos.Add(Path.Combine(Path.GetTempPath(), "Display_photo_" + i + "_" + Guid.NewGuid().ToString("N")));
                File.WriteAllBytes(photos[i], new byte[] { 1, 2, 3, (byte)i });
            }

            string answer = await JiraAPI.Create_jira_issue("RBMFR", "Defect (R&D)", "Wheel stuck", "Robot", "Service", "technician", "1.1", "Left wheel does not turn", photos);

            JiraServer.Issue issue = Assert.Single(server.Issues);
            Assert.Contains("\"RBMFR-1\"", answer);
            Assert.Equal("RBMFR-1", issue.Key);
            Assert.Equal("Wheel stuck", (string)issue.Fields["summary"]);
            Assert.Equal("Left wheel does not turn", (string)issue.Fields["description"]);
            Assert.Equal("Defect (R&D)", (string)issue.Fields["issuetype"]["name"]);
            Assert.Equal("technician", (string)issue.Fields["assignee"]["name"]);
            Assert.Equal("Robot", (string)issue.Fields["customfield_10000"]["value"]);
            Assert.Equal("1.1", (string)issue.Fields["customfield_10001"]["value"]);
            Assert.Equal("Service", (string)issue.Fields["customfield_10002"]["value"]);
            Assert.Equal(new[] { Path.GetFileName(photos[0]), Path.GetFileName(photos[1]) }, issue.Attachments);
        }

        [Fact]
        public void A_list_from_a_server_that_cannot_be_reached_is_empty()
        {
            string address = JiraAPI.Jira_base_address;
            JiraAPI.Jira_base_address = "http://127.0.0.1:1/";
            try
            {
                Assert.Empty(JiraAPI.Get_users_list());
            }
            finally
            {
                JiraAPI.Jira_base_address = address;
            }
        }
    }
}
