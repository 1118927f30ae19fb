namespace ElmeRo.Models
{
    /// <summary>
    /// A kiosk region; Kiosk_Index is its position in the region list.
    /// </summary>
    public class Kiosk
    {
        public string Kiosk_Index { get; set; }
        public string Kiosk_Code { get; set; }
        public string Kiosk_Name { get; set; }
    }
}
