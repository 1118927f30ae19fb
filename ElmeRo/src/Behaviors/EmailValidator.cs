/*
 * Sets the base's IsValid from ValidationRules.IsValidEmail each time the entry's text changes.
 */
using ElmeRo.Utility;

namespace ElmeRo.Behaviors
{
    public class EmailValidator : ValidatorBehavior
    {
        protected override bool Validate(string text)
        {
            return ValidationRules.IsValidEmail(text);
        }
    }
}
