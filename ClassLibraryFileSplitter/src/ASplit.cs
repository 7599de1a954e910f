/*
 * Defines the common base for the readers that rebuild one file from numbered parts. Each subclass
 * constructor fills strPath, strRootName and eSplitType from the first part's path, and its
 * UnSplit reads the parts in order, writes the joined file, records each opened part in
 * arrStrFileList and reports progress through ProgressionChanged, which raises Unspliting. A
 * failure returns E_SplitResult.Error and leaves the exception text in strError, which is read
 * back through Error.
 */
using System;
using System.Collections;

namespace ClassLibraryFileSplitter
{
	/// <summary>
	/// Abstract class to split file.
	/// </summary>
	public abstract class ASplit
	{
		/// <summary>
		/// Return values
		/// Error : an error has occur during treatment.
		/// Ok : Successful split
		/// </summary>
		public enum E_SplitResult
		{
			Ok        = 0,
			Error     = 1
		}

		/// <summary>
		/// Default constructor, to be in conformity with virtual class
		/// </summary>
		protected ASplit()
		{
		}

		/// <summary>
		/// Method to use in order to unsplit a file
		/// </summary>
		/// <param name="strExtractPath">Path of directory, where file(s) can be found</param>
		/// <returns>Return Ok if process as finish with no problem, Error otherwise</returns>
		public abstract E_SplitResult UnSplit(string strExtractPath);

		/// <summary>
		/// Event how to add Unspliting()
		/// </summary>
		public event EventHandler<ProgressUnsplitingEventArgs> Unspliting = null;

		/// <summary>
		/// Launch by CUnSplit when a file has been split. It shall be used to repeat the ProgressChanged event.
		/// </summary>
		/// <param name="posAct">Currently file in treatment</param>
		/// <param name="nbTotal">Total of file.</param>
		public void ProgressionChanged(int posAct, int nbTotal)
		{
			// When a event is fired, pass its own parameters.
			Unspliting?.Invoke(this, new ProgressUnsplitingEventArgs(posAct, nbTotal));
		}

		/// <summary>
		/// Type of splitter
		/// </summary>
		public enum E_SplitType
		{
			CutKiller = 0,
			EasySplit = 1,
			GenericSplit = 2,
			XtremSplit = 3,
			YoyoCut = 4
		}

		/// <summary>
		/// Every subclass constructor overwrites the CutKiller default, so this names the concrete
		/// reader.
		/// </summary>
		public E_SplitType SplitType
		{
			get { return eSplitType; }
		}

		/// <summary>
		/// Holds the message of the last caught exception. An empty or null extract path returns
		/// Error without setting it, so it can stay empty after a failure.
		/// </summary>
		public string Error
		{
			get { return strError; }
		}

		/// <summary>
		/// Holds full part paths in the order UnSplit opened them. Each path is added only after
		/// its stream opens, so after a failure the list ends at the last part that opened. UnSplit
		/// only appends, so a second call on the same instance lists the parts twice.
		/// </summary>
		public ArrayList GetStrFileList
		{
			get { return arrStrFileList; }
		}

		// Protected attributs

		/// <summary>
		/// Path of tile to split, given by caller
		/// </summary>
		protected string _strFilePath;

		/// <summary>
		/// Path of the file
		/// </summary>
		protected string strPath = "";

		/// <summary>
		/// Name of the root file to build new splitted file (with .001 removed)
		/// </summary>
		protected string strRootName = "";

		/// <summary>
		/// Contains the type of split that ASplit extends.
		/// </summary>
		protected E_SplitType eSplitType = E_SplitType.CutKiller;

		/// <summary>
		/// It contains data of error as string.
		/// </summary>
		protected string strError = "";

		/// <summary>
		/// Name of original file (before split). Used with File Unsplit.
		/// </summary>
		protected string strNomFicOrig = "";

		/// <summary>
		/// To know if the original file has hash (MD5) and to know if we need to check it after unsplit.
		/// </summary>
		protected bool bIsMD5 = true;

		/// <summary>
		/// Number of split was unsplit
		/// </summary>
		protected int iNbFiles = 0;

		/// <summary>
		/// File size, to check with target.
		/// </summary>
		protected long lFileSize = 0;

		/// <summary>
		/// The list of files, sorted, to split
		/// </summary>
		protected ArrayList arrStrFileList = new ArrayList();
	}

	/// <summary>
	/// Event's arguments class : compatible wit .NET 4.0 (not with ".NET Compact Framework)
	/// </summary>
	public sealed class ProgressUnsplitingEventArgs : EventArgs
	{
		/// <summary>
		/// Both values are fixed at construction. UnSplit passes the number of the next part, so
		/// NbFileDone reaches one more than NbFileTotal after the last part.
		/// </summary>
		private int _posAct;
		private int _nbTotal;

		/// <summary>
		/// Initialize new Event Arguments for the progress of Splitting and Unsplitting
		/// </summary>
		/// <param name="posAct">Number of the file being processing</param>
		/// <param name="nbTotal">Number total of file to do</param>
		public ProgressUnsplitingEventArgs(int posAct, int nbTotal)
		{
			_posAct = posAct;
			_nbTotal = nbTotal;
		}

		/// <summary>
		/// Get the number of file being processing
		/// </summary>
		/// <returns>Number of file being processing</returns>
		public int NbFileDone
		{
			get { return _posAct; }
		}

		/// <summary>
		/// Get the number of file to be processing
		/// </summary>
		/// <returns>Number of file to be processing</returns>
		public int NbFileTotal
		{
			get { return _nbTotal; }
		}
	}
}
