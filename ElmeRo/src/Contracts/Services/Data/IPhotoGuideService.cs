/*
 * Supplies the photo-guide images as lists of PhotoGuideModel, with a guide list and a validation
 * list each for adults, children and infants, plus single example-image strings for adults and
 * children.
 */
using System.Collections.Generic;
using ElmeRo.Models;

namespace ElmeRo.Contracts.Services.Data
{
    public interface IPhotoGuideService
    {
        List<PhotoGuideModel> ImageCollection { get; set; }
        string GetAdultOptimalExampleImage();
        string GetChildOptimalExampleImage();
        List<PhotoGuideModel> GetImagesForAdultGuide();
        List<PhotoGuideModel> GetImagesForAdultValidation();
        List<PhotoGuideModel> GetImagesForChildGuide();
        List<PhotoGuideModel> GetImagesForChildValidation();
        List<PhotoGuideModel> GetImagesForInfantGuide();
        List<PhotoGuideModel> GetImagesForInfantValidation();
    }
}
