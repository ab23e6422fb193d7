using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Admin_Panel.Tests
{
    public class TicketAccessPermissionsClientTests
    {
        const string Site = "http://127.0.0.1:8080/Admin/User/";
        static readonly HttpClient Http = new HttpClient();

        static async Task<string> Save(string brand_id, string access_to)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["brand_id"] = brand_id, ["access_to"] = access_to });
            return await (await Http.PostAsync(Site + "SaveTicketAccessPermission", form)).Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task PageListsTicksAndSavesInBrowser()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-background-networking");
            using (var driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options))
            {
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(30));
                driver.Navigate().GoToUrl(Site + "TicketAccessPermissions_Client");
                Assert.EndsWith("/Admin/DataMaster/Priority", driver.FindElement(By.LinkText("Priority")).GetAttribute("href"));
                wait.Until(d => d.FindElement(By.CssSelector(".select2-selection"))).Click();
                driver.FindElement(By.XPath("//li[text()='Acme Hosting']")).Click();
                driver.FindElement(By.Id("btnshow")).Click();
                var header = wait.Until(d => d.FindElement(By.Id("chkselectall")));
                var rows = driver.FindElements(By.CssSelector("#tblpermission tbody input"));
                Assert.Equal(new[] { true, false, false }, rows.Select(row => row.Selected));
                header.Click();
                Assert.All(rows, row => Assert.True(row.Selected));
                header.Click();
                Assert.All(rows, row => Assert.False(row.Selected));
                driver.FindElement(By.CssSelector("input[value='Save']")).Click();
                var alert = wait.Until(d => d.SwitchTo().Alert());
                Assert.Equal("Permission Saved Successfully.", alert.Text);
                alert.Accept();
            }
            Assert.DoesNotContain("\"Per\":1", await Http.GetStringAsync(Site + "GetTicketPermissionClient?brandid=1"));
        }

        [Fact]
        public async Task GetDataGivesPerAndSaveGrantsAndRevokesOnce()
        {
            Assert.Equal("[]", await Http.GetStringAsync(Site + "GetTicketPermissionClient?brandid=3"));
            for (var i = 0; i < 2; i++)
            {
                Assert.Equal("{}", await Save("2", "[{\"user_id\":\"4\",\"status\":\"0\"},{\"user_id\":\"5\",\"status\":\"1\"}]"));
                Assert.Equal("[{\"user_id\":4,\"user_name\":\"dave\",\"Per\":0},{\"user_id\":5,\"user_name\":\"erin\",\"Per\":1}]",
                    await Http.GetStringAsync(Site + "GetTicketPermissionClient?brandid=2"));
            }
        }

        [Fact]
        public async Task SaveOfBadAccessAnswersErrorMessage()
        {
            Assert.Contains("\"ErrorMessage\":", await Save("2", "not json"));
        }
    }
}
