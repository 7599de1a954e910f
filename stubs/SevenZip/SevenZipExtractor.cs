// Stand-in for the SevenZipSharp wrapper (SevenZip.SevenZipExtractor, which needs the native 7z.dll):
// extracts rar (also .part1.rar and .rar/.r00 volumes), 7z (also split .7z.001) and zip archives
// through SharpCompress, and raises Extracting with the percentage of entries written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace SevenZip
{
	public class PercentDoneEventArgs : EventArgs
	{
		private readonly byte _bytePercentDone;

		internal PercentDoneEventArgs(byte percentDone)
		{
			_bytePercentDone = percentDone;
		}

		public byte PercentDone
		{
			get { return _bytePercentDone; }
		}
	}

	public class SevenZipExtractor : IDisposable
	{
		private IArchive _oArchive;

		public event EventHandler<PercentDoneEventArgs> Extracting;

		public SevenZipExtractor(string archiveFullName)
		{
			// The volumes that belong to the same archive (next .partN.rar, .r00.., .7z.002..) are
			// found from the first one.
			IEnumerable<FileInfo> parts = ArchiveFactory.GetFileParts(new FileInfo(archiveFullName));
			_oArchive = ArchiveFactory.OpenArchive(parts, ReaderOptions.ForFilePath);
		}

		public void ExtractArchive(string directory)
		{
			Directory.CreateDirectory(directory);
			ExtractionOptions options = new ExtractionOptions(true, true);
			int iTotal = _oArchive.Entries.Count(entry => !entry.IsDirectory);
			int iDone = 0;

			if (_oArchive.IsSolid || _oArchive.Type == ArchiveType.SevenZip)
			{
				// Solid archives and 7z are read in one pass.
				using (IReader reader = _oArchive.ExtractAllEntries())
				{
					while (reader.MoveToNextEntry())
					{
						if (reader.Entry.IsDirectory)
							continue;
						reader.WriteEntryToDirectory(directory, options);
						OnExtracting(++iDone, iTotal);
					}
				}
			}
			else
			{
				foreach (IArchiveEntry entry in _oArchive.Entries)
				{
					if (entry.IsDirectory)
						continue;
					entry.WriteToDirectory(directory, options);
					OnExtracting(++iDone, iTotal);
				}
			}
		}

		private void OnExtracting(int iDone, int iTotal)
		{
			EventHandler<PercentDoneEventArgs> handler = Extracting;
			if (handler != null)
				handler(this, new PercentDoneEventArgs((byte)(iTotal > 0 ? iDone * 100 / iTotal : 100)));
		}

		public void Dispose()
		{
			if (_oArchive != null)
			{
				_oArchive.Dispose();
				_oArchive = null;
			}
		}
	}
}
