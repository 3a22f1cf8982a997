// Stands in for Small Basic's runtime library: only the members that the program calls.
using System;
using System.Globalization;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
  // Keeps its value as text, as Small Basic does.
  public struct Primitive
  {
    readonly string text;

    Primitive (string text)
    {
      this.text = text;
    }

    public static implicit operator Primitive (string text)
    {
      return new Primitive (text);
    }

    public static implicit operator Primitive (double number)
    {
      return new Primitive (number.ToString (CultureInfo.InvariantCulture));
    }

    public static implicit operator Primitive (bool value)
    {
      return new Primitive (value ? "True" : "False");
    }

    public static implicit operator double (Primitive value)
    {
      double number;
      double.TryParse (value.text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
      return number;
    }

    public static bool ConvertToBoolean (Primitive value)
    {
      return string.Equals (value.text, "true", StringComparison.OrdinalIgnoreCase);
    }

    public override string ToString ()
    {
      return text;
    }
  }

  public static class Program
  {
    public static void Delay (Primitive milliseconds)
    {
      Thread.Sleep ((int)milliseconds);
    }
  }

  public static class TextWindow
  {
    // The program opens no text window.
    public static void PauseIfVisible ()
    {
    }
  }
}

namespace Microsoft.SmallBasic.Library.Internal
{
  public static class SmallBasicApplication
  {
    public static void BeginProgram ()
    {
    }

    public static void EndProgram ()
    {
    }
  }
}
