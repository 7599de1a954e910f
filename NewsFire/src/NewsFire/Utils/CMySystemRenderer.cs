using System.Windows.Forms;

namespace NewsFire.Utils
{
    /// <summary>
    /// Renderer of the toolbars: the system look without the border line under the strip.
    /// </summary>
    public class CMySystemRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
