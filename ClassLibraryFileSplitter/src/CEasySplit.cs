/*
 * Rebuilds a file from EasySplit parts numbered from root.000 upward. The first part's header
 * holds the original extension at bytes 13 to 15, and the first 16 bytes of every part are
 * skipped. UnSplit keeps opening the next number while that file exists, so the part count comes
 * from the directory rather than the header, and iNbFiles stays 0.
 */
using System;
using System.Text;
using System.IO;

namespace ClassLibraryFileSplitter
{
	public class CEasySplit : ASplit
	{
		public CEasySplit(string strPath)
		{
			// for unsplit
			this.strPath = strPath;
			// If not extracted by CFileSplitter, get Name from Header of CutKiller
			int posPoint = this.strPath.ToUpper().LastIndexOf(".000");
			int iPos = this.strPath.LastIndexOfAny(new char[] { '\\', '/' });
			// Example: C:\in\movie.000 gives strRootName "movie" and strPath C:\in. The path must
			// contain a separator and ".000", or Substring throws.
			strRootName = this.strPath.Substring(iPos+1, posPoint-iPos-1);
			this.strPath = this.strPath.Substring(0, iPos);
			eSplitType = E_SplitType.EasySplit;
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
			string strFileNumber = "";
			int iNbFiles2 = 0;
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

			// Open first file, witch should be ".000"
			try
			{
				input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".000", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
				arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".000");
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
				// Reading bytes 13 to 15 leaves the stream at byte 16, so the first part's data
				// also starts at 16 without a further seek.
				input.Seek(13, SeekOrigin.Begin);
				input.Read(buffer, 0, 3);
				// Example: root "movie" and extension bytes "avi" give the output name movie.avi.
				strNomFicOrig = strRootName + "." + Encoding.ASCII.GetString (buffer).Substring(0, 3);

				bIsMD5 = false;
				// Because the count stays 0, every progress event carries a total of 0, with the
				// next part number as done.
				iNbFiles = 0;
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
				while (true)
				{
					// Only a missing next file ends this loop. A gap in the numbering stops the
					// join there, and the method still returns Ok.
					i = 0;

					// Skip header and read data
					// Skip header EasySplit : begin by ".001", else begin at 0
					if (iNbFiles2 > 0)
					{
						// Later parts open at position 0, so each one seeks past the same 16-byte
						// header.
						input.Seek(16, SeekOrigin.Begin);

					}

					// Read data
					while ((i = input.Read(buffer, 0, 2097152)) > 0) 
					{
						output.Write(buffer, 0, i);
					}
					output.Flush();
					input.Close();
					input = null;

					// File is end ?
					iNbFiles2++;

					// Format string
					if (iNbFiles2 < 1000)
					{
						// Numbers below 1000 are padded to three digits, so 1 becomes "001". From
						// 1000 on the plain number is used, so that part is root.1000.
						strFileNumber = iNbFiles2.ToString().PadLeft(3, '0');
					}
					else
					{
						strFileNumber = iNbFiles2.ToString();
					}

					// Open next file, still exist ?
					if (File.Exists(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+strFileNumber))
					{
						// Loop on next file
						input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+strFileNumber, FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
						arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+strFileNumber);
					}
					else
					{
						// not more files to open, lets stop.
						break;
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
