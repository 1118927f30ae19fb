/*
 * Adds the registration number, birth date, applicant type and photos to the shared Person fields,
 * each setter raising change notifications through SetProperty. IsValid always checks names,
 * number and birth date, and adds the email check only for adults.
 */
using System;
using ElmeRo.Utility;
using Xamarin.Forms;

namespace ElmeRo.Models
{
    public class Applicant : Person
    {
        private string _irsNumber = "";
        private DateTime? _dateOfBirth;
        private string _applicantType = "";
        private ImageSource _photo;
        private ImageSource _thumbnailPhoto;

        public string IRSNumber
        {
            get => _irsNumber;
            set => SetProperty(ref _irsNumber, value);
        }

        public DateTime? DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }

        /// <summary>
        /// The name of an ApplicantType value; only an adult gives an email.
        /// </summary>
        public string ApplicantType
        {
            get => _applicantType;
            set => SetProperty(ref _applicantType, value);
        }

        public ImageSource Photo
        {
            get => _photo;
            set => SetProperty(ref _photo, value);
        }

        public ImageSource ThumbnailPhoto
        {
            get => _thumbnailPhoto;
            set => SetProperty(ref _thumbnailPhoto, value);
        }

        public override bool IsValid()
        {
            // The type is compared by ordinal equality with the enum name "Adult", so any other
            // value, including the empty default or "adult", skips the email check.
            return NamesAreValid()
                && ValidationRules.IsValidRegistrationNumber(IRSNumber)
                && ValidationRules.IsValidDateOfBirth(DateOfBirth)
                && (!ApplicantType.Equals(Enumerations.ApplicantType.Adult.ToString("G")) || EmailIsValid());
        }
    }
}
