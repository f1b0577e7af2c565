namespace torneTec.Visualization.Instruments
{
  /// <summary>
  /// The data formats of instruments on the clipboard and in drag and drop.
  /// </summary>
  public static class ClipboardDataFormats
  {
    /// <summary>
    /// The format of copied instruments.
    /// </summary>
    public const string InstrumentSelectionData = "torneTec.InstrumentSelectionData";

    /// <summary>
    /// The format of instruments dragged from the instrument selector.
    /// </summary>
    public const string InstrumentSelectorData = "torneTec.InstrumentSelectorData";
  }
}
