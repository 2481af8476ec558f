/*
 * Holds one person's last name, first and middle name, and Medicaid identifier as plain string
 * properties, each backed by a field that starts as empty rather than null.
 */
namespace EDI
{
    public class Client
    {
        public string LastName
        {
            get { return lastName_; }
            set { lastName_ = value; }
        }
        string lastName_ = "";

        public string FirstMidName
        {
            get { return firstMidName_; }
            set { firstMidName_ = value; }
        }
        string firstMidName_ = "";

        public string Medicaid
        {
            get { return medicaid_; }
            set { medicaid_ = value; }
        }
        string medicaid_ = "";
    }
}
