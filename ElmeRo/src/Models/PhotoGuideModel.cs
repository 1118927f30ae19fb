namespace ElmeRo.Models
{
    /// <summary>
    /// One entry of a photo guide or validation list: an image file name with its title and message.
    /// </summary>
    public class PhotoGuideModel
    {
        public string Image { get; set; }
        public string GuideMessage { get; set; }
        public string GuideTitle { get; set; }

        public PhotoGuideModel(string image, string guideMessage, string guideTitle)
        {
            Image = image;
            GuideMessage = guideMessage;
            GuideTitle = guideTitle;
        }
    }
}
