// Stands in for UserInfo of the maker's Common library, which can't be had: only the properties that Offline_Login uses.
namespace Common.DataType.Pub
{
    public class UserInfo
    {
        public int EmployeeCode { get; set; }
        public int FirstCompanyID { get; set; }
        public int CompanyID { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string EmployeeName { get; set; }
        public string PassWord { get; set; }
        public string PopedomString { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public string OTHER_COMPANY { get; set; }
        public string DECKey { get; set; }
    }
}
