// Stands in for the EV3 brick. Each line of standard input is one moment of the robot's run: the
// percent readings of sensor ports 1, 2, ... separated by spaces; when the lines run out, the
// program ends as if switched off. Motors, sensor modes and the LCD print what they are told.
using System;
using System.Collections.Generic;
using Microsoft.SmallBasic.Library;

namespace SmallBasicEV3Extension
{
  public static class Sensor
  {
    static string[] line;
    static HashSet<double> read = new HashSet<double> ();

    public static void SetMode (Primitive port, Primitive mode)
    {
      Console.WriteLine ("Sensor " + port + " mode " + mode);
    }

    // Reading a port already read in the current line moves on to the next line.
    public static Primitive ReadPercent (Primitive port)
    {
      if (line == null || read.Contains (port))
      {
        string next = Console.ReadLine ();
        if (next == null)
          Environment.Exit (0);
        line = next.Split (' ');
        read.Clear ();
      }
      read.Add (port);
      return line[(int)port - 1];
    }
  }

  public static class Motor
  {
    // Degrees turned by each port, by its upper-case letter.
    static Dictionary<char, double> counts = new Dictionary<char, double> ();

    // The stand-in has no directions: an inverted motor counts as it is told.
    public static void Invert (Primitive ports)
    {
      Console.WriteLine ("Motor " + ports + " inverted");
    }

    public static Primitive GetCount (Primitive port)
    {
      double count;
      counts.TryGetValue (char.ToUpperInvariant (port.ToString ()[0]), out count);
      return count;
    }

    public static void StartSync (Primitive ports, Primitive speed1, Primitive speed2)
    {
      Start (ports.ToString ()[0], speed1);
      Start (ports.ToString ()[1], speed2);
    }

    public static void StartPower (Primitive ports, Primitive power)
    {
      foreach (char port in ports.ToString ())
        Start (port, power);
    }

    public static void Stop (Primitive ports, Primitive brake)
    {
      Console.WriteLine ("Motor " + ports + " stop");
    }

    // Each start turns the motor by its power in degrees.
    static void Start (char port, Primitive power)
    {
      port = char.ToUpperInvariant (port);
      counts[port] = GetCount (port.ToString ()) + power;
      Console.WriteLine ("Motor " + port + " " + power);
    }
  }

  public static class LCD
  {
    public static void Clear ()
    {
      Console.WriteLine ("LCD clear");
    }

    public static void Text (Primitive color, Primitive x, Primitive y, Primitive font, Primitive text)
    {
      Console.WriteLine ("LCD " + text);
    }
  }
}
