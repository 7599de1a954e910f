/*
 * Picks the reader class for a split file from its path and, where needed, its first bytes.
 * GetSplitter rejects paths without a .000, .001, .xtm or .yct ending, as well as missing and
 * empty files. It then opens the file once and tries the format tests in a fixed order:
 * XtremSplit, YoyoCut, CutKiller, EasySplit, then the generic .001 fallback. It returns null when
 * nothing matches or any step throws. The single instance comes from GetSplitBuilder and holds no
 * state.
 */
using System;
using System.IO;
using System.Text;

namespace ClassLibraryFileSplitter
{
	public class CSplitBuilder
	{
		private CSplitBuilder()
		{
		}

		private static CSplitBuilder _oSplitBuilder;

		static CSplitBuilder()
		{
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same instance on every later
		/// call.
		/// </summary>
		public static CSplitBuilder GetSplitBuilder()
		{
			if (_oSplitBuilder == null)
			{
				_oSplitBuilder = new CSplitBuilder();
			}
			return _oSplitBuilder;
		}

		public ASplit GetSplitter(string strPath)
		{
			ASplit oASplit = null;
			FileStream input = null;

			// Verify parameters
			if (strPath == null || strPath.Length == 0 || -1 == strPath.LastIndexOf('.'))
			{
				return oASplit;
			}

			// Verify that we have a splitter can handle that.
			if (
				!strPath.Substring(strPath.LastIndexOf('.')).Equals(".000") 
				&& !strPath.Substring(strPath.LastIndexOf('.')).Equals(".001") 
				&& !strPath.Substring(strPath.LastIndexOf('.')).ToUpper().Equals(".XTM") 
				&& !strPath.Substring(strPath.LastIndexOf('.')).ToUpper().Equals(".YCT") 
				)
			{
				// Only the text after the last dot counts. "movie.avi.001" gives ".001", and
				// "a.001.xtm" gives ".xtm", which is upper-cased before comparing. ".000" and
				// ".001" must match exactly.
				return oASplit;
			}

			try
			{
				// Verify if that file exists !
				if (!File.Exists(strPath))
				{
					return oASplit;
				}

				// Test to get the file type!
				FileInfo oFilInfo = new FileInfo(Path.GetFullPath(strPath));
				// Null length ?
				if (0 == oFilInfo.Length)
				{
					return oASplit;
				}
				// The stream starts at byte 0, and IsXtremSplit reads from the current position
				// without seeking, so it must stay the first test. The later tests that read seek
				// first.
				input = new FileStream(Path.GetFullPath(strPath), FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
				// Order matters: IsGeneric accepts any .001 path, so it must come after
				// IsCutKiller. IsCutKiller also uses .001 but checks the header and the part
				// files.
				if (IsXtremSplit(input, strPath))
				{
					oASplit = new CXtremSplit(strPath);
				}
				else if (IsYoyoCut(input, strPath))
				{
					// The constructors run inside the try. A .yct path without ".001.YCT" passes
					// IsYoyoCut but makes the constructor's Substring throw, so GetSplitter
					// returns null.
					oASplit = new CYoyoCutSplit(strPath);
				}
				else if (IsCutKiller(input, strPath))
				{
					oASplit = new CCutKillerSplit(strPath);
				}
				else if (IsEasySplit(input, strPath))
				{
					oASplit = new CEasySplit(strPath);
				}
				else if (IsGeneric(strPath))
				{
					oASplit = new CGenericSplit(strPath);
				}

			}
			catch (Exception)
			{
				// File can not be read or recognized, no splitter.
				oASplit = null;
			}
			finally
			{
				if (input != null)
				{
					input.Close();
					input = null;
				}
			}

			return oASplit;
		}

		/// <summary>
		/// Check if the file is Yoyo Cut
		/// </summary>
		/// <param name="input">Stream to use</param>
		/// <param name="strPath">Path of the file</param>
		/// <returns>True if OK</returns>
		private bool IsYoyoCut(FileStream input, string strPath)
		{
			// Check extension, .YCT
			if (strPath.ToUpper().LastIndexOf(".YCT") == -1)
			{
				// Only the name is tested: any path containing ".YCT" in any case passes, and no
				// header bytes are read.
				return false;
			}
			return true;
		}

		/// <summary>
		/// Check if the file is CutKiller
		/// </summary>
		/// <param name="input">Stream to use</param>
		/// <param name="strPath">Path of the file</param>
		/// <returns>True if OK</returns>
		private bool IsCutKiller(FileStream input, string strPath)
		{
			// Check information in file!
			byte[] buffer = new byte[512];
			int iNbFiles = 0;

			// Check if first split, .001
			if (strPath.LastIndexOf(".001") == -1)
			{
				return false;
			}

			// Read number of files (3 bytes)
			input.Seek(5, SeekOrigin.Begin);
			// Bytes 5 to 7 hold the part count as ASCII digits. The extension in bytes 0 to 4 is
			// not checked here.
			input.Read(buffer, 0, 3);
			try
			{
				iNbFiles = Convert.ToInt32(Encoding.ASCII.GetString (buffer).Substring(0, 3));
				string strDirectory = strPath;

				int iPosPoint = strPath.ToUpper().LastIndexOf(".001");
				int iPosSlash = strPath.LastIndexOfAny(new char[] { '\\', '/' });
				string strCutKillerName = strPath.Substring(iPosSlash+1, iPosPoint-iPosSlash-1);
				strDirectory = strPath.Substring(0, iPosSlash);
				// Contrôle le nom en gérant le fichier suivants
				if (File.Exists(strDirectory + Path.AltDirectorySeparatorChar
					+ strCutKillerName + "." + iNbFiles.ToString().PadLeft(3, '0'))
					&& (!File.Exists(strDirectory + Path.AltDirectorySeparatorChar
					+ strCutKillerName + "." + (iNbFiles+1).ToString().PadLeft(3, '0'))))
				{
					// Accepted only when the part numbered by the count exists and the next number
					// does not. For example, a count of 12 needs name.012 and no name.013 beside
					// the file. A non-numeric count throws and ends as false.
					return true;
				}
			}
			catch (Exception)
			{
			}
			// Not good !
			return false;
		}

		/// <summary>
		/// Check if the file is XtremSplit
		/// </summary>
		/// <param name="input">Stream to use</param>
		/// <param name="strPath">Path of the file</param>
		/// <returns>True if OK</returns>
		private bool IsXtremSplit(FileStream input, string strPath)
		{
			// Check information in file!
			byte[] buffer = new byte[512];

			// Check if first split, .001
			if (strPath.ToUpper().LastIndexOf(".001.XTM") == -1)
			{
				return false;
			}

			// Read length byte, always equal to 10 for "XtremSplit"
			input.Read(buffer, 0, 1);
			// The header starts with a length byte of 10 followed by those 10 letters, which are
			// compared in any case.
			if (10 != buffer[0])
			{
				return false;
			}

			// Read XtremSplit
			input.Read(buffer, 0, 10);
			string strCompare = Encoding.ASCII.GetString (buffer).Substring(0, 10);
			if (strCompare.ToUpper().Equals("XTREMSPLIT"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if the file is EasySplit
		/// </summary>
		/// <param name="input">Stream to use</param>
		/// <param name="strPath">Path of the file</param>
		/// <returns>True if OK</returns>
		private bool IsEasySplit(FileStream input, string strPath)
		{
			// Check information in file!
			byte[] buffer = new byte[512];

			// Check if first split, .000
			if (strPath.LastIndexOf(".000") == -1)
			{
				return false;
			}

			// Read EasySplit
			input.Seek(0, SeekOrigin.Begin);
			input.Read(buffer, 0, 7);
			string strCompare = Encoding.ASCII.GetString (buffer).Substring(0, 7);
			// EasySplit files are recognised by their first 7 bytes, compared in any case, after
			// the ".000" name check.
			if (strCompare.ToUpper().Equals("EASYSPL"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if the file is a generic split
		/// </summary>
		/// <param name="strPath">Path of the file</param>
		/// <returns>True if OK</returns>
		private bool IsGeneric(string strPath)
		{

			// Check if first split, .001
			if (strPath.LastIndexOf(".001") == -1)
			{
				return false;
			}
			// Every remaining .001 path is treated as generic, so this test has to stay last.
			return true;
		}
	}
}
