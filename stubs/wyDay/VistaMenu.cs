// Stand-in for the wyDay.Controls VistaMenu component, which puts images on MainMenu items under
// Windows Vista. The program sets no image on it, so it only keeps the values it is given.
using System.ComponentModel;
using System.Windows.Forms;

namespace wyDay.Controls
{
	public class VistaMenu : Component, ISupportInitialize
	{
		public VistaMenu(IContainer container)
		{
			container.Add(this);
		}

		public ContainerControl ContainerControl { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
