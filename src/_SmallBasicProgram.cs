/*
 * Calibrates two light sensors, then follows a line with proportional steering. While motors B and
 * C drive forward together, it records each sensor's lowest and highest percent reading. The
 * average of the two sensors' midpoints becomes the target value, which is shown on the screen. In
 * an endless loop, the difference between the two sensors then adds to one motor's power and takes
 * from the other's, with k as the gain.
 */
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

sealed class _SmallBasicProgram
{
  static Primitive k;
  /// <summary>
  /// Minimums start at 100 and maximums at 0, so the first reading in the 0–100 percent range
  /// replaces both.
  /// </summary>
  static Primitive min1;
  static Primitive max1;
  static Primitive min2;
  static Primitive max2;
  static Primitive s1;
  static Primitive s2;
  static Primitive gray;
  static Primitive u;

  internal static void _Main ()
  {
    Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram ();
    k = (Primitive)1.0;
    min1 = (Primitive)100.0;
    max1 = (Primitive)0.0;
    min2 = (Primitive)100.0;
    max2 = (Primitive)0.0;
    SmallBasicEV3Extension.Sensor.SetMode ((Primitive)1.0, (Primitive)0.0);
    SmallBasicEV3Extension.Sensor.SetMode ((Primitive)2.0, (Primitive)0.0);
    SmallBasicEV3Extension.Motor.Invert ((Primitive)"C");
    while (true)
    {
      // Calibration stops once the mean of the two motor counts reaches 200.
      if (!(Primitive.ConvertToBoolean ((SmallBasicEV3Extension.Motor.GetCount ((Primitive)"B") + SmallBasicEV3Extension.Motor.GetCount ((Primitive)"c")) / (Primitive)2.0 < (Primitive)200.0)))
        break;
      s1 = SmallBasicEV3Extension.Sensor.ReadPercent ((Primitive)1.0);
      s2 = SmallBasicEV3Extension.Sensor.ReadPercent ((Primitive)2.0);
      if (Primitive.ConvertToBoolean (s1 < min1))
      {
        min1 = s1;
      }
      if (Primitive.ConvertToBoolean (s1 > max1))
      {
        max1 = s1;
      }
      if (Primitive.ConvertToBoolean (s2 < min2))
      {
        min2 = s2;
      }
      if (Primitive.ConvertToBoolean (s2 > max2))
      {
        max2 = s2;
      }
      SmallBasicEV3Extension.Motor.StartSync ((Primitive)"BC", (Primitive)40.0, (Primitive)40.0);
    }
    SmallBasicEV3Extension.Motor.Stop ((Primitive)"BC", (Primitive)"true");
    // Example: sensor 1 spans 10–70 (midpoint 40) and sensor 2 spans 20–80 (midpoint 50), so gray
    // is (40 + 50) / 2 = 45.
    gray = ((max1 + min1) / (Primitive)2.0 + (max2 + min2) / (Primitive)2.0) / (Primitive)2.0;
    SmallBasicEV3Extension.LCD.Clear ();
    SmallBasicEV3Extension.LCD.Text ((Primitive)2.0, (Primitive)40.0, (Primitive)40.0, (Primitive)2.0, gray);
    Microsoft.SmallBasic.Library.Program.Delay ((Primitive)50.0);
    while (true)
    {
      if (!Primitive.ConvertToBoolean ((Primitive)"true"))
        break;
      // Error u compares port 2 with port 1, the two sensors set to mode 0 and calibrated.
      u = SmallBasicEV3Extension.Sensor.ReadPercent ((Primitive)2.0) - SmallBasicEV3Extension.Sensor.ReadPercent ((Primitive)1.0);
      // Example: gray 45, k 1, port 2 reads 50 and port 1 reads 30, so u is 20, B gets 25 and C
      // gets 65.
      SmallBasicEV3Extension.Motor.StartPower ((Primitive)"B", gray - u * k);
      SmallBasicEV3Extension.Motor.StartPower ((Primitive)"C", gray + u * k);
    }
    SmallBasicEV3Extension.Motor.Stop ((Primitive)"BC", (Primitive)"true");
    Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible ();
    Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram ();
  }
}
