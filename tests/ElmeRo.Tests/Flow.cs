// Test helper: the steps a user takes through the application, on the stand-in phone.
using System.Collections.Generic;
using ElmeRo.Launcher;
using StandIn;

namespace ElmeRo.Tests
{
    public static class Flow
    {
        /// <summary>From the welcome page to the applicant's details, choosing the applicant type.</summary>
        public static void ToApplicantInfo(AppRun run, string applicantType)
        {
            run.WaitForPage("WelcomeView");
            Finger.Tap("Proceed");
            run.WaitForPage("ApplicantQuestionView");
            Finger.Tap(applicantType);
            Finger.Tap("Proceed");
            run.WaitForPage("RequiredInfoView");
            Finger.Tap("Proceed");
            run.WaitForPage("ApplicantTermsView");
            Finger.Tap("Accept");
            run.WaitForPage("ApplicantInfoView");
        }

        /// <summary>An adult's way from the welcome page to the signature page.</summary>
        public static void ToApplicantSignature(AppRun run)
        {
            ToApplicantInfo(run, "Adult");
            FillApplicant("1990-01-01", adult: true);
            Finger.Tap("Proceed");
            run.WaitForPage("ApplicantSignatureView");
        }

        public static void FillApplicant(string dateOfBirth, bool adult, string first = "John", string last = "Smith")
        {
            Finger.Type("txtAppFirst", first);
            Finger.Type("txtAppLast", last);
            Finger.Type("txtAppNumber", "1234567890");
            Finger.Type("dpAppDOB", dateOfBirth);
            if (adult)
            {
                Finger.Type("txtAppEmail1", "john@example.com");
                Finger.Type("txtAppEmail2", "john@example.com");
            }
        }

        public static void FillParent()
        {
            Finger.Type("txtParentFirst", "Anne");
            Finger.Type("txtParentLast", "Smith");
            Finger.Type("txtParentEmail1", "anne@example.com");
            Finger.Type("txtParentEmail2", "anne@example.com");
        }

        public static void FillGuarantor(string first = "Mary")
        {
            Finger.Type("txtGuarFirst", first);
            Finger.Type("txtGuarLast", "Brown");
            Finger.Type("txtGuarEmail1", "mary@example.com");
            Finger.Type("txtGuarEmail2", "mary@example.com");
        }

        /// <summary>From the applicant's filled-in details to the camera page, through the pages of that applicant type; atGuide runs when the photo guide shows.</summary>
        public static void ToCamera(AppRun run, bool adult, System.Action atGuide = null)
        {
            Finger.Tap("Proceed");
            if (adult)
            {
                run.WaitForPage("ApplicantSignatureView");
            }
            else
            {
                run.WaitForPage("ParentView");
                FillParent();
                Finger.Tap("Proceed");
                run.WaitForPage("ParentTermsView");
                Finger.Tap("Accept");
                run.WaitForPage("ParentSignatureView");
            }
            Finger.Draw();
            Finger.Tap("BtnAcceptSig");
            run.WaitForPage("HandOffView");
            Finger.Tap("btnPreviewNext");
            run.WaitForPage("GuarantorTermsView");
            Finger.Tap("btnGuarTerms");
            run.WaitForPage("GuarantorView");
            FillGuarantor();
            Finger.Tap("Proceed");
            run.WaitForPage("PhotoGuideView");
            run.WaitForDialog("Information");
            Phone.Press("Continue");
            atGuide?.Invoke();
            SwipeToEnd(((ViewModels.PhotoGuideViewModel)Finger.Visible.BindingContext).ImageCollection.Count);
            Finger.Tap("Proceed");
            run.WaitForPage("PhotoTipsView");
            Finger.Tap("btnPhotoTips");
            run.WaitForPage("CameraView");
        }

        public static void SwipeToEnd(int count)
        {
            for (int i = 1; i < count; i++)
                Finger.Swipe(i);
        }

        /// <summary>One face of the right size in front of the camera until the photo is taken.</summary>
        public static void TakePhoto(AppRun run)
        {
            Camera.Faces = new List<(Android.Graphics.Rect, int)> { (new Android.Graphics.Rect(1400, 900, 2600, 2300), 100) };
            run.WaitForPage("PhotoValidationView");
            Camera.Faces = new List<(Android.Graphics.Rect, int)>();
        }

        /// <summary>From the photo's validation to the review page, accepting the photo and signing for the guarantor.</summary>
        public static void ToReview(AppRun run)
        {
            run.WaitForDialog("Information");
            Phone.Press("Continue");
            SwipeToEnd(((ViewModels.PhotoValidationViewModel)Finger.Visible.BindingContext).ImageCollection.Count);
            Finger.Tap("Accept");
            run.WaitForPage("GuarantorSignatureView");
            Finger.Draw();
            Finger.Tap("BtnAcceptSig");
            run.WaitForPage("ReviewSubmissionView");
        }

        /// <summary>A whole application, from the app's start to the review page.</summary>
        public static void Apply(AppRun run, string applicantType = "Adult", string dateOfBirth = "1990-01-01")
        {
            run.Start();
            ToApplicantInfo(run, applicantType);
            FillApplicant(dateOfBirth, adult: applicantType == "Adult");
            ToCamera(run, adult: applicantType == "Adult");
            TakePhoto(run);
            ToReview(run);
        }
    }
}
