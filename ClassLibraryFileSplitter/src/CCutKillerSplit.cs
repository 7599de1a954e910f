/*
 * Rebuilds a file from CutKiller parts named root.001, root.002 and so on. The first part starts
 * with an 8-byte ASCII header: 5 bytes of extension padded with spaces, then 3 digits giving the
 * part count. The constructor takes the directory and root name from the path. UnSplit reads the
 * header, then appends the rest of the first part and every later part whole to root.extension in
 * the extract directory.
 */
using System;
using System.Text;
using System.IO;

namespace ClassLibraryFileSplitter
{
	public class CCutKillerSplit : ASplit
	{
		public CCutKillerSplit(string strPath)
		{
			// for unsplit
			this.strPath = strPath;
			// If not extracted by CFileSplitter, get Name from Header of CutKiller
			int posPoint = this.strPath.ToUpper().LastIndexOf(".001");
			int iPos = this.strPath.LastIndexOfAny(new char[] { '\\', '/' });
			// Example: C:\in\movie.001 gives iPos 5 and posPoint 11, so strRootName is "movie" and
			// strPath is C:\in. With no separator or no ".001", Substring gets a negative argument
			// and throws.
			strRootName = this.strPath.Substring(iPos+1, posPoint-iPos-1);
			this.strPath = this.strPath.Substring(0, iPos);
			eSplitType = E_SplitType.CutKiller;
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
			int i;

			// Parameter check !
			if (strExtractPath == null || strExtractPath.Length == 0)
			{
				return E_SplitResult.Error;
			}

			// Verify that directory is available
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
				input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
				arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001");
			}
			catch(Exception e)
			{
				strError = e.Message;
				return E_SplitResult.Error;
			}

			// Read first header
			try
			{
				input.Read(buffer, 0, 5);
				// Bytes 0 to 4 are decoded as the extension and trimmed, so "avi  " becomes "avi"
				// and the output is movie.avi.
				string strExtent = Encoding.ASCII.GetString (buffer).Substring(0, 5);
				strExtent = strExtent.Trim();
				// Get the number of file to unsplit.
				input.Read(tabNbFiles, 0, 3);
				// Three ASCII digits, so "012" means parts root.001 to root.012. After this read
				// the stream sits at byte 8, so the header is not copied. Non-digits make Convert
				// throw and the method return Error.
				iNbFiles = Convert.ToInt32(Encoding.ASCII.GetString (tabNbFiles).Substring(0, 3));
				// Set some properties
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
				output = new FileStream(Path.GetFullPath(strExtractPath)+Path.AltDirectorySeparatorChar+strNomFicOrig, FileMode.Create, FileAccess.Write, FileShare.None, 1048576);
				// Each pass copies the open part to its end, closes it and opens the next number
				// padded to three digits, such as movie.002. A missing part throws, and the catch
				// returns Error with the output only partly written.
				while (iNbFiles2 <= iNbFiles)
				{
					i = 0;
					// Read data
					while ((i = input.Read(buffer, 0, 2097152)) > 0) 
					{
						output.Write(buffer, 0, i);
					}

					// Close file that we just did.
					output.Flush();
					input.Close();
					input = null;

					// So no more file to do ?
					iNbFiles2 += 1;
					// iNbFiles2 already names the next part when progress is reported, so for 3
					// parts the events carry (2,3), (3,3) and (4,3).
					if (iNbFiles2 <= iNbFiles)
					{
						// Loop on next file
						input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0'), FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
						arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0'));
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
	}
}
