// Stand-in for the wyDay.Controls Windows7ProgressBar, which shows a form's progress on the Windows 7
// taskbar button. That taskbar does not exist here, so it only keeps its values.
using System.Windows.Forms;

namespace wyDay.Controls
{
	public enum ProgressBarState
	{
		Normal,
		Pause
	}

	public class Windows7ProgressBar
	{
		private readonly Form _oParentForm;

		public Windows7ProgressBar(Form parentForm)
		{
			_oParentForm = parentForm;
		}

		public string Name { get; set; }

		public int MarqueeAnimationSpeed { get; set; }

		public ProgressBarState State { get; set; }

		public int Value { get; set; }

		public bool ShowInTaskbar { get; set; }
	}
}
