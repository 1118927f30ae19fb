/*
 * A guarantor is validated only by Person's name and email rule.
 */
namespace ElmeRo.Models
{
    public class Guarantor : Person
    {
    }
}
