/*
 * Typed DataSet for the local user file: dtLocalDataTable builds a table named dtLocal with eleven
 * string columns, and its row class dtLocalRow exposes each column as a string property that is
 * read and written through the row's name indexer. The table's NewRowFromBuilder override is what
 * lets NewRow hand back dtLocalRow objects, which NewdtLocalRow then casts.
 */
namespace Client.Pub.OfflineLogin
{
    using System.Data;

    /// <summary>
    /// The local file's typed DataSet: the table dtLocal, one row a user
    /// </summary>
    public class DataSet1 : DataSet
    {
        public class dtLocalDataTable : DataTable
        {
            public dtLocalDataTable() : base("dtLocal")
            {
                // Every column is typed string, so numeric fields such as employeeCode and
                // companyID are held as text and must be converted by whoever fills or reads them.
                foreach (string name in new string[] { "employeeCode", "mobile", "email", "employeeName", "employeePWD", "PopedomString", "companyID", "companyCode", "companyName", "OTHER_COMPANY", "DECKey" })
                {
                    Columns.Add(name, typeof(string));
                }
            }

            public dtLocalRow NewdtLocalRow()
            {
                // The cast holds only because NewRowFromBuilder below builds a dtLocalRow, and the
                // new row stays detached until it is added to Rows.
                return (dtLocalRow)NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new dtLocalRow(builder);
            }
        }

        public class dtLocalRow : DataRow
        {
            /// <summary>
            /// Internal, so rows come only from the table through NewRow or NewdtLocalRow.
            /// </summary>
            internal dtLocalRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string employeeCode
            {
                // A column never set holds DBNull, which "as string" turns into null instead of
                // throwing an invalid cast, and the other properties read the same way.
                get { return this["employeeCode"] as string; }
                set { this["employeeCode"] = value; }
            }

            public string mobile
            {
                get { return this["mobile"] as string; }
                set { this["mobile"] = value; }
            }

            public string email
            {
                get { return this["email"] as string; }
                set { this["email"] = value; }
            }

            public string employeeName
            {
                get { return this["employeeName"] as string; }
                set { this["employeeName"] = value; }
            }

            public string employeePWD
            {
                get { return this["employeePWD"] as string; }
                set { this["employeePWD"] = value; }
            }

            public string PopedomString
            {
                get { return this["PopedomString"] as string; }
                set { this["PopedomString"] = value; }
            }

            public string companyID
            {
                get { return this["companyID"] as string; }
                set { this["companyID"] = value; }
            }

            public string companyCode
            {
                get { return this["companyCode"] as string; }
                set { this["companyCode"] = value; }
            }

            public string companyName
            {
                get { return this["companyName"] as string; }
                set { this["companyName"] = value; }
            }

            public string OTHER_COMPANY
            {
                get { return this["OTHER_COMPANY"] as string; }
                set { this["OTHER_COMPANY"] = value; }
            }

            public string DECKey
            {
                get { return this["DECKey"] as string; }
                set { this["DECKey"] = value; }
            }
        }
    }
}
