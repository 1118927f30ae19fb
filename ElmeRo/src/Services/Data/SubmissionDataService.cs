/*
 * Packs the submission held in ApplicantSubmission into a multipart form and posts it, reporting
 * success as a bool. SendSubmission adds text fields from the applicant, parent and guarantor
 * records and from settings. It then reads the applicant photo from its stream-backed image source
 * into bytes using the two private helpers and attaches it with the needed signature images.
 * Callers fill ApplicantSubmission, which the constructor creates empty, before calling
 * SendSubmission.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ElmeRo.Contracts.Repository;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Models;
using Xamarin.Forms;
using ElmeRo.Enumerations;
using System.IO;

namespace ElmeRo.Services.Data
{
    public class SubmissionDataService : ISubmissionDataService
    {
        private readonly IGenericRepository _genericRepository;
        private readonly ISettingsService _settingsService;
        public Submission ApplicantSubmission { get; set; }

        public SubmissionDataService(IGenericRepository genericRepository,
                                    ISettingsService settingsService)
        {
            _genericRepository = genericRepository;
            _settingsService = settingsService;
            ApplicantSubmission = new Submission();
        }

        public async Task<bool> SendSubmission() {
            // ApplicantInfo.DateOfBirth must have a value, since .Value is read. It is formatted
            // as yyyy/MM/dd with the invariant culture, so 5 March 2010 is sent as 2010/03/05
            // whatever the device locale. KIOSK_MODE is always sent as Y.
            var builder = new UriBuilder("https://snap.photoapp.example/GALLANORSnap/api/submission");
            // Create Multi-Part Content
            var form = new MultipartFormDataContent
                {
                    {new StringContent(ApplicantSubmission.ApplicantInfo.FirstName), "AppGivenName"},
                    {new StringContent(ApplicantSubmission.ApplicantInfo.LastName), "AppFamilyName"},
                    { new StringContent(ApplicantSubmission.ApplicantInfo.IRSNumber), "AppNum" },
                    { new StringContent(ApplicantSubmission.ApplicantInfo.Email), "AppEmail" },
                    { new StringContent( ApplicantSubmission.ApplicantInfo.DateOfBirth.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) ), "APPDOB" },
                    { new StringContent(ApplicantSubmission.ParentInfo.FirstName), "ParentGivenName" },
                    { new StringContent(ApplicantSubmission.ParentInfo.LastName), "ParentFamilyName" },
                    { new StringContent(ApplicantSubmission.ParentInfo.Email), "ParentEmail" },
                    { new StringContent(ApplicantSubmission.GuarantorInfo.FirstName), "GuarGivenName" },
                    { new StringContent(ApplicantSubmission.GuarantorInfo.LastName), "GuarFamilyName" },
                    { new StringContent(ApplicantSubmission.GuarantorInfo.Email), "GuarEmail" },
                    { new StringContent("Y"), "KIOSK_MODE" },
                    { new StringContent(_settingsService.KioskSelection), "KIOSK_CODE"},
                    { new StringContent(_settingsService.LanguageSelection), "Language" },
                    { new StringContent(_settingsService.ApplicantTypeSelection), "ApplicantType" }
                 };

            using Stream streamImage = await GetStreamFromImageSourceAsync((StreamImageSource)ApplicantSubmission.ApplicantInfo.Photo);
            // The photo must be a StreamImageSource, or the cast above throws. The stream is read
            // fully into memory and disposed by the using declaration when SendSubmission returns.
            byte[] photoData = GetImageStreamAsBytes(streamImage);
            form.Add(new ByteArrayContent(photoData, 0, photoData.Length), "APPPHOTODATA", "appPhoto.png");
            // The guarantor signature is attached for every applicant type; one more signature
            // follows depending on the type.
            form.Add(new ByteArrayContent(ApplicantSubmission.GuarantorInfo.SignatureData, 0, ApplicantSubmission.GuarantorInfo.SignatureData.Length), "GUAR_SIGDATA", "guar_sig.png");
            // ToString("G") yields the enum member name, so this is an exact, case-sensitive match
            // with "Adult". Adults send their own signature, and every other type sends the
            // parent's.
            if (!_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G"))) {
                form.Add(new ByteArrayContent(ApplicantSubmission.ParentInfo.SignatureData,0, ApplicantSubmission.ParentInfo.SignatureData.Length), "PAR_SIGDATA", "par_sig.png");
            } else {
                form.Add(new ByteArrayContent(ApplicantSubmission.ApplicantInfo.SignatureData, 0, ApplicantSubmission.ApplicantInfo.SignatureData.Length), "APP_SIGDATA", "app_sig.png");
            }
            HttpStatusCode response = await _genericRepository.MultiPartPostAsync(builder.ToString(), form);
            // Only 200 OK counts as success. Any other code, even another 2xx, returns false,
            // while exceptions from the repository reach the caller.
            if ( response == HttpStatusCode.OK ) {
                return true;
            }
            return false;
        }
        private static async Task<Stream> GetStreamFromImageSourceAsync(StreamImageSource imageSource,
                                                                CancellationToken cancellationToken = default(CancellationToken)){
            if (imageSource.Stream != null) {
                // Invokes the source's stream factory with the token; the default token never
                // cancels.
                return await imageSource.Stream(cancellationToken);
            }
            return null;
        }

        private byte[] GetImageStreamAsBytes(Stream input){
            // Copies in 16,384-byte chunks until Read returns 0. A 40,000-byte photo takes reads
            // of 16,384, 16,384 and 7,232 bytes, and only the bytes actually read are written each
            // time. The input stream is left open for the caller to dispose.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream()){
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0){
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }
    }
}
