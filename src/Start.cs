/// <summary>
/// Process entry point that does nothing but call _SmallBasicProgram._Main.
/// </summary>
static class Start
{
  static void Main ()
  {
    _SmallBasicProgram._Main ();
  }
}
