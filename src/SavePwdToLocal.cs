/*
 * Saves one user's login record to the encrypted local file, replacing any earlier record for the
 * same employee. Save loads the stored rows into a shared static table, drops the match, adds a
 * new row and rewrites the file through EncryptTable.
 */
using System.IO;
using System.Collections.Generic;
using System.Data;
using Common.CommonTools.Pub;
using Common.DataType.Pub;
using Client.Pub.OfflineLogin;

namespace Offline_Login
{
    public class SavePwdToLocal
    {
        private static DataSet1.dtLocalDataTable dataTable = new DataSet1.dtLocalDataTable();

        public static void Save(UserInfo userInfo)
        {
            dataTable.Clear();
            // On first run there is no file, so the new row is written alone.
            if (System.IO.File.Exists(EncryptTable.localPath))//如果存在
            {
                DataTable dt = EncryptTable.ReadDataTableFromXml();
                foreach (DataRow dr in dt.Rows)
                {
                    dataTable.ImportRow(dr);
                }
            }
            string DECKey = "KEY_HERE";
            string DesEmployeeCode = EncryptDecrypt.DesEncrypt(userInfo.EmployeeCode.ToString(), DECKey);
            // The lookup compares encrypted codes, because the employeeCode column holds
            // DesEncrypt output rather than the plain code.
            string Filter = "employeeCode='" + DesEmployeeCode + "'";
            DataRow[] ObjRow = dataTable.Select(Filter);
            for (int i = 0; i < ObjRow.Length; i++)
            {
                DataSet1.dtLocalRow olr = (DataSet1.dtLocalRow)ObjRow[i];
                dataTable.Rows.Remove(olr);
                // The break means only the first matching row is removed.
                break;
            }
            dataTable.AcceptChanges();
            DataSet1.dtLocalRow ntr = dataTable.NewdtLocalRow();
            ntr.employeeCode = EncryptDecrypt.DesEncrypt(userInfo.EmployeeCode.ToString(), DECKey);
            // Code, mobile and email are encrypted field by field here, and then the whole table
            // is encrypted again when it is written.
            ntr.mobile = EncryptDecrypt.DesEncrypt(userInfo.Mobile, DECKey);
            ntr.email = EncryptDecrypt.DesEncrypt(userInfo.Email, DECKey);
            ntr.employeeName = userInfo.EmployeeName;
            ntr.employeePWD = userInfo.PassWord;
            ntr.PopedomString = userInfo.PopedomString;
            ntr.companyID = userInfo.FirstCompanyID.ToString();
            ntr.companyCode = userInfo.CompanyCode;
            ntr.companyName = userInfo.CompanyName;
            ntr.OTHER_COMPANY = userInfo.OTHER_COMPANY;
            ntr.DECKey = userInfo.DECKey;
            dataTable.Rows.Add(ntr);
            dataTable.AcceptChanges();
            EncryptTable.EncryptDataTable(dataTable);
            dataTable.Dispose();
        }
    }
}
