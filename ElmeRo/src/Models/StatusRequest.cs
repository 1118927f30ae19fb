namespace ElmeRo.Models
{
    /// <summary>
    /// Body of the status request (version, env, kiosk_mode) and of its answer (AppStatus).
    /// </summary>
    public class StatusRequest
    {
        public string version { get; set; }
        public string env { get; set; }
        public bool kiosk_mode { get; set; }
        public string AppStatus { get; set; }
    }
}
