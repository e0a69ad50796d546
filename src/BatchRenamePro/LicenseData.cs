/*
 * Holds an email and a license identifier as two settable strings.
 */
namespace BatchRenamePro
{
    public class LicenseData
    {
        public string email { get; set; }
        public string license_id { get; set; }
    }
}
