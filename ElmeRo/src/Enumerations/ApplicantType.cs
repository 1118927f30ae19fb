namespace ElmeRo.Enumerations
{
    /// <summary>
    /// The names are stored as the applicant type selection ("Adult", ...), so renaming one
    /// breaks stored and compared values.
    /// </summary>
    public enum ApplicantType
    {
        Adult,
        Child,
        Infant,
        DependentAdult
    }
}
