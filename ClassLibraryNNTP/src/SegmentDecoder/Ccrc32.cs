/*
 * Computes a 32-bit table-driven checksum over a byte array, a string, a range of a stream, or
 * bytes fed in one at a time. Each path starts a register at 0xFFFFFFFF and folds in every byte:
 * it shifts the register right 8 bits and XORs it with the table entry chosen by the register's
 * low byte XOR the input byte. At the end it XORs with 0xFFFFFFFF again. The one-shot CRC
 * overloads keep their register local, while StartByteCRC, AddByteCRC and EndByteCRC share the
 * field m_CRC and are meant to be called in that order.
 */
using System;
using System.Text;
using System.IO;
using ClassLibraryNNTP.Properties;

namespace ClassLibraryNNTP.SegmentDecoder{
	public class Ccrc32
	{
		/// <summary>
		/// The index is always 0 to 255, because it is the register's low byte XOR one input byte.
		/// Every entry fits in 32 bits, so XORing one into the shifted register keeps the register
		/// within 32 bits even though the type is ulong.
		/// </summary>
		private static readonly ulong[] crcLookup = new ulong[] { 
													  0, 
													  1996959894, 
													  3993919788, 
													  2567524794, 
													  124634137, 
													  1886057615, 
													  3915621685, 
													  2657392035, 
													  249268274, 
													  2044508324, 
													  3772115230, 
													  2547177864, 
													  162941995, 
													  2125561021, 
													  3887607047, 
													  2428444049, 
													  498536548, 
													  1789927666, 
													  4089016648, 
													  2227061214, 
													  450548861, 
													  1843258603, 
													  4107580753, 
													  2211677639, 
													  325883990, 
													  1684777152, 
													  4251122042, 
													  2321926636, 
													  335633487, 
													  1661365465, 
													  4195302755, 
													  2366115317, 
													  997073096, 
													  1281953886, 
													  3579855332, 
													  2724688242, 
													  1006888145, 
													  1258607687, 
													  3524101629, 
													  2768942443, 
													  901097722, 
													  1119000684, 
													  3686517206, 
													  2898065728, 
													  853044451, 
													  1172266101, 
													  3705015759, 
													  2882616665, 
													  651767980, 
													  1373503546, 
													  3369554304, 
													  3218104598, 
													  565507253, 
													  1454621731, 
													  3485111705, 
													  3099436303, 
													  671266974, 
													  1594198024, 
													  3322730930, 
													  2970347812, 
													  795835527, 
													  1483230225, 
													  3244367275, 
													  3060149565, 
													  1994146192, 
													  31158534, 
													  2563907772, 
													  4023717930, 
													  1907459465, 
													  112637215, 
													  2680153253, 
													  3904427059, 
													  2013776290, 
													  251722036, 
													  2517215374, 
													  3775830040, 
													  2137656763, 
													  141376813, 
													  2439277719, 
													  3865271297, 
													  1802195444, 
													  476864866, 
													  2238001368, 
													  4066508878, 
													  1812370925, 
													  453092731, 
													  2181625025, 
													  4111451223, 
													  1706088902, 
													  314042704, 
													  2344532202, 
													  4240017532, 
													  1658658271, 
													  366619977, 
													  2362670323, 
													  4224994405, 
													  1303535960, 
													  984961486, 
													  2747007092, 
													  3569037538, 
													  1256170817, 
													  1037604311, 
													  2765210733, 
													  3554079995, 
													  1131014506, 
													  879679996, 
													  2909243462, 
													  3663771856, 
													  1141124467, 
													  855842277, 
													  2852801631, 
													  3708648649, 
													  1342533948, 
													  654459306, 
													  3188396048, 
													  3373015174, 
													  1466479909, 
													  544179635, 
													  3110523913, 
													  3462522015, 
													  1591671054, 
													  702138776, 
													  2966460450, 
													  3352799412, 
													  1504918807, 
													  783551873, 
													  3082640443, 
													  3233442989, 
													  3988292384, 
													  2596254646, 
													  62317068, 
													  1957810842, 
													  3939845945, 
													  2647816111, 
													  81470997, 
													  1943803523, 
													  3814918930, 
													  2489596804, 
													  225274430, 
													  2053790376, 
													  3826175755, 
													  2466906013, 
													  167816743, 
													  2097651377, 
													  4027552580, 
													  2265490386, 
													  503444072, 
													  1762050814, 
													  4150417245, 
													  2154129355, 
													  426522225, 
													  1852507879, 
													  4275313526, 
													  2312317920, 
													  282753626, 
													  1742555852, 
													  4189708143, 
													  2394877945, 
													  397917763, 
													  1622183637, 
													  3604390888, 
													  2714866558, 
													  953729732, 
													  1340076626, 
													  3518719985, 
													  2797360999, 
													  1068828381, 
													  1219638859, 
													  3624741850, 
													  2936675148, 
													  906185462, 
													  1090812512, 
													  3747672003, 
													  2825379669, 
													  829329135, 
													  1181335161, 
													  3412177804, 
													  3160834842, 
													  628085408, 
													  1382605366, 
													  3423369109, 
													  3138078467, 
													  570562233, 
													  1426400815, 
													  3317316542, 
													  2998733608, 
													  733239954, 
													  1555261956, 
													  3268935591, 
													  3050360625, 
													  752459403, 
													  1541320221, 
													  2607071920, 
													  3965973030, 
													  1969922972, 
													  40735498, 
													  2617837225, 
													  3943577151, 
													  1913087877, 
													  83908371, 
													  2512341634, 
													  3803740692, 
													  2075208622, 
													  213261112, 
													  2463272603, 
													  3855990285, 
													  2094854071, 
													  198958881, 
													  2262029012, 
													  4057260610, 
													  1759359992, 
													  534414190, 
													  2176718541, 
													  4139329115, 
													  1873836001, 
													  414664567, 
													  2282248934, 
													  4279200368, 
													  1711684554, 
													  285281116, 
													  2405801727, 
													  4167216745, 
													  1634467795, 
													  376229701, 
													  2685067896, 
													  3608007406, 
													  1308918612, 
													  956543938, 
													  2808555105, 
													  3495958263, 
													  1231636301, 
													  1047427035, 
													  2932959818, 
													  3654703836, 
													  1088359270, 
													  936918000, 
													  2847714899, 
													  3736837829, 
													  1202900863, 
													  817233897, 
													  3183342108, 
													  3401237130, 
													  1404277552, 
													  615818150, 
													  3134207493, 
													  3453421203, 
													  1423857449, 
													  601450431, 
													  3009837614, 
													  3294710456, 
													  1567103746, 
													  711928724, 
													  3020668471, 
													  3272380065, 
													  1510334235, 
													  755167117
													  };

