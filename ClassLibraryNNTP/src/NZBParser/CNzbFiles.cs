/*
 * Holds the list of CNntpFile entries that make up one download job, together with its id,
 * extraction directory, separate folder name and status flags. The byte totals and IsComplete are
 * recomputed from the list on every read, so they reflect the files' current states.
 * SmartFileOrder reorders the list in place and can pause par2 volume files; SortByNameComparer
 * supplies its subject order. Serialisation goes through ISerializable and stores the file list as
 * a single ArrayList value.
 */
using System;
using System.Collections;

namespace ClassLibraryNNTP.NZBParser
{	
    [Serializable()]
    [System.Xml.Serialization.XmlInclude(typeof(CNntpFile))]
    public class CNzbFiles : System.Runtime.Serialization.ISerializable
	{
        /// <summary>
        /// Volatile, so a value written by one thread is seen by other threads reading
        /// RepairAndExtractDone.
        /// </summary>
        volatile bool   bRepairAndExtractDone;        
        int             iNzbId;
        bool            bIsBatched;
        string          strSeparatedFolderName = "";
        /// <summary>
        /// Holds CNntpFile objects only; every loop and accessor casts the elements to that type.
        /// </summary>
        ArrayList       arrFiles = new ArrayList();
        string          strExtractDir = "";        
        //********************************************
		public CNzbFiles()
		{
		}
		// the special constructor (used for deserialization)  
		public CNzbFiles(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) 
		{ 
			// bIsBatched is not among the serialised values, so it reads false after
			// deserialisation.
			this.strSeparatedFolderName = (string)info.GetValue("strSeparatedFolderName", typeof(string));
			this.bRepairAndExtractDone  = (bool)info.GetValue("bRepairAndExtractDone", typeof(bool));
			this.arrFiles               = (ArrayList)info.GetValue("arrFiles", typeof(ArrayList));
			this.iNzbId                 = (int)info.GetValue("iNzbId", typeof(int));
            this.strExtractDir          = (string)info.GetValue("strExtractDir", typeof(string));
		}


		// the method to set the object data 
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) 
		{
			info.AddValue("strSeparatedFolderName", this.strSeparatedFolderName);
			info.AddValue("bRepairAndExtractDone", this.bRepairAndExtractDone);
			info.AddValue("arrFiles", this.arrFiles);
			info.AddValue("iNzbId", this.iNzbId);
            info.AddValue("strExtractDir", this.strExtractDir);
		}


        //********************************************        
        public string ExtractDirectory
        {
            get { return this.strExtractDir; }
            set { this.strExtractDir = value; }
        }
        //********************************************
        public int NzbId
        {
            get { return this.iNzbId; }
            set { this.iNzbId = value; }
        }
        //********************************************
        public bool IsBatched
        {
            get { return this.bIsBatched; }
            set { this.bIsBatched = value; }
        }
        //********************************************
        public bool IsComplete
        {
            get 
            { 			    
                // True when every file is assembled, cancelled or paused, so an empty list counts
                // as complete; the first file in any other state ends the scan.
                bool bRet = true;
                for(int i = 0; i < this.GetNbFiles(); i++)
                {
                    if(!((CNntpFile)this.arrFiles[i]).PartsAssemblied &&
                        !((CNntpFile)this.arrFiles[i]).Canceled && 
                        !((CNntpFile)this.arrFiles[i]).IsPaused
                        ) //paused et cancel autorisés
                    {
                        bRet = false;
                        break;
                    }
                }
                return bRet; 
            }
        }
        //********************************************
        public bool RepairAndExtractDone
        {
            get { return this.bRepairAndExtractDone; }
            set { this.bRepairAndExtractDone = value; }
        }
        //********************************************
        public string  SeparatedFolderName
        {
            get { return this.strSeparatedFolderName; }
            set { this.strSeparatedFolderName = value; }
        }
        //********************************************
        public ArrayList ArrayFiles
        {
            get { return this.arrFiles; }
            set { this.arrFiles = value; }
        }

