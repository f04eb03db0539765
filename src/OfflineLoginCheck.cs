using System;
using System.IO;
using System.Data;
using Common.CommonTools.Pub;
using Common.DataType.Pub;
using Client.Pub.OfflineLogin;

namespace Offline_Login
{
    public class OfflineLoginCheck
    {
        private static DataSet1.dtLocalDataTable dataTable = new DataSet1.dtLocalDataTable();
        public static UserInfo uifo = new UserInfo();

        /// <summary>
        /// 脱机登录密码校对
        /// </summary>
        public static int CheckPWD(string employeeCode, string employeePWD)
        {
            // Returns 2 when no cache file exists, 1 when no row matches, and 0 on a match, which
            // also fills uifo. The table is static, so it is cleared first to avoid piling up rows
            // from earlier calls.
            dataTable.Clear();
            if (System.IO.File.Exists(EncryptTable.localPath))
            {
                DataTable dt = EncryptTable.ReadDataTableFromXml();
                foreach (DataRow dr in dt.Rows)
                {
                    dataTable.ImportRow(dr);
                }
            }
            else
            {
                return 2;
            }
            string DECKey = "KEY_HERE";
            // SavePwdToLocal encrypts code, mobile and email with this same key, so the typed
            // value is compared in encrypted form and may equal any of the three.
            string DesEmployeeCode = EncryptDecrypt.DesEncrypt(employeeCode, DECKey);
            // Matches only if the saved PassWord holds the UserMd5 form.
            string DesEmployeePWD = EncryptDecrypt.UserMd5(employeePWD);
            string reval = "(employeeCode='" + DesEmployeeCode + "' or ";
            reval = reval + "mobile='" + DesEmployeeCode + "' or ";
            reval = reval + "email='" + DesEmployeeCode + "') and ";
            reval = reval + " employeePWD='" + DesEmployeePWD + "'";
            DataRow[] ObjRow = dataTable.Select(reval);
            for (int i = 0; i < ObjRow.Length; i++)
            {
                DataSet1.dtLocalRow olr = (DataSet1.dtLocalRow)ObjRow[i];
                // Only the first match fills uifo, and uifo keeps earlier values when nothing
                // matches. Convert.ToInt32 throws if the decrypted code is not numeric.
                uifo.EmployeeCode = Convert.ToInt32(EncryptDecrypt.DesDecrypt(olr.employeeCode, DECKey));
                uifo.Mobile = EncryptDecrypt.DesDecrypt(olr.mobile, DECKey);
                uifo.Email = EncryptDecrypt.DesDecrypt(olr.email, DECKey);
                uifo.EmployeeName = olr.employeeName;
                uifo.PassWord = olr.employeePWD;
                uifo.PopedomString = olr.PopedomString;
                uifo.FirstCompanyID = uifo.CompanyID = Convert.ToInt32(olr.companyID);
                uifo.CompanyCode = olr.companyCode;
                uifo.CompanyName = olr.companyName;
                uifo.OTHER_COMPANY = olr.OTHER_COMPANY;
                uifo.DECKey = olr.DECKey;

                break;
            }
            if (ObjRow.Length > 0)
                return 0;
            else
                return 1;

        }
    }
}
