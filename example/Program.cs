/*
 * Runs the example scene from the command line, reading the address to ping from the first
 * argument or using localhost. It prints the connection result and each settings row, then clicks
 * the first row's toggle and prints the stored value and the rows again. Last, it adds a second
 * settings handler and prints how many remain and whether Instance is still the first. Each step
 * runs two frames first, so new objects get Start and pending destroys finish.
 */
using System;
using ServicesAndManagers;
using UI.Settings;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// Plays Unity's part: loads the scene, runs frames and prints what the scripts did.
    /// Usage: dotnet run --project example -- [ADDRESS], ADDRESS being the address to ping (localhost).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var scene = new Scene(args.Length > 0 ? args[0] : "localhost");
            Scene.RunFrames();
            Console.WriteLine($"IsConnectedToInternet: {InternetConnectionService.IsConnectedToInternet}");
            PrintRows(scene);

            Console.WriteLine("Clicking the first row's toggle");
            scene.Toggle(0).OnClick();
            Scene.RunFrames();
            // The first enum value is SOUNDEFFECTS; GetBoolSetting reads PlayerPrefs, which gives
            // off for a key that was never stored.
            var first = Enum.GetValues<RaceHubSettingsBool>()[0];
            Console.WriteLine($"Stored {first}: {SettingsManager.GetBoolSetting(first)}");
            PrintRows(scene);

            Console.WriteLine("Adding a second GeneralSettingsHandler");
            // The second handler is built under a new root, not under Scene.Layout, so PrintRows
            // never shows its rows.
            scene.AddSettingsHandler(scene.Root().transform);
            Scene.RunFrames();
            // Destroyed components leave Player.Components at the end of a frame, so this counts
            // only the live handlers on active objects.
            Console.WriteLine($"GeneralSettingsHandlers left: {Object.FindObjectsOfType<GeneralSettingsHandler>().Length}");
            Console.WriteLine($"Instance is the first: {GeneralSettingsHandler.Instance == scene.SettingsHandler}");
        }

        private static void PrintRows(Scene scene)
        {
            // Rows reads each child of the layout: child 0's text as the title, child 1's as the
            // explanation, then the toggle state.
            foreach (var (title, text, isOn) in scene.Rows())
            {
                Console.WriteLine($"  {title} | {text} | {(isOn ? "on" : "off")}");
            }
        }
    }
}
