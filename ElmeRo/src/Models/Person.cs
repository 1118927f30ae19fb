/*
 * Holds the names, email and signature shared by every person in a submission and raises
 * PropertyChanged through SetProperty, which fires only when a value really changes. FullName and
 * Signature are computed on each read, so the setters of their source fields raise those names
 * too. IsValid joins the protected name and email checks, which subclasses reuse.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ElmeRo.Annotations;
using ElmeRo.Utility;
using Xamarin.Forms;

namespace ElmeRo.Models
{
    /// <summary>
    /// What the applicant, the parent and the guarantor have in common: names, email and its
    /// confirmation, and the signature. Strings start empty so that a submission never posts a null.
    /// </summary>
    public abstract class Person : INotifyPropertyChanged
    {
        private string _firstName = "";
        private string _lastName = "";
        private string _email = "";
        private string _emailVerification = "";
        /// <summary>
        /// Starts null, so Signature stays null until signature bytes are set.
        /// </summary>
        private byte[] _signatureData;

        public event PropertyChangedEventHandler PropertyChanged;

        public string FirstName
        {
            get => _firstName;
            // FullName is raised only after a real change, so assigning the same name again
            // notifies nothing.
            set { if (SetProperty(ref _firstName, value)) OnPropertyChanged(nameof(FullName)); }
        }

        public string LastName
        {
            get => _lastName;
            set { if (SetProperty(ref _lastName, value)) OnPropertyChanged(nameof(FullName)); }
        }

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public string EmailVerification
        {
            get => _emailVerification;
            set => SetProperty(ref _emailVerification, value);
        }

        /// <summary>
        /// The PNG bytes of the signature; Signature is the image made from them.
        /// </summary>
        public byte[] SignatureData
        {
            get => _signatureData;
            // SetProperty compares arrays by reference, so editing the same array in place and
            // assigning it again raises no event.
            set { if (SetProperty(ref _signatureData, value)) OnPropertyChanged(nameof(Signature)); }
        }

        /// <summary>
        /// Each load gets a fresh MemoryStream starting at position zero, and the factory reads the
        /// field at load time rather than when the image was made.
        /// </summary>
        public ImageSource Signature => _signatureData == null ? null : ImageSource.FromStream(() => new MemoryStream(_signatureData));

        /// <summary>
        /// With the empty defaults this is a single space.
        /// </summary>
        public string FullName => $"{FirstName} {LastName}";

        public virtual bool IsValid()
        {
            return NamesAreValid() && EmailIsValid();
        }

        protected bool NamesAreValid()
        {
            return ValidationRules.IsValidName(FirstName) && ValidationRules.IsValidName(LastName);
        }

        protected bool EmailIsValid()
        {
            return ValidationRules.IsValidEmail(Email) && ValidationRules.IsEmailConfirmed(Email, EmailVerification);
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Object.Equals is null-safe and compares strings and nullable dates by value but
            // arrays by reference.
            if (Equals(field, value))
                return false;
            field = value;
            // propertyName is the calling property's name, filled in by CallerMemberName.
            OnPropertyChanged(propertyName);
            return true;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
