namespace torneTec.Visualization.Instruments
{
  /// <summary>
  /// The region of an instrument under the mouse.
  /// </summary>
  public enum InstrRegionType
  {
    /// <summary>The grabber of the instrument.</summary>
    InstrGrabber,
    /// <summary>The selection handle of the instrument.</summary>
    InstrSelectionHandle,
    /// <summary>The text context of the instrument.</summary>
    TextContext,
    /// <summary>The left focus area of the instrument.</summary>
    FocusAreaLeft,
    /// <summary>The top focus area of the instrument.</summary>
    FocusAreaTop,
    /// <summary>The right focus area of the instrument.</summary>
    FocusAreaRight,
    /// <summary>The bottom focus area of the instrument.</summary>
    FocusAreaBottom
  }
}