		/// <summary>
		/// Strings are converted to Windows-1252 bytes before hashing, so the result does not
		/// depend on the platform's default encoding. Characters that code page lacks go through
		/// the encoding's replacement fallback, so different such characters can produce the same
		/// checksum.
		/// </summary>
		private static readonly Encoding encoder = Encoding.GetEncoding(1252);
		/// <summary>
		/// Serves both as the starting register and as the final XOR. With no input bytes the two
		/// cancel, so an empty array or empty string gives 0.
		/// </summary>
		private static readonly ulong ulInitXor = 0xFFFFFFFF;

		/// <summary>
		/// Because this starts at the init value, a new instance can take AddByteCRC calls without
		/// first calling StartByteCRC.
		/// </summary>
		private ulong m_CRC = ulInitXor;
		
		public Ccrc32(){
		}

		#region public methods
		/// <summary>
		/// Covers the whole stream from offset 0, whatever its current position, and that position
		/// is restored afterwards. The stream must support Length and setting Position.
		/// </summary>
		public long CRC(Stream st){
			return CRC(st, 0, st.Length);
		}
		
		/// <summary>
		/// Throws before reading when beginPosition + length passes the end of the stream. For
		/// example, on a 100-byte stream, 90 and 20 throw, while 90 and 10 hash the last 10 bytes.
		/// </summary>
		public long CRC(Stream st, long beginPosition, long length){
			ulong result = ulInitXor;
			long oldPosition = st.Position;
			long newPosition = beginPosition + length;
			
			if (newPosition > st.Length)
				throw new Exception( "Out of bounds. beginposition + length is greater than the length of the Stream" ); 
			
			try{
				st.Position = beginPosition;
                byte byb;
                // The BufferedStream can read ahead on the underlying stream, so restoring the
                // saved position after the loop is what returns the caller's stream to where it
                // was.
                BufferedStream bs = new BufferedStream(st);
				for (long i = beginPosition; i < newPosition; i++) {
                    // At the end of the stream ReadByte returns -1, which Convert.ToByte rejects.
                    // That exception, like any read error, is printed to the console and ends the
                    // loop, and the checksum of the bytes folded so far is still returned.
                    byb = Convert.ToByte(bs.ReadByte());
					result = (result >> 8) ^ crcLookup[(result & 0xff) ^ byb];
				}
            }catch (Exception e){
                Console.WriteLine(e.ToString());
            } 
			
			st.Position = oldPosition;
			// The register never exceeds 32 bits, so this conversion cannot overflow and the
			// result lies between 0 and 4294967295.
			return Convert.ToInt64(result ^ ulInitXor);			
		}


		public long CRC(string text) {
			byte[] by = encoder.GetBytes(text);
			return CRC(by);
		}

		/// <summary>
		/// Applies the same fold as the stream overload to an in-memory array. A null array throws
		/// on by.Length.
		/// </summary>
		public long CRC(byte[] by) {
			ulong result = ulInitXor; 
		
			long lengthOfByteArray = by.Length;        
			for (long i = 0; i < lengthOfByteArray; i++) {
				result = (result >> 8) ^ crcLookup[(result & 0xff) ^ by[i]];
			}
			return Convert.ToInt64(result ^ ulInitXor);        
		}

		/// <summary>
		/// Needed before a new sequence on a reused instance, because EndByteCRC does not reset the
		/// register.
		/// </summary>
		public void StartByteCRC(){
			m_CRC = ulInitXor;
		}

		/// <summary>
		/// Applies the final XOR to a copy of the register. Calling it twice gives the same value,
		/// and more bytes may still be added afterwards.
		/// </summary>
		public long EndByteCRC(){
			return Convert.ToInt64(m_CRC ^ ulInitXor);
		}

		/// <summary>
		/// After StartByteCRC, feeding an array's bytes here one by one gives the same result as
		/// CRC(byte[]) on that array.
		/// </summary>
		public void AddByteCRC(byte b){
			m_CRC = (m_CRC >> 8) ^ crcLookup[(m_CRC & 0xff) ^ b];
		}
		#endregion 
	}
}
