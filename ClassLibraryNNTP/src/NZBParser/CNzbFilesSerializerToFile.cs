/*
 * Saves a CNzbFiles job to a named file and loads it back with BinaryFormatter, so the same fields
 * survive as in the byte-array round trip.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ClassLibraryNNTP.NZBParser;

namespace ClassLibraryNNTP.NzbParser
{
    public class CNzbFilesSerializerToFile
    {
        public CNzbFilesSerializerToFile()
        {
        }
        //********************************************
        public void SerializeObject(string filename, CNzbFiles objectToSerialize)
        {
            // FileMode.Create replaces any existing file of that name, so an earlier save is
            // overwritten.
            Stream oStream = File.Open(filename, FileMode.Create);
            BinaryFormatter oBinFormatter = new BinaryFormatter();
            oBinFormatter.Serialize(oStream, objectToSerialize);
            oStream.Close();
        }
        //********************************************        
        public CNzbFiles DeSerializeObject(string filename)
        {
            CNzbFiles oRetCNzbFiles;            
            // FileMode.Open requires the file to exist and throws FileNotFoundException otherwise.
            Stream oStream = File.Open(filename, FileMode.Open);
            BinaryFormatter oBinFormatter = new BinaryFormatter();            
            oRetCNzbFiles = (CNzbFiles) oBinFormatter.Deserialize(oStream);
            oStream.Close();
            return oRetCNzbFiles;
        }
    }
}
