namespace torneTec.Visualization.Instruments
{
  /// <summary>
  /// A group instrument, which holds other instruments.
  /// </summary>
  public interface IGroupInstrumentCore : IInstrumentCore
  {
  }
}
