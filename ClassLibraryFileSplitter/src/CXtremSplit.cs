/*
 * Rebuilds a file from XtremSplit parts named root.001.xtm, root.002.xtm and so on. UnSplit reads
 * a header from the first part that gives the original name, a hash flag, the part count and the
 * original size. It then checks through IsInsideDirectory that the output name resolves inside the
 * extract directory. Finally it copies the parts in order, stopping in the last part once the
 * recorded size has been written.
 */
using System;
using System.Text;
using System.IO;

namespace ClassLibraryFileSplitter
{
	public class CXtremSplit : ASplit
	{
		public CXtremSplit(string strPath)
		{
			// for unsplit
			this.strPath = strPath;
			// If not extracted by CFileSplitter, get Name from Header of XtremSplit
			int posPoint = this.strPath.ToUpper().LastIndexOf(".001.XTM");
			int iPos = this.strPath.LastIndexOfAny(new char[] { '\\', '/' });
			// Example: C:\in\movie.001.xtm gives strRootName "movie" and strPath C:\in. The
			// ".001.XTM" marker is found in any case.
			strRootName = this.strPath.Substring(iPos+1, posPoint-iPos-1);
			this.strPath = this.strPath.Substring(0, iPos);
			eSplitType = E_SplitType.XtremSplit;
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
			byte[] tabNbFiles = new byte[4];
			byte[] tabFileSize = new byte[8];
			int iSize = 0;
			int iNbFiles2 = 1;
			long lFileSizeCopied = 0;
			int i, j;

			// Parameters check !
			if (strExtractPath == null || strExtractPath.Length == 0)
			{
				return E_SplitResult.Error;
			}

			// Trying to create directory, if does not exist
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
				input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001.xtm", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
				arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+".001.xtm");
			}
			catch(Exception e)
			{
				strError = e.Message;
				return E_SplitResult.Error;
			}

			// Read first header
			try
			{
				// Skip XtremSplit and a 1 byte, max = 255 chars for filename
				input.Seek(40, SeekOrigin.Begin);

				// Get the original filename
				input.Read(buffer, 0, 1);
				// This byte is the name length. Only the first iSize characters of the 50 bytes
				// read next form the name.
				iSize = buffer[0];
				input.Read(buffer, 0, 50);
				for (i = 0; i < 50; i++)
				{
					// Bytes above 127 are not ASCII, so they are replaced before decoding, and
					// such characters in the name come out changed.
					if (buffer[i] > 127)
					{
						buffer[i] = 50;	// Le caractère '2'
					}
				}
				strNomFicOrig = Encoding.ASCII.GetString (buffer).Substring(0, iSize);

				// Get if file have a MD5 to check !
				input.Read(buffer, 0, 1);
				// Any nonzero byte sets the flag.
				bIsMD5 = buffer[0] > 0;

				// Get the number of file to unsplit.
				input.Read(tabNbFiles, 0, 4);
				// BitConverter uses the machine's byte order for the 4-byte count and the 8-byte
				// size. After these reads the stream is at byte 104 (40+1+50+1+4+8), where the
				// first part's data begins.
				iNbFiles = BitConverter.ToInt32(tabNbFiles, 0);

				// Get the original filesize
				input.Read(tabFileSize, 0, 8);
				lFileSize = BitConverter.ToInt64(tabFileSize, 0);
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
				// strNomFicOrig comes from the file, so a name such as ..\x would resolve outside
				// the extract directory. The throw lands in the catch below and returns Error
				// before any output file is created.
				if (!IsInsideDirectory(strOutputPath, strExtractPath))
				{
					throw new IOException("Invalid original file name: " + strNomFicOrig);
				}
				output = new FileStream(strOutputPath, FileMode.Create, FileAccess.Write, FileShare.None, 1048576);
				// With a count of 0 or less the loop never runs, and an empty output file is kept
				// with Ok.
				while (iNbFiles2 <= iNbFiles)
				{
					// Get header, if file is end
					if (iNbFiles2 == iNbFiles)
					{
						// last file, skip header, write data
						do
						{
							j = 0;
							// In the last part, reads are capped at the bytes still owed. For
							// example, a size of 5,000,000 with 4,000,000 already copied reads
							// 1,000,000 and stops, so bytes past the recorded size are never
							// written. A read of 0 also ends the loop.
							if ((lFileSize - lFileSizeCopied) <= 2097152)
							{
								j = input.Read(buffer, 0, (int)(lFileSize - lFileSizeCopied));
							}
							else
							{
								j = input.Read(buffer, 0, 2097152); 
							}
							output.Write(buffer, 0, j);
							lFileSizeCopied += j;
							// Read all that we can, ignore garbage...
						} while (lFileSizeCopied < lFileSize && j > 0);
					}
					else
					{
						// Earlier parts are copied to their end from the current position, which
						// is byte 104 for the first part and byte 0 for later ones. Every byte
						// counts toward lFileSizeCopied, which bounds the last part.
						j = 0;
						while ((j = input.Read(buffer, 0, 2097152)) > 0) 
						{
							output.Write(buffer, 0, j);
							lFileSizeCopied += j;
						}
					}
					output.Flush();
					input.Close();
					input = null;

					// So no more file to do ?
					iNbFiles2 += 1;
					// A missing next part throws and returns Error. Progress then reports the next
					// number, so for 3 parts the events carry (2,3), (3,3) and (4,3).
					if (iNbFiles2 <= iNbFiles)
					{
						// Open next file, skip header
						input = new FileStream(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0') + ".xtm", FileMode.Open, FileAccess.Read, FileShare.None, 1048576);
						arrStrFileList.Add(Path.GetFullPath(strPath)+Path.AltDirectorySeparatorChar+strRootName+"."+iNbFiles2.ToString().PadLeft(3, '0') + ".xtm");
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
			// Appending a separator keeps C:\out from matching C:\outside\file. Both paths are
			// made absolute first, which resolves .. segments, and the comparison ignores case.
			string strBase = Path.GetFullPath(strDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(strFilePath).StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
		}
	}
}
