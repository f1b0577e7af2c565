using System.Windows.Forms;

namespace torneTec.Visualization
{
  /// <summary>
  /// The window over the instruments.
  /// </summary>
  public class TransparentWindow : Control
  {
    bool m_AllowInvalidate = true;

    /// <summary>
    /// Gets or sets whether the window may invalidate; an automated creation turns it off.
    /// </summary>
    public bool AllowInvalidate
    {
      get
      {
        return m_AllowInvalidate;
      }
      set
      {
        m_AllowInvalidate = value;
      }
    }
  }
}
