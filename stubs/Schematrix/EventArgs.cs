// Stand-in for the event data types of the Schematrix unrar.dll wrapper, named by
// NewsFire/src/Schematrix/Delegates.cs. No member of them is read anywhere.
using System;

namespace Schematrix
{
	public class DataAvailableEventArgs : EventArgs
	{
	}

	public class ExtractionProgressEventArgs : EventArgs
	{
	}

	public class MissingVolumeEventArgs : EventArgs
	{
	}

	public class NewFileEventArgs : EventArgs
	{
	}

	public class NewVolumeEventArgs : EventArgs
	{
	}

	public class PasswordRequiredEventArgs : EventArgs
	{
	}
}
