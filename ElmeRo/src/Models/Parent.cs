namespace ElmeRo.Models
{
    /// <summary>
    /// The parent or guardian who signs for a child or a dependent adult.
    /// </summary>
    public class Parent : Person
    {
    }
}
