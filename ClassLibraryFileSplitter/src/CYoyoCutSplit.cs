/*
 * Rebuilds a file from YoyoCut parts named root.001.YCT, root.002.YCT and so on. The first part
 * starts with the original extension ended by a space, then three ASCII digits giving the part
 * count. UnSplit reads that header and checks that root.extension stays inside the extract
 * directory. It then copies the rest of the first part and every later part whole, in number
 * order.
 */
using System;
using System.Text;
using System.IO;

namespace ClassLibraryFileSplitter
{
	public class CYoyoCutSplit : ASplit
	{
		public CYoyoCutSplit(string strPath)
		{
			// for unsplit
			this.strPath = strPath;
			// If not extracted by CFileSplitter, get Name from Header of YoyoCut
			int posPoint = this.strPath.ToUpper().LastIndexOf(".001.YCT");
			int iPos = this.strPath.LastIndexOfAny(new char[] { '\\', '/' });
			// Example: C:\in\movie.001.yct gives strRootName "movie" and strPath C:\in. The marker
			// is found in any case.
			strRootName = this.strPath.Substring(iPos+1, posPoint-iPos-1);
			this.strPath = this.strPath.Substring(0, iPos);
			eSplitType = E_SplitType.YoyoCut;
		}//Constructeur

		/// <summary>
		/// Do unsplit action
		/// </summary>
		/// <param name="strExtractPath">Path directory for unsplitted file</param>
		/// <returns>Error or Ok</returns>
		public override E_SplitResult UnSplit(string strExtractPath)
		{
			// Unsplit operation
			FileStream input = null;
			FileStream output = null;
			byte[] buffer = new byte[1048576 *2];
			byte[] tabNbFiles= new byte[4];
			int iNbFiles2 = 1;
			int iSize = 0;
			int i;

			// Parameter check !
			if (strExtractPath == null || strExtractPath.Length == 0)
			{
				return E_SplitResult.Error;
			}

			// Trying to create directory if does not  exist
			try
			{
				if (!Directory.Exists(strExtractPath))
				{
					Directory.CreateDirectory(Path.GetFullPath(strExtractPath));
				}
			}
			catch (Exception e)
			{
				strError = e.Message;
				return E_SplitResult.Error;
			}

			// Open first file, witch should be ".001"
			try
			{
				input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001.YCT", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
				arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001.YCT");
			}
			catch(Exception e)
			{
				strError = e.Message;
				return E_SplitResult.Error;
			}

			// Read first header
			// Get the original filename
			try
			{
				input.Read(buffer, 0, 1);
				// Reads one byte at a time until a space. For example, the header "avi 005" gives
				// iSize 3, extension "avi" and 5 parts. With no space, iSize runs past the buffer
				// end and the resulting exception returns Error.
				while (buffer[iSize] != 0x20)
				{
					iSize++;
					input.Read(buffer, iSize, 1);
				}
				string strExtent = Encoding.ASCII.GetString (buffer).Substring(0, iSize);
				strExtent = strExtent.Trim();
				// Get the number of file to unsplit.
				input.Read(tabNbFiles, 0, 3);
				// The stream now sits just past the digits, so the header bytes are not copied
				// into the output.
				iNbFiles = Convert.ToInt32(Encoding.ASCII.GetString (tabNbFiles).Substring(0, 3));
				strNomFicOrig = strRootName + "." + strExtent;
				bIsMD5 = false;
				lFileSize = 0;
			}
			catch (Exception e)
			{
				// Close file, We don't need it any more
				if (input != null)
				{
					input.Close();
					input = null;
				}
				strError = e.Message;
				return E_SplitResult.Error;
			}

			// Open file for writting
			try
			{
				string strOutputPath = Path.GetFullPath(strExtractPath)+Path.AltDirectorySeparatorChar+strNomFicOrig;
				// The extension comes from the file, so the joined name is checked before anything
				// is written. A throw here reaches the catch and returns Error with no output
				// created.
				if (!IsInsideDirectory(strOutputPath, strExtractPath))
				{
					throw new IOException("Invalid original file name: " + strNomFicOrig);
				}
				output = new FileStream(strOutputPath, FileMode.Create, FileAccess.Write, FileShare.None, 1048576);
				// A count of 0 runs no pass and keeps an empty output with Ok. Each pass copies a
				// whole part, and progress reports the next part number.
				while (iNbFiles2 <= iNbFiles)
				{
					i = 0;
					// Read data
					while ((i = input.Read(buffer, 0, 2097152)) > 0) 
					{
						output.Write(buffer, 0, i);
					}
					output.Flush();
					input.Close();
					input = null;

					// File is end ?
					iNbFiles2 += 1;
					// Later parts use the padded number and the upper-case ".YCT" suffix, so part
					// 2 is root.002.YCT. A missing part throws and returns Error.
					if (iNbFiles2 <= iNbFiles)
					{
						// Loop on next file
						input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0') + ".YCT", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
						arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0') + ".YCT");
					}

					// Event progression, working or not at all, I don't know.
					ProgressionChanged(iNbFiles2, iNbFiles);
				}
			}
			catch (Exception e)
			{
				if (input != null)
				{
					input.Close();
					input = null;
				}

				if (output != null)
				{
					output.Close();
					output = null;
				}
				strError = e.Message;
				return E_SplitResult.Error;
			}

			if (input != null)
			{
				input.Close();
				input = null;
			}

			if (output != null)
			{
				output.Close();
				output = null;
			}

			return E_SplitResult.Ok;
		}

		/// <summary>
		/// Check that a file path lies inside a directory
		/// </summary>
		private static bool IsInsideDirectory(string strFilePath, string strDirectory)
		{
			// The added separator stops C:\out from matching C:\outside\file. Both paths are made
			// absolute, resolving .. segments, and case is ignored.
			string strBase = Path.GetFullPath(strDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(strFilePath).StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
		}
	}
}
