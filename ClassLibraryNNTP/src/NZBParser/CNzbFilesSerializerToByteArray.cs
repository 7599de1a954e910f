/*
 * Round-trips a CNzbFiles job through a byte array with BinaryFormatter over a MemoryStream; the
 * job's own GetObjectData and deserialisation constructor decide which fields survive.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ClassLibraryNNTP.NZBParser;

namespace ClassLibraryNNTP.NzbParser
{
    public class CNzbFilesSerializerToByteArray
    {
        public CNzbFilesSerializerToByteArray()
        {
        }
        //********************************************
        public byte[] SerializeObject(CNzbFiles objectToSerialize)
        {
            MemoryStream oStream = new MemoryStream();
            BinaryFormatter oBinFormatter = new BinaryFormatter();
            oBinFormatter.Serialize(oStream, objectToSerialize);
            // ToArray copies the whole buffer regardless of the stream's current position.
            return oStream.ToArray();
        }
        //********************************************        
        public CNzbFiles DeSerializeObject(byte[] tabObject)
        {
            CNzbFiles oRetCNzbFiles;            
            MemoryStream oStream = new MemoryStream(tabObject);
            BinaryFormatter oBinFormatter = new BinaryFormatter();            
            // The cast throws InvalidCastException if the bytes hold a different root type.
            oRetCNzbFiles = (CNzbFiles) oBinFormatter.Deserialize(oStream);
            oStream.Close();
            return oRetCNzbFiles;
        }
    }
}
