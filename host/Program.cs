// The start: `dotnet run --project host [-- --scene NAME --seed N --prefs FILE]` loads the first
// scene (logo unless told), then reads typed commands, one a line, from standard input.
using System;
using System.Globalization;

public static class Program
{
    /// <summary>
    /// Printed for any unknown command word, and repeated inside the "bad command" message.
    /// </summary>
    const string Help = "commands: wait S | click NAME | type NAME TEXT | tap X Y | hold X Y S | drag X1 Y1 X2 Y2 S | pinch PIXELS | scroll AMOUNT | key Escape | ad finished|skipped|failed | show | quit";

    /// <summary>
    /// Parses with the invariant culture, so "1.5" reads the same whatever the machine's locale; a
    /// malformed number throws FormatException, which the loop's catch reports.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public static int Main(string[] args)
    {
        string scene = "logo", prefs = null;
        // Each run gets a different seed unless --seed is given.
        int seed = Environment.TickCount;
        // Options are read in pairs, and the loop stops when no value follows, so a trailing lone
        // option such as "--seed" is ignored.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--scene": scene = args[i + 1]; break;
                case "--seed": seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                case "--prefs": prefs = args[i + 1]; break;
                // Exits with code 2 before any scene is loaded.
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // Echo points at standard output before Start runs.
        Game.Echo = Console.WriteLine;
        Game.Start(scene, seed, prefs);
        string line;
        // Stops at end of input or once Application.Quit has set QuitRequested; the flag is
        // checked before each read, so a quit raised by one command stops the next read.
        while (!UnityEngine.Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // w keeps at most three parts, so "type NAME TEXT" keeps the spaces in TEXT: "type
            // InputFieldCoin 12 34" gives w[2] = "12 34". n splits at every space.
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string[] n = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                switch (w[0])
                {
                    case "wait": Game.Wait(F(w[1])); break;
                    case "click": Game.Click(w[1]); break;
                    case "type": Game.Type(w[1], w.Length > 2 ? w[2] : string.Empty); break;
                    case "tap": Game.Tap(F(w[1]), F(w[2])); break;
                    // hold and drag need four and six fields, more than w can hold, so they read
                    // n.
                    case "hold": Game.Hold(F(n[1]), F(n[2]), F(n[3])); break;
                    case "drag": Game.Drag(F(n[1]), F(n[2]), F(n[3]), F(n[4]), F(n[5])); break;
                    case "pinch": Game.Pinch(F(w[1])); break;
                    case "scroll": Game.Scroll(F(w[1])); break;
                    case "key": Game.Key(w[1]); break;
                    case "ad": Game.Ad(w[1]); break;
                    case "show": Console.WriteLine(Game.Show()); break;
                    case "quit": return 0;
                    default: Console.WriteLine(Help); break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + line + " (" + Help + ")");
            }
        }
        // Printed only when the game asked to quit, not on end of input or the quit command.
        if (UnityEngine.Player.QuitRequested) Console.WriteLine("[quit]");
        return 0;
    }
}
