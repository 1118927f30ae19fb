// The phone's part in starting the app on the stand-in device: launches MainActivity, then plays each line of standard input as a user action until it closes; the screen prints itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Graphics;
using StandIn;

namespace ElmeRo.Launcher
{
    public static class Program
    {
        public static void Main()
        {
            Phone.Start<ElmeRo.Droid.MainActivity>();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { Do(line.Trim()); }
                catch (Exception e) { Console.Error.WriteLine("error: " + e.Message); }
            }
            Phone.WaitIdle();
        }

        /// <summary>tap X | type FIELD TEXT | date FIELD yyyy-MM-dd | press BUTTON | back | tab TITLE | swipe N | draw | arrow
        /// | face [LEFT TOP RIGHT BOTTOM] (the one face before the camera, in sensor coordinates; none without them) | photo JPEG (FIELD may be "quoted").</summary>
        static void Do(string line)
        {
            var m = Regex.Match(line, "^(\\w+)\\s*(?:\"([^\"]*)\"|(\\S*))\\s*(.*)$");
            string verb = m.Groups[1].Value, first = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value, rest = m.Groups[4].Value;
            string all = line.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "": return;
                case "tap": Finger.Tap(all); break;
                case "type": case "date": Finger.Type(first, rest); break;
                case "press": Phone.Press(all); break;
                case "back": Phone.Back(); break;
                case "tab": Finger.Tab(all); break;
                case "swipe": Finger.Swipe(int.Parse(all)); break;
                case "draw": Finger.Draw(); break;
                case "arrow": Finger.Arrow(); break;
                case "face":
                    var edges = all.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                    Camera.Faces = edges.Length == 4 ? new List<(Rect, int)> { (new Rect(edges[0], edges[1], edges[2], edges[3]), 100) } : new List<(Rect, int)>();
                    break;
                case "photo": Camera.PhotoFile = all; break;
                default: throw new ArgumentException("unknown action: " + line);
            }
        }
    }
}
