using System.Text.RegularExpressions;

namespace TorsaNix.Utils
{
    public static class EmailFormatValidator
    {
        //! One '@' between a non-empty local part and a dotted domain, no spaces
        private static readonly Regex _kEmail = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsValidEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && _kEmail.IsMatch(email);
        }
    }
}
