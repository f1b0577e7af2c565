namespace torneTec.Visualization.Instruments.ArrayInstruments
{
  /// <summary>
  /// An array instrument, whose children are its elements.
  /// </summary>
  public class ArrayInstrument : InstrumentCore, IArrayInstrument
  {
  }
}
