/*
 * Command-line front end to the offline login: "save" fills a UserInfo from nine arguments, stores
 * it through SavePwdToLocal and prints the local file path, while "check" passes a login and
 * password to OfflineLoginCheck.CheckPWD, prints its code and, on 0, prints the user that CheckPWD
 * left in OfflineLoginCheck.uifo.
 */
using System;
using Common.CommonTools.Pub;
using Common.DataType.Pub;
using Offline_Login;

namespace Example
{
    /// <summary>
    /// A client's login screen: save CODE MOBILE EMAIL NAME PASSWORD COMPANYID COMPANYCODE COMPANYNAME, or check LOGIN PASSWORD
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 9 && args[0] == "save")
            {
                UserInfo userInfo = new UserInfo();
                // Convert.ToInt32 throws FormatException for a non-numeric code or company id, so
                // bad "save" input ends in an exception, not the usage text.
                userInfo.EmployeeCode = Convert.ToInt32(args[1]);
                userInfo.Mobile = args[2];
                userInfo.Email = args[3];
                userInfo.EmployeeName = args[4];
                // Only the MD5 hex of the password is stored, while "check" is given the plain
                // password.
                userInfo.PassWord = EncryptDecrypt.UserMd5(args[5]);
                userInfo.FirstCompanyID = userInfo.CompanyID = Convert.ToInt32(args[6]);
                userInfo.CompanyCode = args[7];
                userInfo.CompanyName = args[8];
                userInfo.PopedomString = userInfo.OTHER_COMPANY = userInfo.DECKey = "";
                SavePwdToLocal.Save(userInfo);
                Console.WriteLine(EncryptTable.localPath);
                return 0;
            }
            if (args.Length == 3 && args[0] == "check")
            {
                int result = OfflineLoginCheck.CheckPWD(args[1], args[2]);
                Console.WriteLine(result);
                if (result == 0)
                {
                    UserInfo uifo = OfflineLoginCheck.uifo;
                    Console.WriteLine("{0} {1} {2} {3} company {4} {5} {6}", uifo.EmployeeCode, uifo.Mobile, uifo.Email, uifo.EmployeeName, uifo.CompanyID, uifo.CompanyCode, uifo.CompanyName);
                }
                // Returns 0 whatever CheckPWD gave, so the outcome shows only in the printed
                // number.
                return 0;
            }
            Console.WriteLine("usage: Example save CODE MOBILE EMAIL NAME PASSWORD COMPANYID COMPANYCODE COMPANYNAME");
            Console.WriteLine("       Example check LOGIN PASSWORD");
            return 1;
        }
    }
}
