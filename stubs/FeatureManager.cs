// Stand-in for torneTec's licence check (the product's feature manager). No licence can be had here:
// it always answers the demo version, and nothing may make it answer otherwise.
namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// Tells whether the product runs as the full featured or the demo version.
  /// </summary>
  public class FeatureManager
  {
    /// <summary>
    /// Indicates the full featured version; always false, the demo version.
    /// </summary>
    /// <returns></returns>
    public bool IsFullFeaturedVersion()
    {
      return false;
    }
  }
}
