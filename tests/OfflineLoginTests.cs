/*
 * xUnit tests that run the offline login end to end against a file in a fresh temp folder. They
 * save users through SavePwdToLocal with MD5-hashed passwords, check logins with CheckPWD and read
 * the user back from OfflineLoginCheck.uifo, and they also write a table straight through
 * EncryptTable to see it read back without plain values on disk. All of them share the static
 * EncryptTable.localPath, which the constructor repoints before each test.
 */
using System.Data;
using System.IO;
using System.Text;
using Common.CommonTools.Pub;
using Common.DataType.Pub;
using Offline_Login;
using Xunit;

namespace Tests
{
    public class OfflineLoginTests
    {
        public OfflineLoginTests()
        {
            // xUnit makes a new instance per test, so each test gets its own random folder and
            // starts with no saved file.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            EncryptTable.localPath = Path.Combine(folder, "Client.Pub.ALROZO.xml");
        }

        private static void Save(int employeeCode, string password)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.EmployeeCode = employeeCode;
            userInfo.Mobile = "1380000000" + employeeCode;
            userInfo.Email = "user" + employeeCode + "@example.com";
            userInfo.EmployeeName = "User " + employeeCode;
            userInfo.PassWord = EncryptDecrypt.UserMd5(password);
            // Only FirstCompanyID is set (35 for code 5), yet the first test expects
            // uifo.CompanyID to be 35 after login.
            userInfo.FirstCompanyID = 30 + employeeCode;
            userInfo.CompanyName = "Company " + employeeCode;
            SavePwdToLocal.Save(userInfo);
        }

        [Fact]
        public void SavedUserLogsInByCodeMobileOrEmail()
        {
            // With no file yet saved, CheckPWD returns 2.
            Assert.Equal(2, OfflineLoginCheck.CheckPWD("5", "secret"));
            Save(5, "secret");
            Save(6, "other");
            foreach (string login in new string[] { "5", "13800000005", "user5@example.com" })
            {
                Assert.Equal(0, OfflineLoginCheck.CheckPWD(login, "secret"));
                Assert.Equal(5, OfflineLoginCheck.uifo.EmployeeCode);
                Assert.Equal("User 5", OfflineLoginCheck.uifo.EmployeeName);
                Assert.Equal(35, OfflineLoginCheck.uifo.CompanyID);
                Assert.Equal("Company 5", OfflineLoginCheck.uifo.CompanyName);
            }
            // The password of user 6 does not open user 5, giving 1.
            Assert.Equal(1, OfflineLoginCheck.CheckPWD("5", "other"));
        }

        [Fact]
        public void SaveAgainReplacesTheUsersPassword()
        {
            Save(6, "a1");
            Assert.Equal(0, OfflineLoginCheck.CheckPWD("6", "a1"));
            Save(6, "a2");
            Assert.Equal(1, OfflineLoginCheck.CheckPWD("6", "a1"));
            Assert.Equal(0, OfflineLoginCheck.CheckPWD("6", "a2"));
            Assert.Equal(1, EncryptTable.ReadDataTableFromXml().Rows.Count);
        }

        [Fact]
        public void EncryptedTableReadsBackAndHidesItsValues()
        {
            DataTable table = new DataTable("t");
            table.Columns.Add("name");
            table.Columns.Add("value");
            table.Rows.Add("alpha", "plaintext-one");
            table.Rows.Add("beta", "plaintext-two");
            EncryptTable.EncryptDataTable(table);

            DataTable read = EncryptTable.ReadDataTableFromXml();
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("alpha", read.Rows[0]["name"]);
            Assert.Equal("plaintext-two", read.Rows[1]["value"]);
            Assert.DoesNotContain("plaintext", Encoding.UTF8.GetString(File.ReadAllBytes(EncryptTable.localPath)));
        }
    }
}
