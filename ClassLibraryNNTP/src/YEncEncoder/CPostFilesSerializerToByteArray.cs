/*
 * Converts a CPostFiles object to a byte array with BinaryFormatter through a MemoryStream, and
 * reads such an array back into a CPostFiles.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ClassLibraryNNTP.YEncEncoder{
	public class CPostFilesSerializerToByteArray{

		public CPostFilesSerializerToByteArray(){}
		
		public byte[] SerializeObject(CPostFiles objectToSerialize)		
		{
			MemoryStream memoryStream = new MemoryStream();
			
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, objectToSerialize);
			
			return memoryStream.ToArray();
		}

		public CPostFiles DeSerializeObject(byte[] tabObject)
		{
			CPostFiles objectToSerialize;

			MemoryStream memoryStream = new MemoryStream(tabObject);
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			// The cast throws InvalidCastException if the bytes hold a different type.
			objectToSerialize =  (CPostFiles)binaryFormatter.Deserialize(memoryStream);
		    memoryStream.Close();
			
			return objectToSerialize;
		}

	}
}
