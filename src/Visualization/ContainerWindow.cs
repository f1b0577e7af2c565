using System.Windows.Forms;

namespace torneTec.Visualization
{
  /// <summary>
  /// The window that shows the instruments.
  /// </summary>
  public class ContainerWindow : UserControl, Layouter.IDropTarget
  {
    TransparentWindow m_TransparentWindow = new TransparentWindow();

    /// <summary>
    /// Creates the window with the transparent window over its instruments.
    /// </summary>
    public ContainerWindow()
    {
      Controls.Add(m_TransparentWindow);
    }

    /// <summary>
    /// Gets the window over the instruments.
    /// </summary>
    public TransparentWindow TransparentWindow
    {
      get
      {
        return m_TransparentWindow;
      }
    }
  }
}
