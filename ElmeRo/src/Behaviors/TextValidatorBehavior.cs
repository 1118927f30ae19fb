using ElmeRo.Utility;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// Valid while the entry holds a name (ValidationRules.IsValidName).
    /// </summary>
    public class TextValidatorBehavior : ValidatorBehavior
    {
        protected override bool Validate(string text)
        {
            return ValidationRules.IsValidName(text);
        }
    }
}
