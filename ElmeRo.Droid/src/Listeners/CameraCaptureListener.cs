/*
 * Turns camera capture results, both partial and completed, into face-tracking updates on the
 * owning renderer. Results are handled only when no photo is being taken, manual mode is off and
 * the app is not in the background. When the result carries face data and holds exactly one face
 * with a positive score, that face's bounds go to LoadRect. Face data with any other face count
 * resets the on-screen prompts and timers.
 */
using System;
using Android.Hardware.Camera2;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Acr.UserDialogs;

namespace ElmeRo.Droid.Listeners {
public class CameraCaptureListener : Android.Hardware.Camera2.CameraCaptureSession.CaptureCallback
{
    //This has all the logic regarding the return values from capture
    private readonly CameraPageRenderer owner;

    public CameraCaptureListener(CameraPageRenderer owner)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        this.owner = owner;
    }

    public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
    {
        Process(result);
    }

    public override void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult)
    {
            Process(partialResult);
    }
    //This is the logic that is used to interpret the results of the image
    void Process(CaptureResult result)
    {
            // While a photo is being captured, in manual mode, or while backgrounded, results are
            // ignored entirely, so the overlay and timers stay as they were.
            if (!owner.capturingPhoto && !owner.ManualMode && !owner.BackGrounded)
            {
                Java.Lang.Integer faceDetectMode = (Java.Lang.Integer)result.Get(CaptureResult.StatisticsFaceDetectMode);
                Java.Lang.Object faces = result.Get(CaptureResult.StatisticsFaces);
                // When either the face list or the detect mode is missing from the result, nothing
                // happens, not even the reset below.
                if (faces != null && faceDetectMode != null)
                {
                        Android.Hardware.Camera2.Params.Face[] faceArr = faces.ToArray<Android.Hardware.Camera2.Params.Face>();
                    // Exactly one face is needed; zero or several faces fall through to the reset.
                    // A single face with a score of 0 returns at the end of the loop without
                    // loading a rect or resetting anything.
                    if (faceArr != null && faceArr.Length == 1)
                    {
                        for (int i = 0; i < faceArr.Length; i++)
                        {
                                    Android.Hardware.Camera2.Params.Face face = faceArr[i];
                                    if (face.Score > 0)
                                    {
                                        int left = face.Bounds.Left;
                                        int top = face.Bounds.Top;
                                        int right = face.Bounds.Right;
                                        int bottom = face.Bounds.Bottom;

                                        Rect rect = new Rect(left, top, right, bottom);
                                        owner.LoadRect(rect);
                                        return;
                                    }
                        }
                        return;
                    }

                            // Shows the center-face prompt and hides the progress and size-error
                            // views. It then stops and resets the countdown timer and calls the
                            // owner's resettimer.
                            owner.centerFaceText.Visibility = ViewStates.Visible;
                            owner.progger.Visibility = ViewStates.Gone;
                            owner.facesizeError.Visibility = ViewStates.Gone;
                            owner.countDownTimer.StopTimer();
                            owner.countDownTimer.ResetTimer();
                            owner.resettimer();
                }
            }
    }
}
}