        //********************************************
        //********************************************        
        public long NbTotalBytesDownloaded 
        { 
            get 
            { 
                // Cancelled files are left out here, whereas NbTotalBytes counts every file and
                // NbTotalBytesWithoutPausedFiles drops both paused and cancelled ones.
                long lRet = 0;
                foreach(CNntpFile Filestmp in this.arrFiles)
                {
                    if(!Filestmp.Canceled)
                        lRet += Filestmp.NbBytesDownloaded;
                }
                return lRet; 
            } 
        }
        //******************************************** 
        public long NbTotalBytes 
        { 
            get 
            { 
                long lRet = 0;
                foreach(CNntpFile Filestmp in this.arrFiles)
                    lRet += Filestmp.NbBytes;                
                return lRet; 
            } 
        }
        //******************************************** 
        public long NbTotalBytesWithoutPausedFiles 
        { 
            get 
            { 
                long lRet = 0;
                foreach(CNntpFile Filestmp in this.arrFiles)
                    if(!Filestmp.IsPaused && !Filestmp.Canceled)
                        lRet += Filestmp.NbBytes;                
                return lRet; 
            } 
        }
        //******************************************** 
        //******************************************** 
        //******************************************** 
        public void SmartFileOrder(bool bSmartDownload)
        {
            // Rebuilds the order in three groups. First come par2 files without ".VOL" in the
            // subject (base files), in their original order. Then come all non-par2 files, then
            // the remaining par2 volume files, both groups sorted by subject. Example:
            // "a.vol01+02.par2", "a.part2.rar", "a.par2", "a.part1.rar" become "a.par2",
            // "a.part1.rar", "a.part2.rar", "a.vol01+02.par2".
            ArrayList arrFilesSorted  = new ArrayList(arrFiles.Count);
            ArrayList arrFilesNoPar   = new ArrayList(arrFiles.Count);

            ArrayList arrFilesPar2    = new ArrayList(arrFiles.Count);
            ArrayList arrFilesPar2Base = new ArrayList(arrFiles.Count);
            
            CNntpFile Filestmp1 = null;
            bool      bIsFilePar2       = false;        
            //********************************************
            //********************************************
            //phase d'extraction des fichiers par2
            for(int i = 0; i < arrFiles.Count; i++)
            {
                // Classification is a case-insensitive substring test on the subject, so ".par2"
                // anywhere in it counts, not only at the end.
                try { bIsFilePar2 = (((CNntpFile)arrFiles[i]).Subject.ToUpper().IndexOf(".PAR2") != -1);
                } catch (Exception) {}
            
                if(!bIsFilePar2)
                    arrFilesNoPar.Add(this.arrFiles[i]);//add non Par2 file
                else
                {//gestion des fichiers par2                    
                    try
                    {
                        if(((CNntpFile)this.arrFiles[i]).Subject.ToUpper().IndexOf(".VOL") == -1) //si c'est le file de base
                            arrFilesPar2Base.Add(this.arrFiles[i]); //on l'ajoute
                    }
                    catch (Exception)
                    { }
                    // Base files go into both lists; the next loop moves them to the front and
                    // removes them from the volume list, so none appears twice.
                    arrFilesPar2.Add(this.arrFiles[i]);
                }
            }//fin phase d'extraction des fichiers par2
            //********************************************
            //********************************************
            //link entre les fichiers par2 et les fichiers vol
            for(int i = 0; i < arrFilesPar2Base.Count; i++)
            {
                Filestmp1 = (CNntpFile)arrFilesPar2Base[i];
                arrFilesSorted.Add(Filestmp1);
                arrFilesPar2.Remove(Filestmp1);
            }
            arrFilesPar2Base.Clear();
            //fin de link entre les fichiers par2 et les fichiers vol
            //********************************************
            //********************************************            
            SortByNameComparer sortByNameComparer = new SortByNameComparer();
            // String.CompareTo compares using the current culture, and ArrayList.Sort is not
            // stable, so files with equal subjects may end up in either order.
            arrFilesNoPar.Sort(sortByNameComparer);
            
            for(int i = 0; i < arrFilesNoPar.Count; i++)
            {
                arrFilesSorted.Add(arrFilesNoPar[i]);
            }
            //********************************************                   
            //********************************************
            //traitement des vol restant, mise en paused, rajout des forgottens
            arrFilesPar2.Sort(sortByNameComparer);
            // Every volume file's pause flag is overwritten, whatever it was before: paused when
            // bSmartDownload is true, unpaused when false.
            for(int i = 0; i < arrFilesPar2.Count; i++)
            {
                ((CNntpFile)arrFilesPar2[i]).IsPaused = bSmartDownload; 
                arrFilesSorted.Add(arrFilesPar2[i]);
            }
            //fin de traitement des vol restant, mise en paused, rajout des forgotten
            //********************************************
            //********************************************
            this.arrFiles.Clear();
            // The sorted entries are copied back into the same list object, so a list obtained
            // earlier through ArrayFiles sees the new order.
            for(int i = 0; i < arrFilesSorted.Count; i++)
                this.arrFiles.Add(arrFilesSorted[i]);
        }


		//******************************************** 
		public void AddFile(CNntpFile oFile)
		{
			this.arrFiles.Add(oFile);
		}
		//******************************************** 
		public int GetNbFiles()
		{
            return this.arrFiles.Count;
		}
		//******************************************** 
		public CNntpFile GetFile(int iIdx)
		{
            // Out-of-range indices, including negative ones, give null instead of an exception;
            // iIdx+1 > count is the same test as iIdx >= count.
            if(iIdx < 0 || iIdx+1 > this.GetNbFiles())
                return null;

			return (CNntpFile)this.arrFiles[iIdx];
		}
		//******************************************** 
	}

    /// <summary>
    /// Orders files by their subject strings; SmartFileOrder uses it for both the non-par2 group
    /// and the volume group.
    /// </summary>
    class SortByNameComparer : IComparer
    {
        int IComparer.Compare(object a, object b)
        {
            CNntpFile Filestmp1 = (CNntpFile)a;
            CNntpFile Filestmp2 = (CNntpFile)b;
            return Filestmp1.Subject.CompareTo(Filestmp2.Subject);
        }
    }
}
