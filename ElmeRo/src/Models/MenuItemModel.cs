namespace ElmeRo.Models
{
    /// <summary>
    /// One line of the More tab's menu: a FontAwesome glyph, its translated text and the page it
    /// opens.
    /// </summary>
    public class MenuItemModel
    {
        public string MenuText { get; set; }

        public string MenuIcon { get; set; }

        /// <summary>
        /// Navigation name of the page, which is the view's name.
        /// </summary>
        public string TargetPage { get; set; }
    }
}
