using System;
using System.Text.RegularExpressions;

namespace ElmeRo.Utility
{
    /// <summary>
    /// The one place of each input rule: the validator behaviours mark the entries with these and
    /// the models' IsValid() gate the Next buttons with the same ones.
    /// </summary>
    public static class ValidationRules
    {
        private static readonly Regex NamePattern = new Regex(@"^\p{L}[\p{L} '\-.]*$");
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex RegistrationNumberPattern = new Regex(@"^[0-9]{10}$");

        /// <summary>
        /// Letters, spaces, hyphens, apostrophes and periods, starting with a letter.
        /// </summary>
        public static bool IsValidName(string name)
        {
            return name != null && NamePattern.IsMatch(name.Trim());
        }

        public static bool IsValidEmail(string email)
        {
            return email != null && EmailPattern.IsMatch(email);
        }

        public static bool IsEmailConfirmed(string email, string confirmation)
        {
            return !String.IsNullOrEmpty(confirmation) && confirmation.Equals(email);
        }

        /// <summary>
        /// A date must be chosen and may not be later than today.
        /// </summary>
        public static bool IsValidDateOfBirth(DateTime? dateOfBirth)
        {
            return dateOfBirth.HasValue && dateOfBirth.Value.Date <= DateTime.Today;
        }

        /// <summary>
        /// The registration number has exactly ten digits.
        /// </summary>
        public static bool IsValidRegistrationNumber(string number)
        {
            return number != null && RegistrationNumberPattern.IsMatch(number);
        }
    }
}
