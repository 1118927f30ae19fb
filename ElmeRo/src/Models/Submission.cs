namespace ElmeRo.Models
{
    /// <summary>
    /// Everything sent in one application; the screens fill in the same instance.
    /// </summary>
    public class Submission
    {
        public Applicant ApplicantInfo { get; set; } = new Applicant();
        public Parent ParentInfo { get; set; } = new Parent();
        public Guarantor GuarantorInfo { get; set; } = new Guarantor();
    }
}
