/*
 * Builds the picture-and-text lists used for a photo guide and for photo validation, with separate
 * adult, child and infant variants. Each Get method assigns a fresh list to the public
 * ImageCollection. It fills that list with PhotoGuideModel entries, each made from an image file
 * name plus a message and a title looked up through LanguageService.TranslateText, and returns it.
 * Nothing is cached, so the text follows the language in effect when the method runs, and after
 * any Get call ImageCollection holds the list that call returned. The two Optimal methods return
 * single file names that also appear as the last entries of the adult and child guides.
 */
using System.Collections.Generic;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Models;
using ElmeRo.Services.General;

namespace ElmeRo.Services.Data
{
    /// <summary>
    /// The methods take no input, and their output depends only on the hard-coded entries and the
    /// current translations, so calling one method twice gives two equal but separate lists.
    /// </summary>
    public class PhotoGuideService : IPhotoGuideService
    {
        private string title;

        /// <summary>
        /// Null after construction until a Get method runs. Every Get method replaces it with a new
        /// list, so a list handed out earlier is not changed by later calls.
        /// </summary>
        public List<PhotoGuideModel> ImageCollection { get; set; }
        public PhotoGuideService()
        {
            
        }
        /// <summary>
        /// Returns the same file name as the last entry of GetImagesForAdultGuide, so changing one
        /// without the other makes them point to different files.
        /// </summary>
        public string GetAdultOptimalExampleImage()
        {
           return "opt_adult_0.jpg";
        }
        /// <summary>
        /// Returns the same file name as the last entry of GetImagesForChildGuide; keep the two in
        /// step when either changes.
        /// </summary>
        public string GetChildOptimalExampleImage()
        {
            return "opt_child_0.jpg";
        }

        /// <summary>
        /// Four entries in a fixed order (the dist, light, shadow and opt images) keyed
        /// GuideMessage1 to GuideMessage4 and GuideTitle1 to GuideTitle4, so list position matches
        /// the key number.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForAdultGuide()
        {
            // Assigning a new list instead of clearing the old one leaves any list returned by an
            // earlier call as it was.
            ImageCollection = new List<PhotoGuideModel>();

            // Each constructor call takes the file name, then the translated message, then the
            // translated title. This first entry uses the same dist_child_0.jpg file as the child
            // and infant guides.
            ImageCollection.Add(new PhotoGuideModel("dist_child_0.jpg",
                LanguageService.TranslateText("GuideMessage1"),
                LanguageService.TranslateText("GuideTitle1")));

            ImageCollection.Add(new PhotoGuideModel("light_adult_0.jpg",
                LanguageService.TranslateText("GuideMessage2"),
                LanguageService.TranslateText("GuideTitle2")));

            ImageCollection.Add(new PhotoGuideModel("shadow_adult_0.jpg",
                LanguageService.TranslateText("GuideMessage3"),
                LanguageService.TranslateText("GuideTitle3")));

            // Same file name that GetAdultOptimalExampleImage returns.
            ImageCollection.Add(new PhotoGuideModel("opt_adult_0.jpg",
                LanguageService.TranslateText("GuideMessage4"),
                LanguageService.TranslateText("GuideTitle4")));

            // Returns the very list now stored in ImageCollection, so a caller that edits the
            // returned list also edits the property's list.
            return ImageCollection;
        }

        /// <summary>
        /// Sixteen entries grouped by title key: Shadows (1), Background (4), FacialExpression (1),
        /// Focus (1), Eyes (3), Objects (2) and HeadPosition (4). Entries in one group share a
        /// title key and differ in image and numbered message key.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForAdultValidation()
        {
            // A fresh list, so this call does not disturb a guide list handed out earlier.
            ImageCollection = new List<PhotoGuideModel>();

            // To add an image to a group, pair it with that group's title key and its own message
            // key.
            ImageCollection.Add(new PhotoGuideModel("shadow_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageShadows1"),
                LanguageService.TranslateText("ValidationTitleShadows")));

            // Here the bg_adult suffixes 0 to 3 pair with Background1 to Background4 in the same
            // order.
            ImageCollection.Add(new PhotoGuideModel("bg_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageBackground1"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_adult_1.jpg",
                LanguageService.TranslateText("ValidationMessageBackground2"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_adult_2.jpg",
                LanguageService.TranslateText("ValidationMessageBackground3"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_adult_3.jpg",
                LanguageService.TranslateText("ValidationMessageBackground4"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            // FacialExpression and Focus each have a single entry with message key number 1.
            ImageCollection.Add(new PhotoGuideModel("ex_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageFacialExpression1"),
                LanguageService.TranslateText("ValidationTitleFacialExpression")));

            ImageCollection.Add(new PhotoGuideModel("focus_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageFocus1"),
                LanguageService.TranslateText("ValidationTitleFocus")));

            ImageCollection.Add(new PhotoGuideModel("eyes_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageEyes1"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_adult_1.jpg",
                LanguageService.TranslateText("ValidationMessageEyes2"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_adult_2.jpg",
                LanguageService.TranslateText("ValidationMessageEyes3"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("obj_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageObjects1"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("obj_adult_1.jpg",
                LanguageService.TranslateText("ValidationMessageObjects2"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            // Head-position pairings do not follow suffix order: hp_adult_0 takes HeadPosition1,
            // hp_adult_1 takes HeadPosition4, hp_adult_2 takes HeadPosition3 and hp_adult_3 takes
            // HeadPosition2. When reordering, keep each file with its message key.
            ImageCollection.Add(new PhotoGuideModel("hp_adult_0.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition1"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_adult_1.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition4"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_adult_2.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition3"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_adult_3.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition2"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));
            // Returns 16 items. The child version returns 17 and the infant version 15, so callers
            // get a different length for each applicant type.
            return ImageCollection;
        }

        /// <summary>
        /// Same four numbered guide keys as the adult guide, paired with child image files.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForChildGuide()
        {
            ImageCollection = new List<PhotoGuideModel>();

            // Same file and key pair as the first adult and infant guide entries. Each list is
            // written out separately, so a shared change must be made in all three.
            ImageCollection.Add(new PhotoGuideModel("dist_child_0.jpg",
                LanguageService.TranslateText("GuideMessage1"),
                LanguageService.TranslateText("GuideTitle1")));

            ImageCollection.Add(new PhotoGuideModel("light_child_0.jpg",
                LanguageService.TranslateText("GuideMessage2"),
                LanguageService.TranslateText("GuideTitle2")));

            ImageCollection.Add(new PhotoGuideModel("shadow_child_0.jpg",
                LanguageService.TranslateText("GuideMessage3"),
                LanguageService.TranslateText("GuideTitle3")));

            // Same file name that GetChildOptimalExampleImage returns.
            ImageCollection.Add(new PhotoGuideModel("opt_child_0.jpg",
                LanguageService.TranslateText("GuideMessage4"),
                LanguageService.TranslateText("GuideTitle4")));

            return ImageCollection;
        }

        /// <summary>
        /// Seventeen entries: the adult grouping plus a third Objects entry keyed Objects3, all
        /// using child image files.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForChildValidation()
        {
            ImageCollection = new List<PhotoGuideModel>();

            ImageCollection.Add(new PhotoGuideModel("shadow_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageShadows1"),
                LanguageService.TranslateText("ValidationTitleShadows")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageBackground1"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            // Background files are not in suffix order: bg_child_3 pairs with Background2,
            // bg_child_1 with Background3 and bg_child_2 with Background4.
            ImageCollection.Add(new PhotoGuideModel("bg_child_3.jpg",
                LanguageService.TranslateText("ValidationMessageBackground2"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageBackground3"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageBackground4"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("ex_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageFacialExpression1"),
                LanguageService.TranslateText("ValidationTitleFacialExpression")));

            ImageCollection.Add(new PhotoGuideModel("focus_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageFocus1"),
                LanguageService.TranslateText("ValidationTitleFocus")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageEyes1"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageEyes2"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageEyes3"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            // Objects entries start at obj_child_1; obj_child_0 comes last with message key
            // Objects3.
            ImageCollection.Add(new PhotoGuideModel("obj_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageObjects1"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("obj_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageObjects2"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("obj_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageObjects3"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            // Child head-position files pair with messages in matching order, hp_child_0 with
            // HeadPosition1 through hp_child_3 with HeadPosition4.
            ImageCollection.Add(new PhotoGuideModel("hp_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition1"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition2"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition3"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_3.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition4"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));
            return ImageCollection;
        }
        /// <summary>
        /// Holds the child guide's first three entries, with the same files and keys, and no opt
        /// entry, so it returns three items.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForInfantGuide()
        {
            ImageCollection = new List<PhotoGuideModel>();

            // These file and key pairs are duplicated from GetImagesForChildGuide, so editing one
            // list does not update the other.
            ImageCollection.Add(new PhotoGuideModel("dist_child_0.jpg",
                LanguageService.TranslateText("GuideMessage1"),
                LanguageService.TranslateText("GuideTitle1")));

            ImageCollection.Add(new PhotoGuideModel("light_child_0.jpg",
                LanguageService.TranslateText("GuideMessage2"),
                LanguageService.TranslateText("GuideTitle2")));

            ImageCollection.Add(new PhotoGuideModel("shadow_child_0.jpg",
                LanguageService.TranslateText("GuideMessage3"),
                LanguageService.TranslateText("GuideTitle3")));

            return ImageCollection;
        }

        /// <summary>
        /// Uses child image files and child validation keys. Compared with
        /// GetImagesForChildValidation it has no bg_child_2 entry (Background4) and no hp_child_3
        /// entry (HeadPosition4), leaving 15 items in otherwise the same order.
        /// </summary>
        public List<PhotoGuideModel> GetImagesForInfantValidation()
        {
            ImageCollection = new List<PhotoGuideModel>();

            // No infant-specific image files are used; every entry points to a child file.
            ImageCollection.Add(new PhotoGuideModel("shadow_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageShadows1"),
                LanguageService.TranslateText("ValidationTitleShadows")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageBackground1"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_3.jpg",
                LanguageService.TranslateText("ValidationMessageBackground2"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("bg_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageBackground3"),
                LanguageService.TranslateText("ValidationTitleBackground")));

            ImageCollection.Add(new PhotoGuideModel("ex_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageFacialExpression1"),
                LanguageService.TranslateText("ValidationTitleFacialExpression")));

            ImageCollection.Add(new PhotoGuideModel("focus_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageFocus1"),
                LanguageService.TranslateText("ValidationTitleFocus")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageEyes1"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageEyes2"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("eyes_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageEyes3"),
                LanguageService.TranslateText("ValidationTitleEyes")));

            ImageCollection.Add(new PhotoGuideModel("obj_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageObjects1"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("obj_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageObjects2"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("obj_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageObjects3"),
                LanguageService.TranslateText("ValidationTitleObjects")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_0.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition1"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_1.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition2"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));

            ImageCollection.Add(new PhotoGuideModel("hp_child_2.jpg",
                LanguageService.TranslateText("ValidationMessageHeadPosition3"),
                LanguageService.TranslateText("ValidationTitleHeadPosition")));
            return ImageCollection;
        }
    }
}
