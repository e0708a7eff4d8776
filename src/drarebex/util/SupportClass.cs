/*
 * Gathers helper code for colors, arrays, reflection, threads, binary streams, drawing state, text
 * layout, tokenizing and number formatting. The static methods convert between HSB and packed RGB
 * colors and between signed bytes, bytes, chars and objects. MemoryStream and DataStream attach a
 * BinaryReader and BinaryWriter to themselves, so every typed read or write moves one shared
 * Position, and data must be read back in the same order and widths it was written.
 * GraphicsManager keeps one static table of drawing settings per Graphics object, which its static
 * drawing helpers consult. Tokenizer and TextNumberFormat are standalone stateful helpers whose
 * results depend on the order of calls made on one instance.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;

namespace drarebex.util
{
	/*******************************/
	public class SupportClass
	{
		/*******************************/
		// Support Methods
		public static Color GetHSBColor(double h, double s, double b)
		{
			// Wraps the packed value from HSBtoRGB, whose alpha byte is always 0xFF, so the
			// returned color is fully opaque.
			return Color.FromArgb(HSBtoRGB(h, s, b));
		}

		/// <summary>
		/// Turns hue, saturation and brightness, each expected in 0..1, into a packed 0xAARRGGBB
		/// int. Only the fractional part of the hue is used, so 1.25 acts like 0.25 and -0.25 like
		/// 0.75. Example h=0.5, s=1, b=1: H=3, f=0, t1=0, t2=1, t3=0, so case 3 gives R=0, G=255,
		/// B=255, which packs to 0xFF00FFFF.
		/// </summary>
		public static int HSBtoRGB(double h, double s, double b)
		{
			uint R = 0, G = 0, B = 0;
			// Zero saturation means a gray: all three channels take the brightness, for example
			// b=0.5 gives 127 each after truncation.
			if (s == 0)
			{
				uint temp = (uint) (b*255.0f);
				R = temp; G = temp; B = temp;
			}
			else 
			{
				// H lies in [0,6); its integer part picks one of six hue sectors and f is the
				// position inside that sector.
				double H = (h - Math.Floor(h)) * 6.0;
				double f = H - Math.Floor(H);
				// t1 is the lowest channel level, t2 falls and t3 rises across a sector; each case
				// hands b, t1 and one of the ramps to R, G and B in rotation.
				double t1 = b * (1.0 - s);
				double t2 = b * (1.0 - (s * f));
				double t3 = b * (1.0 - s * (1.0 - f));
				// The casts to uint truncate rather than round, so 255*0.999 becomes 254.
				switch((int)H)
				{
					case 0:
						R = (uint) (255*b);
						G = (uint) (255*t3);
						B = (uint) (255*t1);
						break;
					case 1:
						R = (uint) (255*t2);
						G = (uint) (255*b);
						B = (uint) (255*t1);
						break;
					case 2:
						R = (uint) (255*t1);
						G = (uint) (255*b);
						B = (uint) (255*t3);
						break;
					case 3:
						R = (uint) (255*t1);
						G = (uint) (255*t2);
						B = (uint) (255*b);
						break;
					case 4:
						R = (uint) (255*t3);
						G = (uint) (255*t1);
						B = (uint) (255*b);
						break;
					case 5:
						R = (uint) (255*b);
						G = (uint) (255*t1);
						B = (uint) (255*t2);
						break;
				}
			}

			// Alpha is forced to 255 and R, G, B go to bits 16, 8 and 0; unchecked is needed
			// because 0xFF000000 is larger than int.MaxValue.
			return unchecked((int)0xFF000000) | (int)R << 16 |(int)G << 8|(int)B;
		}

		/// <summary>
		/// Inverse of HSBtoRGB: takes channel ints in 0..255 and fills slots 0..2 with hue,
		/// saturation and brightness in 0..1. A caller may pass an array of at least three elements
		/// to reuse it; null allocates one. Example (0,255,255): cmax 255, cmin 0, brightness 1,
		/// saturation 1, redc 1, greenc 0, bluec 0; green is the maximum, so hue = (2+1-0)/6 = 0.5,
		/// matching the HSBtoRGB trace.
		/// </summary>
		public static double[] RGBtoHSB(int i, int j, int k, double[] HSBValues)
		{
			if (HSBValues == null)
				HSBValues = new double[3];

			// cmax and cmin end up as the largest and smallest of the three channels.
			int cmax = (i > j) ? i : j, cmin = (i < j) ? i : j;
			if (k > cmax) cmax = k;
			if (k < cmin) cmin = k;

			float dHue=0f, dBrightness=cmax/255f, dSaturation;
			// Black has cmax 0; saturation is set to 0 there instead of dividing by zero.
			if(cmax!=0)
				dSaturation=(float)(cmax-cmin)/cmax;
			else
				dSaturation=0;
			// A gray has no hue, so it is reported as 0.
			if(dSaturation==0)
				dHue=0;
			else
			{				
				// Each value is that channel's distance from the maximum, scaled by the channel
				// range, so the maximum channel gets 0 and the minimum gets 1.
				float redc = (float)(cmax - i) / (cmax - cmin);
				float greenc = (float)(cmax - j) / (cmax - cmin);
				float bluec = (float)(cmax - k) / (cmax - cmin);
				// The maximum channel picks the base offset 0, 2 or 4, which after the division by
				// 6 becomes the red, green or blue third of the hue circle; ties are resolved red
				// first, then green.
				if (i == cmax) dHue = bluec - greenc;
				else if (j == cmax) dHue = (float)2 + redc - bluec;
				else dHue = (float)4 + greenc - redc;
				dHue = dHue / 6;
				// A negative result wraps into [0,1): (255,0,128) gives greenc 1, bluec about
				// 0.498, hue about -0.502/6 = -0.084, then 0.916.
				if (dHue < 0) dHue = dHue + (float)1;
			}
			HSBValues[0] = dHue;
			HSBValues[1] = dSaturation;
			HSBValues[2] = dBrightness;
			return HSBValues;
		}

		/// <summary>
		/// The Identity overloads return their argument unchanged.
		/// </summary>
		public static long Identity(long literal)
		{
			return literal;
		}

		public static UInt64 Identity(UInt64 literal)
		{
			return literal;
		}

		public static float Identity(float literal)
		{
			return literal;
		}

		public static double Identity(double literal)
		{
			return literal;
		}

		/// <summary>
		/// Writes only the exception's stack trace text, not its type or message, and flushes so
		/// the text reaches the writer's target at once.
		/// </summary>
		public static void WriteStackTrace(Exception throwable, TextWriter stream)
		{
			stream.Write(throwable.StackTrace);
			stream.Flush();
		}

		/// <summary>
		/// Reinterprets each byte as signed; in the default unchecked context 128..255 wrap to
		/// -128..-1, for example 200 becomes -56. Null input gives null instead of throwing.
		/// </summary>
		public static sbyte[] ToSByteArray(byte[] byteArray)
		{
			sbyte[] sbyteArray = null;
			if (byteArray != null)
			{
				sbyteArray = new sbyte[byteArray.Length];
				for(int index=0; index<byteArray.Length; index++)
					sbyteArray[index] = (sbyte) byteArray[index];
			}
			return sbyteArray;
		}

		/// <summary>
		/// Inverse of ToSByteArray: -56 becomes 200 again; null input gives null.
		/// </summary>
		public static byte[] ToByteArray(sbyte[] sbyteArray)
		{
			byte[] byteArray = null;
			if (sbyteArray != null)
			{
				byteArray = new byte[sbyteArray.Length];
				for(int index=0; index<sbyteArray.Length; index++)
					byteArray[index] = (byte) sbyteArray[index];
			}
			return byteArray;
		}

		/// <summary>
		/// Each sbyte is widened to a char with sign extension, so -56 becomes U+FFC8, not U+00C8.
		/// </summary>
		public static char[] ToCharArray(sbyte[] sbyteArray)
		{
			char[] charArray = null;
			if (sbyteArray != null)
			{
				charArray = new char[sbyteArray.Length];
				for(int index=0; index<sbyteArray.Length; index++)
					charArray[index] = (char) sbyteArray[index];
			}
			return charArray;
		}

		/// <summary>
		/// Each byte becomes the char with the same code 0..255; multi-byte sequences are not
		/// decoded.
		/// </summary>
		public static char[] ToCharArray(byte[] byteArray)
		{
			char[] charArray = null;
			if (byteArray != null)
			{
				charArray = new char[byteArray.Length];
				for(int index=0; index<byteArray.Length; index++)
					charArray[index] = (char) byteArray[index];
			}
			return charArray;
		}

		/// <summary>
		/// Uses UTF-8, so a non-ASCII character takes two to four bytes; a null string makes
		/// GetBytes throw ArgumentNullException.
		/// </summary>
		public static byte[] ToByteArray(string sourceString)
		{
			return Encoding.UTF8.GetBytes(sourceString);
		}

		/// <summary>
		/// The (byte) cast on an object is an unboxing, so each element must be a boxed byte; a
		/// boxed int such as 5 throws InvalidCastException.
		/// </summary>
		public static byte[] ToByteArray(object[] tempObjectArray)
		{
			byte[] byteArray = null;
			if (tempObjectArray != null)
			{
				byteArray = new byte[tempObjectArray.Length];
				for(int index=0; index < tempObjectArray.Length; index++)
					byteArray[index] = (byte) tempObjectArray[index];
			}
			return byteArray;
		}

		/// <summary>
		/// Looks the method up on the object's runtime type, so an override in a subclass is what
		/// runs. With parameters, the overload is chosen by the exact runtime types of the
		/// arguments, and a null argument throws NullReferenceException at GetType. Without
		/// parameters, GetMethod(name) throws AmbiguousMatchException if the name is overloaded.
		/// </summary>
		public static Object InvokeMethodAsVirtual(Object tempObject, String method, Object[] parameters)
		{
			System.Reflection.MethodInfo methodInfo;
			Type objType = tempObject.GetType();
			if(parameters != null)
			{
				Type[] objTypes = new Type[parameters.Length];
				for(int index=0; index<parameters.Length; index++)
				{
					objTypes[index] = parameters[index].GetType();
				}
				methodInfo = objType.GetMethod(method, objTypes);
			}
			else
			{
				methodInfo = objType.GetMethod(method);
			}
			// MethodInfo.Invoke wraps anything the target throws in a TargetInvocationException;
			// rethrowing InnerException lets callers catch the target method's own exception type.
			try
			{
				return methodInfo.Invoke(tempObject, parameters);
			}
			catch (Exception throwable)
			{
				throw throwable.InnerException;
			}
		} // InvokeMethodAsVirtual

		/*******************************/
		public static Object AddToHashTable(System.Collections.Hashtable hashTable, Object key, Object newValue)
		{
			// Hashtable.Add throws ArgumentException on a duplicate key, so an existing entry is
			// never overwritten; the new value is returned so the call can be used inside an
			// expression.
			hashTable.Add(key, newValue);
			return newValue;
		}

		/*******************************/
		public class ThreadClass : IThreadRunnable
		{
			/// <summary>
			/// The thread is created in the constructor but not started; a Thread can be started
			/// only once, so a second Start on one instance throws ThreadStateException.
			/// </summary>
			private System.Threading.Thread threadField;

			/// <summary>
			/// Binds the thread to the virtual Run, so a subclass overrides Run to supply the work;
			/// the base Run does nothing.
			/// </summary>
			public ThreadClass()
			{
				threadField = new System.Threading.Thread(new System.Threading.ThreadStart(Run));        
			}

			/// <summary>
			/// With an explicit delegate the thread runs that delegate, and any Run override is not
			/// called.
			/// </summary>
			public ThreadClass(System.Threading.ThreadStart Start)
			{
				threadField = new System.Threading.Thread(Start);        
			}

			public virtual void Run()
			{
			}

			public virtual void Start()
			{
				threadField.Start();
			}

			public String Name
			{
				// A Thread's name can be assigned only once; the null check makes later
				// assignments do nothing instead of throwing InvalidOperationException.
				set
				{
					if(threadField.Name == null)
						threadField.Name = value;
				}
				get
				{
					return threadField.Name;
				}
			}

			public System.Threading.ThreadPriority Priority
			{
				set
				{
					threadField.Priority = value;
				}
				get
				{
					return threadField.Priority;
				}
			}

			public void Abort()
			{
				threadField.Abort();
			}

			/// <summary>
			/// Produces for example "Thread[worker,Normal,]"; an unnamed thread prints an empty
			/// name.
			/// </summary>
			public override String ToString()
			{
				return "Thread[" + this.Name + "," + this.Priority.ToString() + ",]";
			}
		} // class ThreadClass


		/*******************************/
		/// <summary>
		/// Adapters system memory stream to java memory stream class.
		/// </summary>
		public class MemoryStream : System.IO.MemoryStream, IDataStream
		{
			/// <summary>
			/// Reader and writer both wrap this same stream, so they share one Position and reads
			/// and writes interleave at one cursor; each is created only if the stream supports
			/// that direction, otherwise it stays null.
			/// </summary>
			private BinaryReader myBinaryReader;
			private BinaryWriter myBinaryWriter;
			
			/// <summary>
			/// Encoding used by readStringCharsAnsi and writeStringCharsAnsi; it starts as
			/// Encoding.Default.
			/// </summary>
			public System.Text.Encoding EncodingAnsi
			{
				get { return _encodingAnsi; }
				set { _encodingAnsi = value; }
			}
			public long GetLength()
			{
				return Length;
			}
			public long GetPosition()
			{
				return Position;
			}

			public void SetPosition(long pos)
			{
				Position = pos; 
			}

			/// <summary>
			/// Reads exactly qtty bytes and decodes them with EncodingAnsi, so qtty counts bytes,
			/// not characters.
			/// </summary>
			public string readStringCharsAnsi(int qtty)
			{
				if (CanRead)
				{
					byte[] temp = ReadBytes(qtty);
					char[] temp2 = _encodingAnsi.GetChars(temp);
					return new string(temp2);
				}
				else
					return null;
			}

			/// <summary>
			/// Expects an int count, then for each string an int byte length followed by that many
			/// bytes. A count of 0 returns an empty array. The matching writer is WriteInt(count)
			/// and, per string, WriteInt of its encoded byte length plus writeStringCharsAnsi.
			/// </summary>
			public static string[] readStringArray(SupportClass.MemoryStream ms)
			{
				int imax = ms.ReadInt();
				string[] temp = new string[imax];
				for (int i = 0; i < imax; i++)
					temp[i] = ms.readStringCharsAnsi(ms.ReadInt());
				return temp;
			}
			
			/// <summary>
			/// Field initializers run before the constructor bodies, so both encodings are set by
			/// the time a constructor attaches the reader and writer. Encoding.Unicode is UTF-16
			/// little-endian, two bytes per char, as ReadString expects.
			/// </summary>
			private System.Text.Encoding _encodingAnsi = System.Text.Encoding.Default;
			private System.Text.Encoding stringEncoder = Encoding.Unicode;
			
			/// <summary>
			/// All four constructors attach the reader and writer the same way. A stream built over
			/// a caller's byte array cannot grow, so writing past that array's end throws
			/// NotSupportedException.
			/// </summary>
			public MemoryStream() :base()
			{
				if (CanRead)
					myBinaryReader = new BinaryReader(this);
				if (CanWrite)
					myBinaryWriter = new BinaryWriter (this);
			}
			public MemoryStream(int capacity) :base(capacity)
			{
				if (CanRead)
					myBinaryReader = new BinaryReader(this);
				if (CanWrite)
					myBinaryWriter = new BinaryWriter (this);
			}

			public MemoryStream(byte[] arr) :base (arr)
			{
				if (CanRead)
					myBinaryReader = new BinaryReader(this);
				if (CanWrite)
					myBinaryWriter = new BinaryWriter (this);
			}

			public MemoryStream (byte[] arr ,int off, int count) :base(arr,off,count)
			{
				if (CanRead)
					myBinaryReader = new BinaryReader(this);
				if (CanWrite)
					myBinaryWriter = new BinaryWriter (this);
			}

			/// <summary>
			/// Returns this stream itself, so code using BaseStream shares the same Position.
			/// </summary>
			public Stream BaseStream
			{
				get{ return this;}
			}

			public override void Flush()
			{
				long position = Position;
				long s = 0;
				while(s++ < Length)
					ReadByte();
				Position = position;
			}

			/// <summary>
			/// Returns one byte as 0..255, or -1 at the end of the stream, and 0 when the stream is
			/// not readable. DataStream.Read instead reads a four-byte int.
			/// </summary>
			public int Read()
			{
				if (CanRead)
					return ReadByte();
				else
					return 0;
			}

			/// <summary>
			/// The BinaryReader was built without an encoding, so it decodes UTF-8 and one char may
			/// consume one to three bytes; WriteChar writes this layout.
			/// </summary>
			public char ReadChar()
			{
				if (CanRead)
				{
                    return myBinaryReader.ReadChar();
				}
				else
					return '\0';
			}

			public virtual char[] ReadChars(int count)
			{
				char[] temp =null;
				if (CanRead)
				{
					temp = myBinaryReader.ReadChars(count);
				}
				return temp;
			}

			/// <summary>
			/// Reads two little-endian bytes as a short and converts them to a char; WriteUChar
			/// writes this layout.
			/// </summary>
			public char ReadUChar()
			{
				if (CanRead)
					return Convert.ToChar(myBinaryReader.ReadInt16());
				else
					return '\0';
			}
			/// <summary>
			/// Reads four little-endian bytes, and returns 0 without reading when the stream is not
			/// readable; BinaryReader throws EndOfStreamException when fewer than four bytes
			/// remain.
			/// </summary>
			public int ReadInt()
			{
				int val = 0; 
				if (CanRead)
				{
					val = myBinaryReader.ReadInt32();
				}
				return val;
			}

			/// <summary>
			/// Allocates count ints and fills them in order; count 0 gives an empty array and an
			/// unreadable stream gives null.
			/// </summary>
			public virtual int[] ReadInts(int count)
			{
				int[] temp =null;
				if (CanRead)
				{
					temp = new int[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadInt32();
				}
				return temp;
			}

			/// <summary>
			/// Fills array[offset] through array[offset+count-1]; the caller must leave room, or
			/// IndexOutOfRangeException is thrown after the earlier slots were filled.
			/// </summary>
			public virtual void ReadInts(int[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadInt32();
				}
			}
			public short ReadShort()
			{
				short val = 0; 
				if (CanRead)
				{
					val = myBinaryReader.ReadInt16();
				}
				return val;
			}

			public virtual long ReadLong()
			{
				long temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadInt64();
				}
				return temp;
			}

			public virtual UInt64 ReadULong()
			{
				UInt64 temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public virtual UInt64[] ReadULongs(int count)
			{
				UInt64[] temp =null;
				if (CanRead)
				{
					temp = new UInt64[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public double ReadDouble()
			{
				double val = 0; 
				if (CanRead)
				{
					val = myBinaryReader.ReadDouble();
				}
				return val;
			}

			/// <summary>
			/// Allocates the array even when the stream is not readable; ReadDouble then returns 0,
			/// so such a stream yields qtty zeros.
			/// </summary>
			public double[] ReadDoubles(int qtty)
			{
				double[] temp = new double[qtty];
				for(int x=0; x<qtty;x++)
					temp[x] = ReadDouble();
				return temp;
			}

			public virtual void ReadDoubles(double[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadDouble();
				}
			}

			/// <summary>
			/// Reads one byte and treats any nonzero value as true; WriteBoolean writes a single 0
			/// or 1 byte.
			/// </summary>
			public bool ReadBoolean()
			{
				return myBinaryReader.ReadByte()!= 0;
			}
			/// <summary>
			/// Layout is an int char count followed by two bytes per char in UTF-16 little-endian,
			/// for example "Hi" is 02 00 00 00 48 00 69 00; WriteString produces it.
			/// </summary>
			public virtual string ReadString()
			{
				string val = null;
				if (CanRead)
				{
					int len = ReadInt();
					byte[] temp= ReadBytes(len*2);
					char[] temp2 = stringEncoder.GetChars(temp);
					return new string(temp2);
				}
				else
					return val;
			}

			/// <summary>
			/// Reads chars through ReadChar until a NUL; the NUL is kept as the last char, so the
			/// bytes "ab" plus a zero byte give a three-char string.
			/// </summary>
			public virtual string ReadStringNullAnsi()
			{
				if (CanRead)
				{
					string cad = "";
					char ch;
					do
					{
						ch = ReadChar();
						cad+=ch.ToString();
					} while (ch != 0);
					return cad;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Reads through ReadByte one byte at a time and returns exactly qtty bytes.
			/// </summary>
			public byte[] ReadBytes(int qtty)
			{
				byte[] temp = new byte[qtty];
				for(int x=0; x<qtty;x++)
					temp[x] = (byte) ReadByte();
				return temp;
			}

			/// <summary>
			/// Write(byte) writes one byte and Write(int) four; the argument's static type picks
			/// the overload, so a plain literal such as 7 goes to Write(int).
			/// </summary>
			public virtual void Write(byte val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public void Write(int val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			/// <summary>
			/// The BinaryWriter encodes the char in UTF-8, the layout ReadChar decodes.
			/// </summary>
			public void WriteChar(char  val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			/// <summary>
			/// A null array throws NullReferenceException when its Length is read.
			/// </summary>
			public virtual void WriteChars(char[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			/// <summary>
			/// Writes the char's UTF-16 code unit as a two-byte little-endian short; in the default
			/// unchecked context code units above 0x7FFF become negative shorts with the same bits.
			/// </summary>
			public void WriteUChar(char  val)
			{
				if (CanWrite)
				{
					short val2= (short) val;
					myBinaryWriter.Write(val2);
				}
			}

			public virtual void WriteInt(int val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public virtual void WriteInts(int[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteInts(int[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}

			public virtual void WriteLong(long val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public virtual void WriteLongs(long[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteULong(UInt64 val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteULongs(UInt64[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteGuid(System.Guid guid)
			{
			}

			public void WriteShort(short val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public void WriteBytes(byte[] array)
			{
				if (CanWrite)
					myBinaryWriter.Write(array);
			}

			public void WriteDouble(double val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			/// <summary>
			/// Writes the char count and then each char as a 16-bit unit, the layout ReadString
			/// expects. A null string throws NullReferenceException; if the stream is not writable,
			/// WriteInt and WriteUChar write nothing.
			/// </summary>
			public void WriteString(string val)
			{
				int length = val.Length;
				WriteInt(length);
				for (int i=0; i < length; i++)
					WriteUChar(val[i]);
			}

			/// <summary>
			/// Writes the encoded bytes with no length prefix; to read them back the caller must
			/// record the byte count, GetBytes(str).Length, which can exceed str.Length for
			/// multi-byte encodings.
			/// </summary>
			public virtual void writeStringCharsAnsi(string str)
			{
				if (CanWrite)
				{
					byte[] temp = _encodingAnsi.GetBytes(str);
					myBinaryWriter.Write(temp);
				}
			}

			public virtual void WriteBoolean(bool val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public virtual void WriteDoubles(double[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteDoubles(double[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}
			
			/// <summary>
			/// Returns a copy of the whole content from offset 0 to Length, whatever the current
			/// Position.
			/// </summary>
			public override byte[] ToArray()
			{
				return base.ToArray();
			}

		} // MemoryStream class
		/*--------------------------------*/


		public class DataStream : System.IO.FileStream, IDataStream
		{
			/// <summary>
			/// As in MemoryStream, reader and writer wrap this stream and share its Position;
			/// setInternalVars creates them.
			/// </summary>
			private BinaryReader myBinaryReader;
			private BinaryWriter myBinaryWriter;
			
			public System.Text.Encoding EncodingAnsi
			{
				get { return _encodingAnsi; }
				set { _encodingAnsi = value; }
			}
			public long GetLength()
			{
				return Length;
			}
			public long GetPosition()
			{
				return Position;
			}

			public void SetPosition(long pos)
			{
				Position = pos; 
			}

			/// <summary>
			/// Same two encodings and roles as in MemoryStream.
			/// </summary>
			private System.Text.Encoding _encodingAnsi = System.Text.Encoding.Default;
			private System.Text.Encoding stringEncoder = Encoding.Unicode;

			public DataStream(string path, FileMode mode) : base(path, mode)
			{
				this.setInternalVars();
			}
					
			/// <summary>
			/// The int arguments are cast straight to FileMode, FileAccess and FileShare, so
			/// callers pass enum values as ints, such as (int)FileMode.Open.
			/// </summary>
			public DataStream(string path, int mode, int access, int share) : base(path, (FileMode) mode, (System.IO.FileAccess) access, (System.IO.FileShare) share)
			{
				this.setInternalVars();
			}
			public DataStream(string path, int mode, int access) : base(path, (System.IO.FileMode) mode, (System.IO.FileAccess) access)
			{
				this.setInternalVars();
			}

			public DataStream(string path, int mode) : base(path, (System.IO.FileMode) mode)
			{
				this.setInternalVars();
			}

			/// <summary>
			/// Runs after the FileStream is open, so CanRead and CanWrite reflect the granted
			/// access; a write-only file gets no reader and a read-only file no writer.
			/// </summary>
			private void setInternalVars()
			{
				if (CanRead)
					myBinaryReader = new BinaryReader(this);
				if (CanWrite)
					myBinaryWriter = new BinaryWriter (this);
			}

			public Stream BaseStream
			{
				get{ return this;}
			}

			/// <summary>
			/// eofError, ReadError, SeekError, UTFError and WriteError each throw an exception with
			/// a fixed message.
			/// </summary>
			protected static void eofError()
			{
				throw new EndOfStreamException("Unexpected End Of File");
			}

			/// <summary>
			/// Unlike MemoryStream.Read and File.Read, this reads a four-byte int.
			/// </summary>
			public int Read()
			{
				int val = 0; 
				if (CanRead)
				{
					val = myBinaryReader.ReadInt32();
				}
				return val;
			}

			/// <summary>
			/// BinaryReader.ReadBytes returns fewer than count bytes near the end of the file
			/// instead of throwing, and an empty array at the end.
			/// </summary>
			public virtual byte[] ReadBytes(int count)
			{
				byte[] temp = null;
				if (CanRead)
				{
					temp = myBinaryReader.ReadBytes(count);
				}
				return temp;
			}

			public virtual void ReadBytes(byte[] array, int offset, int count)
			{
				if (CanRead)
				{
					myBinaryReader.Read(array, offset, count);
				}
			}

			/// <summary>
			/// Reads one byte and maps it to U+0000..U+00FF; at the end ReadByte returns -1 and
			/// Convert.ToChar throws OverflowException. ReadChars decodes UTF-8 instead, so the two
			/// differ for bytes above 0x7F.
			/// </summary>
			public virtual char ReadChar()
			{
				if (CanRead)
					return Convert.ToChar(ReadByte());
				else
					return '\0';
			}
			/// <summary>
			/// count is a number of characters, decoded as UTF-8 by the BinaryReader.
			/// </summary>
			public virtual char[] ReadChars(int count)
			{
				char[] temp = null;
				if (CanRead)
				{
					temp = myBinaryReader.ReadChars(count);
				}
				return temp;
			}

			public virtual void ReadChars(char[] array, int offset, int count)
			{
				if (CanRead)
				{
					myBinaryReader.Read(array, offset, count);
				}
			}

			public virtual UInt64 ReadULong()
			{
				UInt64 temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public virtual System.Guid ReadGuid()
			{
				System.Guid temp = System.Guid.Empty;
				if (CanRead)
				{
					myBinaryReader.ReadUInt64();
					myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public virtual UInt64 Readulong()
			{
				UInt64 temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public virtual UInt64[] ReadULongs(int count)
			{
				UInt64[] temp =null;
				if (CanRead)
				{
					temp = new UInt64[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadUInt64();
				}
				return temp;
			}

			public virtual void ReadULongs(UInt64[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadUInt64();
				}
			}
			
			public virtual double ReadDouble()
			{
				double temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadDouble();
				}
				return temp;
			}

			public virtual double[] ReadDoubles(int count)
			{
				double[] temp =null;
				if (CanRead)
				{
					temp = new double[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadDouble();
				}
				return temp;
			}

			public virtual void ReadDoubles(double[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadDouble();
				}
			}


			protected static void ReadError()
			{
				throw new IOException("Read Operation Failed");
			}



			
			public virtual float ReadFloat()
			{
				float temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadSingle();
				}
				return temp;
			}
			public virtual float[] ReadFloats(int count)
			{
				float[] temp =null;
				if (CanRead)
				{
					temp = new float[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadSingle();
				}
				return temp;
			}
			public virtual void ReadFloats(float[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadSingle();
				}
			}
			public virtual int ReadInt()
			{
				int temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadInt32();
				}
				return temp;
			}
			public virtual int[] ReadInts(int count)
			{
				int[] temp =null;
				if (CanRead)
				{
					temp = new int[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadInt32();
				}
				return temp;
			}

			public virtual uint[] ReadUInts(int count)
			{
				uint[] temp =null;
				if (CanRead)
				{
					temp = new uint[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadUInt32();
				}
				return temp;
			}		
		
			public virtual void ReadInts(int[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadInt32();
				}
			}

			public virtual long ReadLong()
			{
				long temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadInt64();
				}
				return temp;
			}

			public virtual long[] ReadLongs(int count)
			{
				long[] temp =null;
				if (CanRead)
				{
					temp = new long[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadInt64();
				}
				return temp;
			}

			public virtual void ReadLongs(long[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadInt64();
				}
			}
			public virtual short ReadShort()
			{
				short temp = 0;
				if (CanRead)
				{
					temp = myBinaryReader.ReadInt16();
				}
				return temp;
			}
			public virtual short[] ReadShorts(int count)
			{
				short[] temp =null;
				if (CanRead)
				{
					temp = new short[count];
					int index = 0;
					while(index < count)
						temp[index++] = myBinaryReader.ReadInt16();
				}
				return temp;
			}
			public virtual void ReadShorts(short[] array, int offset, int count)
			{
				if (CanRead)
				{
					int tempOffset = offset;
					for (int i=0; i < count; i++)
						array[tempOffset++] = myBinaryReader.ReadInt16();
				}
			}

			/// <summary>
			/// Reads from Position to Length; the difference is cast to int, so the remainder must
			/// fit in an int.
			/// </summary>
			public virtual byte[] ReadToEnd()
			{
				if (CanRead)
					return ReadBytes((int) (Length - Position));
				else
					return null;
			}

			protected static void SeekError()
			{
				throw new IOException("Seek Operation Failed or not supported");
			}
						
			/// <summary>
			/// BinaryReader.ReadBoolean reads one byte and treats any nonzero value as true.
			/// </summary>
			public virtual bool ReadBoolean()
			{
				bool val = false;
				if (CanRead)
				{
					val = myBinaryReader.ReadBoolean();
				}
				return val;
			}
			/// <summary>
			/// Same layout as MemoryStream.ReadString: an int char count, then two bytes per char
			/// in UTF-16 little-endian.
			/// </summary>
			public virtual string ReadString()
			{
				string val = null;
				if (CanRead)
				{
					int len = ReadInt();
					byte[] temp= ReadBytes(len*2);
					char[] temp2 = stringEncoder.GetChars(temp);
					return new string(temp2);
				}
				else
					return val;
			}

			/// <summary>
			/// Reads single-byte chars until CR or LF, then reads one more char and steps back one
			/// byte if it is not a line ending, so "\r\n" counts as one break. Example "ab\ncd":
			/// returns "ab", reads 'c', steps back, and the next read starts at 'c'.
			/// </summary>
			public virtual string ReadLine()
			{
				string val = null;
				if (CanRead)
				{
					char ch;
					bool end = false;
					while (!end)
					{
						ch = ReadChar();
						if (ch!= '\n' && ch != '\r')
							val+= ch.ToString();
						else
						{
							end = true;
							ch = ReadChar();
							if (ch != '\n' && ch != '\r')
								Position-=1;
						}
					}
				}
				return val;
			}

			/// <summary>
			/// arg counts characters decoded as UTF-8, not bytes.
			/// </summary>
			public virtual String ReadStringChars(int arg)
			{
				if (CanRead)
				{
					char[] temp = ReadChars(arg);
					return new string(temp);
				}
				return null;
			}

			/// <summary>
			/// Reads one byte per char until a zero byte; the NUL stays as the last char of the
			/// result.
			/// </summary>
			public virtual string ReadStringNullAnsi()
			{
				if (CanRead)
				{
					string cad = "";
					char ch;
					do
					{
						ch = ReadChar();
						cad+=ch.ToString();
					} while (ch != 0);
					return cad;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// arg counts bytes, which are decoded with EncodingAnsi.
			/// </summary>
			public virtual String ReadStringCharsAnsi(int arg)
			{
				if (CanRead)
				{
					byte[] temp = ReadBytes(arg);
					char[] temp2 = _encodingAnsi.GetChars(temp);
					return new string(temp2);
				}
				return null;
			}
		
			protected static void UTFError()
			{
				throw new IOException("utf Error");
			}

			/// <summary>
			/// As in MemoryStream, the argument's static type picks between the one-byte and
			/// four-byte Write.
			/// </summary>
			public virtual void Write (byte val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public void Write (int val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public virtual void WriteBoolean(bool val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteBytes(byte[] array)
			{
				if (CanWrite)
					myBinaryWriter.Write(array);
			}
			/// <summary>
			/// Writes one byte directly through WriteByte; Convert.ToByte throws OverflowException
			/// for chars above U+00FF. ReadChar reads this layout.
			/// </summary>
			public virtual void WriteChar(char val)
			{
				if (CanWrite)
					WriteByte(Convert.ToByte(val));
			}
			/// <summary>
			/// The BinaryWriter encodes these chars as UTF-8, so ReadChars, not ReadChar, reads
			/// them back.
			/// </summary>
			public virtual void WriteChars(char[] array)
			{
				if (CanWrite)
					myBinaryWriter.Write(array);
			}
			
			public virtual void WriteChars(char[] array, int offset, int count)
			{
				if (CanWrite)
					myBinaryWriter.Write(array, offset, count);
			}

			public virtual void WriteDouble(double val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteDoubles(double[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteDoubles(double[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}

			protected static void WriteError()
			{
				throw new IOException("Write Operation Failed");
			}
			public virtual void WriteFloat(float val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteFloats(float[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteFloats(float[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}
			public virtual void WriteInt(int val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteInts(int[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}
			public virtual void WriteInts(int[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}
			public virtual void WriteLong(long val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteLongs(long[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteLongs(long[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}

			public virtual void WriteULong(UInt64 val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}
			public virtual void WriteULongs(UInt64[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}

			public virtual void WriteGuid(System.Guid guid)
			{
			}

			public virtual void WriteShort(short val)
			{
				if (CanWrite)
					myBinaryWriter.Write(val);
			}

			public virtual void WriteShorts(short[] array)
			{
				if (CanWrite)
				{
					int index = 0;
					while(index < array.Length)
						myBinaryWriter.Write(array[index++]);
				}
			}
			public virtual void WriteShorts(short[] array, int offset, int count)
			{
				if (CanWrite)
				{
					int i = 0;
					int tempOffset = offset;
					for (; i < count; i++)
						myBinaryWriter.Write(array[tempOffset++]);
				}
			}

			/// <summary>
			/// Same layout as MemoryStream.WriteString: int count, then a 16-bit unit per char.
			/// </summary>
			public void WriteString(string val)
			{
				int length = val.Length;
				WriteInt(length);
				for (int i=0; i < length; i++)
					WriteUChar(val[i]);
			}

			public void WriteUChar(char val)
			{
				if (CanWrite)
				{
					short val2 = (short) val;
					myBinaryWriter.Write(val2);
				}
			}

			/// <summary>
			/// A null string writes nothing; no length prefix is written.
			/// </summary>
			public virtual void writeStringCharsAnsi(string str)
			{
				if (CanWrite && str != null)
				{
					byte[] temp = _encodingAnsi.GetBytes(str);
					myBinaryWriter.Write(temp);
				}
			}

			/// <summary>
			/// Returns null when the file does not exist, otherwise opens it read-only; the caller
			/// must dispose the stream.
			/// </summary>
			public static DataStream GetResource(string fileName)
			{
				DataStream ds = null;
				if (System.IO.File.Exists(fileName))
					ds = new DataStream(fileName, (int)FileMode.Open, (int)FileAccess.Read);
				return ds;
			}


		} // class DataStream

		/*-------------------------*/
		public class File :DataStream
		{
			public File (string path, int mode, int access, int share) : base(path, mode, access, share)
			{
			}

			public File (string path, int mode, int access) : base(path, mode, access)
			{
			}

			public File (string path, int mode) : base(path, mode)
			{
			}

			/// <summary>
			/// NotOpenError and WinIOError only throw IOException.
			/// </summary>
			protected static void NotOpenError()
			{
				throw new IOException("Access Closed or Failed");
			}

			public void WinIOError()
			{
				throw new IOException();
			}

			/// <summary>
			/// Opens with OpenOrCreate, read-write access and read-write sharing.
			/// </summary>
			public static File Open(string name)
			{
				return new File(name, (int)System.IO.FileMode.OpenOrCreate, (int)System.IO.FileAccess.ReadWrite, (int)System.IO.FileShare.ReadWrite);
			}

			/// <summary>
			/// Uses OpenOrCreate with read access and read sharing.
			/// </summary>
			public static File OpenRead(string name)
			{
				return new File(name, (int)System.IO.FileMode.OpenOrCreate, (int)System.IO.FileAccess.Read, (int)System.IO.FileShare.Read);
			}

			/// <summary>
			/// FileMode.Create truncates an existing file; this FileStream constructor then opens
			/// it read-write.
			/// </summary>
			public static File Create(string name)
			{
				return new File(name, (int)System.IO.FileMode.Create);
			}

			/// <summary>
			/// Hides DataStream.Read instead of overriding it: through a File reference this reads
			/// one byte, through a DataStream reference four bytes. The static type of the
			/// reference decides.
			/// </summary>
			public int Read()
			{
				if(BaseStream.CanRead)
					return BaseStream.ReadByte();
				else
					return 0;
			}

			/// <summary>
			/// Writes only the low byte, so 0x1234 writes 0x34; it hides DataStream.Write(int) the
			/// same way.
			/// </summary>
			public void Write(int val)
			{
				if (CanWrite)
					BaseStream.WriteByte((byte) val);
			}
		} // File class


		/*--------------------------*/
		public  class GraphicsManager
		{
			/// <summary>
			/// A Hashtable keyed by Graphics instance with one settings record per Graphics. Each
			/// setter creates a record with default values if the Graphics has none, then changes
			/// one field. Each getter returns a fallback when there is no record, without adding
			/// one.
			/// </summary>
			public class GraphicsHashTable : System.Collections.Hashtable
			{
				private class GraphicsProperties
				{
					/// <summary>
					/// Defaults for a new record; each record gets its own brush, pen and font
					/// objects.
					/// </summary>
					public Color TextBackgroundColor = Color.Black;
					public Color color = Color.Black; 
					public Color BackColor = Color.White;
					public Color TextColor = Color.Black;
					public SolidBrush GraphicBrush = new System.Drawing.SolidBrush(Color.Black);
					public Brush PaintBrush = new System.Drawing.SolidBrush(Color.Black);
					public Pen GraphicPen = new System.Drawing.Pen(Color.Black);
					public Font GraphicFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
				}

				/// <summary>
				/// A hidden control gives null. A visible one gives a new Graphics, which the
				/// caller must dispose, already registered with the control's ForeColor and Font.
				/// </summary>
				public System.Drawing.Graphics GetGraphics(System.Windows.Forms.Control control)
				{
					System.Drawing.Graphics graphics;				
									
					if(control.Visible==true)
					{
						graphics = control.CreateGraphics();
						SetColor(graphics, control.ForeColor);
						SetFont(graphics, control.Font);
					}
					else 
					{
						graphics = null;
					}			
					return graphics;
				}
				
				public void SetBackColor(System.Drawing.Graphics graphic, Color color)
				{				
					// Same pattern in every setter: update the existing record, or create one with
					// defaults and set only this field.
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).BackColor = color;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.BackColor = color;
						this.Add(graphic, gProperties);
					}				
				}

				
				public Color GetBackColor(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return Color.White;
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).BackColor;
					}
				}

				public void SetTextColor(System.Drawing.Graphics graphic, Color color)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).TextColor = color;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.TextColor = color;
						this.Add(graphic, gProperties);
					}				
				}
			
				public Color GetTextColor(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return Color.White;
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).TextColor;
					}
				}
			
				public void SetBrush(System.Drawing.Graphics graphic, SolidBrush brush)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).GraphicBrush = brush;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.GraphicBrush = brush;
						this.Add(graphic, gProperties);
					}				
				}

				public void SetPaint(System.Drawing.Graphics graphic, Brush brush)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).PaintBrush = brush;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.PaintBrush = brush;
						this.Add(graphic, gProperties);
					}				
				}

				public void SetPaint(System.Drawing.Graphics graphic, Color color)
				{				
					Brush brush = new System.Drawing.SolidBrush(color);
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).PaintBrush = brush;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.PaintBrush = brush;
						this.Add(graphic, gProperties);
					}				
				}
				
				/// <summary>
				/// Builds a new HatchBrush whose foreground and background both take the stored
				/// brush color, so it paints a solid color; the caller owns it and must dispose it.
				/// With no record, the brush is black.
				/// </summary>
				public System.Drawing.Drawing2D.HatchBrush GetBrush(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Plaid, Color.Black, Color.Black);
					}
					else
					{
						return new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Plaid, ((GraphicsProperties) this[graphic]).GraphicBrush.Color, ((GraphicsProperties) this[graphic]).GraphicBrush.Color);
					}
				}
				
				/// <summary>
				/// Returns the stored brush object itself, not a copy, so disposing it affects
				/// later calls for the same Graphics.
				/// </summary>
				public System.Drawing.Brush GetPaint(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Plaid, Color.Black, Color.Black);
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).PaintBrush;
					}
				}
					
				public void SetPen(System.Drawing.Graphics graphic, Pen pen)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).GraphicPen = pen;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.GraphicPen = pen;
						this.Add(graphic, gProperties);
					}				
				}
				
				/// <summary>
				/// The fallback Pens.Black is a shared system pen, which callers must not modify or
				/// dispose.
				/// </summary>
				public System.Drawing.Pen GetPen(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return System.Drawing.Pens.Black;
					}
					else
					{						
						return ((GraphicsProperties) this[graphic]).GraphicPen;
					}
				}
					
				public void SetFont(System.Drawing.Graphics graphic, System.Drawing.Font font)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).GraphicFont = font;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.GraphicFont = font;
						this.Add(graphic, gProperties);
					}				
				}
				
				public System.Drawing.Font GetFont(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).GraphicFont;
					}
				}
					
				/// <summary>
				/// Changes the Color of the stored Pen and SolidBrush in place, so a pen given
				/// earlier to SetPen changes color too.
				/// </summary>
				public void SetColor(System.Drawing.Graphics graphic, Color color)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).GraphicPen.Color = color;
						((GraphicsProperties) this[graphic]).GraphicBrush.Color = color;
						((GraphicsProperties) this[graphic]).color = color;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.GraphicPen.Color = color;
						gProperties.GraphicBrush.Color = color;
						gProperties.color = color;
						this.Add(graphic, gProperties);
					}				
				}
				
				public System.Drawing.Color GetColor(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return Color.Black;
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).color;
					}
				}

				public System.Drawing.Color GetTextBackgroundColor(System.Drawing.Graphics graphic)
				{
					if(this[graphic] == null)
					{
						return Color.Black;
					}
					else
					{
						return ((GraphicsProperties) this[graphic]).TextBackgroundColor;
					}
				}
					
				public void SetTextBackgroundColor(System.Drawing.Graphics graphic, Color color)
				{				
					if(this[graphic] != null)
					{					
						((GraphicsProperties) this[graphic]).TextBackgroundColor = color;
					}
					else
					{
						GraphicsProperties gProperties = new GraphicsProperties();
						gProperties.TextBackgroundColor = color;
						this.Add(graphic, gProperties);
					}				
				}
			} // GraphicsHashTable class			

			/// <summary>
			/// Builds a second Graphics on the same device context. GetHdc locks the old Graphics
			/// until ReleaseHdc is called.
			/// </summary>
			public static System.Drawing.Graphics CreateGraphics(System.Drawing.Graphics oldGraphics)
			{
				IntPtr hdc = oldGraphics.GetHdc();
				Graphics gr = Graphics.FromHdc(hdc);
				oldGraphics.ReleaseHdc(hdc);
				return gr;
			}

			/// <summary>
			/// One shared table for the whole process; static helpers such as Bezier read from it,
			/// so settings made by any caller apply to all.
			/// </summary>
			public static GraphicsHashTable manager = new GraphicsHashTable();
			
			/// <summary>
			/// The array holds eight ints: start x,y, two control points and end x,y. The pen comes
			/// from manager for this Graphics, black if it has none. A shorter array is rethrown as
			/// IndexOutOfRangeException whose message is the original exception's text.
			/// </summary>
			public static void Bezier(System.Drawing.Graphics graphics, int[] array)
			{
				System.Drawing.Pen graphicsPen = manager.GetPen(graphics);
				try
				{
					graphics.DrawBezier(graphicsPen, array[0], array[1], array[2], array[3], array[4], array[5], array[6], array[7]);
				}
				catch(IndexOutOfRangeException	e) 
				{
					throw new IndexOutOfRangeException(e.ToString());
				}			
			}

			/// <summary>
			/// The float size is truncated, so a width of 42.7 becomes 42; X holds the width and Y
			/// the height.
			/// </summary>
			public static System.Drawing.Point GetTextSize(System.Drawing.Graphics graphics, System.Drawing.Font graphicsFont, string text)
			{
				SizeF fSize = graphics.MeasureString(text, graphicsFont);
				System.Drawing.Point size = new System.Drawing.Point();
				size.X = (int)fSize.Width;
				size.Y = (int)fSize.Height;
				return size;
			}

			/// <summary>
			/// width limits the layout width, so longer text wraps and the height grows.
			/// </summary>
			public static System.Drawing.Point GetTextSize(System.Drawing.Graphics graphics, System.Drawing.Font graphicsFont, string text, int width, System.Drawing.StringFormat format)
			{
				SizeF fSize = graphics.MeasureString(text, graphicsFont, width, format);
				System.Drawing.Point size = new System.Drawing.Point();
				size.X = (int)fSize.Width;
				size.Y = (int)fSize.Height;
				return size;
			}
		} // GraphicsManager class


		/*------------------------*/
		public class TextFormat
		{
			/// <summary>
			/// Each factory returns a new StringFormat with one setting changed, which the caller
			/// should dispose; EllipsisPath trims the middle of a path-like string.
			/// </summary>
			public static System.Drawing.StringFormat PathEllipsis()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.Trimming = System.Drawing.StringTrimming.EllipsisPath;
				return format;
			}
			public static System.Drawing.StringFormat NoPrefix()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				return format;
			}
			
			/// <summary>
			/// Assigning FormatFlags replaces all other flags with this one.
			/// </summary>
			public static System.Drawing.StringFormat RightToLeft()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
				return format;
			}

			/// <summary>
			/// Far alignment is the right edge in left-to-right text.
			/// </summary>
			public static System.Drawing.StringFormat Right()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.Alignment = System.Drawing.StringAlignment.Far;
				return format;
			}
			
			public static System.Drawing.StringFormat Left()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.Alignment = System.Drawing.StringAlignment.Near;
				return format;
			}
			public static System.Drawing.StringFormat HorizontalCenter()
			{
				System.Drawing.StringFormat format = new System.Drawing.StringFormat();
				format.Alignment = System.Drawing.StringAlignment.Center;
				return format;
			}
		}


		/*------------------------*/
		public class Tokenizer : System.Collections.IEnumerator
		{		
			/// <summary>
			/// Default delimiters: space, tab, line feed, carriage return and form feed.
			/// </summary>
			string delimiters = " \t\n\r\f";
			/// <summary>
			/// Index of the next unread char; HasMoreTokens and Count save and restore it.
			/// </summary>
			long currentPos = 0;
			/// <summary>
			/// When true, each delimiter char is returned as a token of its own.
			/// </summary>
			bool includeDelims = false;
			char[] chars;

			/// <summary>
			/// A null source throws NullReferenceException at ToCharArray.
			/// </summary>
			public Tokenizer(string source)
			{
				chars = source.ToCharArray();
			}
			public Tokenizer(string source, string delimiters) : this(source)
			{
				this.delimiters = delimiters;
			}
			public Tokenizer(string source, string delimiters, bool includeDelims) : this(source, delimiters)
			{
				this.includeDelims = includeDelims;
			}


			public string NextToken()
			{
				return NextToken(delimiters);
			}
			/// <summary>
			/// The passed delimiters replace the stored ones for all later calls. At the end this
			/// throws ArgumentOutOfRangeException, which HasMoreTokens and Count treat as the end
			/// of input. Example "a,,b" with ",": tokens "a","b"; with includeDelims: "a", ",",
			/// ",", "b", then the exception.
			/// </summary>
			public string NextToken(string delimiters)
			{
				this.delimiters = delimiters;
				// For an empty source, currentPos 0 already equals Length, so the first call
				// throws.
				if (currentPos == chars.Length)
					throw new ArgumentOutOfRangeException();
				if (chars == null || chars.Length == 0)
					return nextToken(delimiters.ToCharArray());
				if (Array.IndexOf(delimiters.ToCharArray(), chars[currentPos])!= -1)
					if (includeDelims)
						return ""+ chars[currentPos++];
				return nextToken(delimiters.ToCharArray());
			}

			/// <summary>
			/// Skips leading delimiters; if only delimiters remain, it restores the position and
			/// throws, so state is unchanged. It then collects chars up to the next delimiter,
			/// which is left unread, or up to the end.
			/// </summary>
			private string nextToken(char[] delimiters)
			{
				string val = "";
				long oldPos = currentPos;
				if (chars == null || chars.Length == 0) return val;

				while (Array.IndexOf(delimiters, chars[currentPos]) != -1)
					if (++currentPos == chars.Length)
					{
						currentPos = oldPos;
						throw new ArgumentOutOfRangeException();
					}

				while (Array.IndexOf(delimiters, chars[currentPos]) ==  -1)
				{
					val += chars[currentPos];
					if (++currentPos == chars.Length)
						break;
				}
				return val;
			}

			/// <summary>
			/// Tries one NextToken and always restores the position in finally, so this call never
			/// consumes input.
			/// </summary>
			public bool HasMoreTokens()
			{
				long oldPos = currentPos;
				try
				{
					NextToken();
				}
				catch (ArgumentOutOfRangeException)
				{
					return false;
				}
				finally
				{
					currentPos = oldPos;
				}
				return true;
			}

			/// <summary>
			/// Counts the remaining tokens from the current position by calling NextToken until it
			/// throws, then restores the position; each call scans the rest of the input.
			/// </summary>
			public int Count
			{
				get
				{
					long oldPos = currentPos;
					int count = 0;
					try
					{
						while(true)
						{
							NextToken();
							count++;
						}
					}
					catch (ArgumentOutOfRangeException)
					{
						currentPos = oldPos;
					}
					return count;
				}
			}

			/// <summary>
			/// Reading Current consumes a token, while MoveNext only probes; a foreach that reads
			/// Current once per pass sees each token once, and a second read skips one.
			/// </summary>
			public object Current
			{
				get
				{
					return NextToken();
				}
			}

			public bool MoveNext()
			{
				return HasMoreTokens();
			}

			public void Reset()
			{
			}
		} // Tokenizer class
		

		/*------------------------*/
		public class RandomAccessFileSupport
		{
			/// <summary>
			/// "rw" opens or creates the file read-write. "r" opens an existing file read-only and
			/// throws FileNotFoundException if it is missing. Any other mode string throws
			/// ArgumentException.
			/// </summary>
			public static DataStream CreateRandomAccessFile(string fileName, string mode)
			{
				DataStream tmp;
				if(mode.CompareTo("rw") == 0)
					tmp = new DataStream(fileName, (int)FileMode.OpenOrCreate, (int)FileAccess.ReadWrite);
				else
				{
					if(mode.CompareTo("r") == 0)
						tmp = new DataStream(fileName, (int)FileMode.Open, (int)FileAccess.Read);
					else
						throw (new System.ArgumentException());
				}
				return tmp;
			}

			/// <summary>
			/// Passes the FileInfo's full path to the string overload.
			/// </summary>
			public static System.IO.FileStream CreateRandomAccessFile(System.IO.FileInfo fileName, string mode)
			{
				return CreateRandomAccessFile(fileName.FullName, mode);
			}

			/// <summary>
			/// Writes one byte per char, keeping only the low 8 bits, so U+0141 writes 0x41.
			/// </summary>
			public static void WriteBytes(string data, System.IO.FileStream fileStream)
			{
				int index = 0;
				int length = data.Length;
				while(index < length)
					fileStream.WriteByte((byte) data[index++]);
			}

			/// <summary>
			/// Same one-byte-per-char output as WriteBytes.
			/// </summary>
			public static void WriteChars(string data, System.IO.FileStream fileStream)
			{
				WriteBytes(data, fileStream);
			}
			
			/// <summary>
			/// Converts through ToByteArray, so -56 is written as 200, and writes the whole array
			/// at the stream's current position.
			/// </summary>
			public static void WriteRandomFile(sbyte[] sByteArray, System.IO.FileStream fileStream)
			{
				byte[] byteArray = SupportClass.ToByteArray(sByteArray);
				fileStream.Write(byteArray, 0 ,byteArray.Length);
			}
		} // RandomAccessFileSupport class

		

		/*---------------------------*/
		/// <summary>
		///	A formatter object that formats a numeric argument into text. 
		/// The number may be formatted according to the conventions of the current locale 
		/// or a locale specified upon construction with a CultureInfo parameter.
		///	</summary>
		[Serializable]
		public class TextNumberFormat
		{
			/// <summary>
			/// General and Number both format with the "n" specifier.
			/// </summary>
			private enum formatTypes {General, Number, Currency, Percent};
			/// <summary>
			/// Supplies the separators and symbols; Equals compares it by reference.
			/// </summary>
			private NumberFormatInfo numberFormat; 
			private int numberFormatType;
			private bool groupingActivated;
			/// <summary>
			/// Group separator for the format type, read at construction; used only to strip
			/// grouping when GroupingUsed is false.
			/// </summary>
			private string separator;
			private int maxIntDigits;
			private int minIntDigits;
			private int maxFractionDigits;
			private int minFractionDigits;
			
			/// <summary>
			/// new NumberFormatInfo() has culture-independent settings. Defaults are grouping on, 1
			/// to 127 integer digits and 0 to 3 fraction digits. numberFormat is assigned before
			/// GetSeparator, which reads it.
			/// </summary>
			public TextNumberFormat()
			{	
				numberFormat = new NumberFormatInfo();	
				numberFormatType = (int)formatTypes.General;
				groupingActivated = true;
				separator = GetSeparator((int)formatTypes.General);
				maxIntDigits = 127;
				minIntDigits = 1;
				maxFractionDigits = 3;
				minFractionDigits = 0;
			}		
			/// <summary>
			/// A value of 0 or less sets both maximum and minimum to 0; a maximum below the current
			/// minimum pulls the minimum down, so min 3 and then setMaximumIntegerDigits(2) leave
			/// both at 2.
			/// </summary>
			public void setMaximumIntegerDigits(int newValue)
			{
				maxIntDigits = newValue;
				if(newValue <= 0)
				{
					maxIntDigits = 0;
					minIntDigits = 0;
				}
				else if(maxIntDigits < minIntDigits)
				{
					minIntDigits = maxIntDigits;
				}
			}
			/// <summary>
			/// A minimum above the current maximum pushes the maximum up: max 2, then
			/// setMinimumIntegerDigits(5) leaves both at 5; negative input becomes 0.
			/// </summary>
			public void setMinimumIntegerDigits(int newValue)
			{
				minIntDigits = newValue;
				if(newValue <= 0)
				{
					minIntDigits = 0;
				}
				else if(maxIntDigits < minIntDigits)
				{
					maxIntDigits = minIntDigits;
				}
			}
			/// <summary>
			/// Same clamping rule as setMaximumIntegerDigits, applied to the fraction digits.
			/// </summary>
			public void setMaximumFractionDigits(int newValue)
			{
				maxFractionDigits = newValue;
				if(newValue <= 0)
				{
					maxFractionDigits = 0;
					minFractionDigits = 0;
				}
				else if(maxFractionDigits < minFractionDigits)
				{
					minFractionDigits = maxFractionDigits;
				}
			}
			/// <summary>
			/// Same clamping rule as setMinimumIntegerDigits, applied to the fraction digits.
			/// </summary>
			public void setMinimumFractionDigits(int newValue)
			{
				minFractionDigits = newValue;
				if(newValue <= 0)
				{
					minFractionDigits = 0;
				}
				else if(maxFractionDigits < minFractionDigits)
				{
					maxFractionDigits = minFractionDigits;
				}
			}

			/// <summary>
			/// Takes the current culture's NumberFormatInfo.
			/// </summary>
			private TextNumberFormat(formatTypes theType, int digits)
			{	
				numberFormat = NumberFormatInfo.CurrentInfo;
				numberFormatType = (int) theType;
				groupingActivated = true;
				separator = GetSeparator((int)theType);
				maxIntDigits = 127;
				minIntDigits = 1;
				maxFractionDigits = 3;
				minFractionDigits = 0;
			}
			private TextNumberFormat(formatTypes theType, System.Globalization.CultureInfo cultureNumberFormat, int digits)
			{	
				numberFormat = cultureNumberFormat.NumberFormat;
				numberFormatType = (int) theType;
				groupingActivated = true;
				separator = GetSeparator((int)theType);
				maxIntDigits = 127;
				minIntDigits = 1;
				maxFractionDigits = 3;
				minFractionDigits = 0;
			}		

			public static TextNumberFormat getTextNumberInstance()
			{
				return new TextNumberFormat(formatTypes.Number, 3);
			}
			/// <summary>
			/// Currency type with exactly two fraction digits, formatted with "c".
			/// </summary>
			public static TextNumberFormat getTextNumberCurrencyInstance()
			{
				TextNumberFormat format = new TextNumberFormat(formatTypes.Currency, 3);
				return format.setToCurrencyNumberFormatDefaults(format);
			}
			/// <summary>
			/// Percent type with no fraction digits; the "p" specifier multiplies by 100, so 0.256
			/// shows as 26 with the culture's percent symbol.
			/// </summary>
			public static TextNumberFormat getTextNumberPercentInstance()
			{
				TextNumberFormat format = new TextNumberFormat(formatTypes.Percent, 3);
				return format.setToPercentNumberFormatDefaults(format);
			}
			public static TextNumberFormat getTextNumberInstance(System.Globalization.CultureInfo culture)
			{
				return new TextNumberFormat(formatTypes.Number, culture, 3);
			}
			public static TextNumberFormat getTextNumberCurrencyInstance(System.Globalization.CultureInfo culture)
			{
				TextNumberFormat format = new TextNumberFormat(formatTypes.Currency, culture, 3);
				return format.setToCurrencyNumberFormatDefaults(format);
			}
			public static TextNumberFormat getTextNumberPercentInstance(System.Globalization.CultureInfo culture)
			{
				TextNumberFormat format = new TextNumberFormat(formatTypes.Percent, culture, 3);
				return format.setToPercentNumberFormatDefaults(format);
			}

			/// <summary>
			/// MemberwiseClone makes a shallow copy, so the clone shares the same NumberFormatInfo
			/// object.
			/// </summary>
			public object Clone()
			{
				TextNumberFormat toRet = (TextNumberFormat)this.MemberwiseClone();
				return (object)toRet;
			}
			
			/// <summary>
			/// Compares field by field, with numberFormat compared by reference, so two instances
			/// from the parameterless constructor, each with its own NumberFormatInfo, are unequal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == null || this.GetType() != obj.GetType())
					return false;
				TextNumberFormat tnf = (TextNumberFormat)obj;
				return numberFormat == tnf.numberFormat &&
					numberFormatType == tnf.numberFormatType &&
					groupingActivated == tnf.groupingActivated &&
					separator == tnf.separator &&
					maxIntDigits == tnf.maxIntDigits &&
					minIntDigits == tnf.minIntDigits &&
					maxFractionDigits == tnf.maxFractionDigits &&
					minFractionDigits == tnf.minFractionDigits;
			}
			
			/// <summary>
			/// XOR of all fields; equal instances share the same numberFormat object, so they get
			/// the same hash.
			/// </summary>
			public override int GetHashCode()
			{
				return numberFormat.GetHashCode() ^ 
					numberFormatType ^
					groupingActivated.GetHashCode() ^
					separator.GetHashCode() ^
					maxIntDigits ^
					minIntDigits ^
					maxFractionDigits ^
					minFractionDigits;
			}

			/// <summary>
			/// The precision is the number's own fraction digit count clamped into [min,max]: 3.25
			/// gives "n2" and "3.25" with culture-independent settings. SetIntDigits then applies
			/// the integer digit limits; with grouping off, separators are stripped first.
			/// </summary>
			public string FormatDouble(double number)
			{
				if (groupingActivated)
					return SetIntDigits(number.ToString(GetCurrentFormatString() + GetNumberOfDigits(number), numberFormat));
				return SetIntDigits(number.ToString(GetCurrentFormatString() + GetNumberOfDigits(number), numberFormat).Replace(separator, ""));
			}

			/// <summary>
			/// Uses minFractionDigits as the precision, so a currency instance with two fraction
			/// digits formats 5 with two decimal places.
			/// </summary>
			public string FormatLong(long number)
			{
				if (groupingActivated)
					return SetIntDigits(number.ToString(GetCurrentFormatString() + minFractionDigits, numberFormat));
				return SetIntDigits(number.ToString(GetCurrentFormatString() + minFractionDigits, numberFormat).Replace(separator, ""));
			}

			//sets the exact amount of integer digits the number will have
			private string SetIntDigits(string number)
			{
				string setDigits = "";
				string decs = "";
				// Splits at the first decimal separator; an index of 0 or -1 both count as having
				// no fraction. Example "1,234,567.5": setDigits becomes "1234567" and decs ".5".
				int decDivision = number.IndexOf(numberFormat.NumberDecimalSeparator);
				if(decDivision > 0)
				{
					decs = number.Substring(decDivision);
					setDigits = number.Substring(0, decDivision).Replace(numberFormat.NumberGroupSeparator, "");
				}
				else
				{
					setDigits = number.Replace(numberFormat.NumberGroupSeparator, "");
				}
				// Pads to MinIntDigits with leading zeros: "7" with minimum 3 becomes "007".
				setDigits = setDigits.PadLeft(MinIntDigits, '0');	
				// Keeps only the last MaxIntDigits digits: "1234" with maximum 2 becomes "34".
				if((decDivision = setDigits.Length - MaxIntDigits) > 0)
					setDigits = setDigits.Remove(0, decDivision);
				// Reinserts a separator every three digits from the right: "1234567" becomes
				// "1234,567" and then "1,234,567".
				if(groupingActivated)
				{
					decDivision = setDigits.Length;
					for(; decDivision > 3 ; decDivision -= 3)
					{
						setDigits = setDigits.Insert((decDivision - 3), numberFormat.NumberGroupSeparator);
					}				
				}				
				setDigits = setDigits + decs;
				// With MaxIntDigits 0 and no fraction every digit is removed, so for example
				// FormatLong(5) after setMaximumIntegerDigits(0) returns "0".
				if(setDigits.Length == 0)
					return "0";
				return setDigits;
			}

			/// <summary>
			/// Lists every culture the runtime knows.
			/// </summary>
			public static System.Globalization.CultureInfo[] GetAvailableCultures()
			{
				return CultureInfo.GetCultures(CultureTypes.AllCultures);
			}

			/// <summary>
			/// Maps the format type to a standard numeric format specifier; callers append the
			/// precision digit count.
			/// </summary>
			private string GetCurrentFormatString()
			{
				string formatString = "n";
				switch(numberFormatType)
				{
					case (int)formatTypes.Currency:
						formatString = "c";
						break;
					case (int)formatTypes.General:
						formatString = "n";
						break;
					case (int)formatTypes.Number:
						formatString = "n";
						break;
					case (int)formatTypes.Percent:
						formatString = "p";
						break;
				}
				return formatString;
			}

			/// <summary>
			/// Picks the group separator matching the type from numberFormat; an unknown type falls
			/// back to a single space.
			/// </summary>
			private string GetSeparator(int numberFormatType)
			{
				string sep = " ";
				switch(numberFormatType)
				{
					case (int)formatTypes.Currency:
						sep = numberFormat.CurrencyGroupSeparator;
						break;
					case (int)formatTypes.General:
						sep = numberFormat.NumberGroupSeparator;
						break;
					case (int)formatTypes.Number:
						sep = numberFormat.NumberGroupSeparator;
						break;
					case (int)formatTypes.Percent:
						sep = numberFormat.PercentGroupSeparator;
						break;
				}		
				return sep;
			}		
			
			public bool GroupingUsed
			{
				get
				{
					return groupingActivated;
				}
				set
				{
					groupingActivated = value;
				}
			}			
			
			/// <summary>
			/// Unlike the set methods, these properties assign without clamping, so the minimum can
			/// exceed the maximum. SetIntDigits pads first and trims second, so the maximum wins:
			/// min 5 and max 3 turn "7" into "00007" and then "007".
			/// </summary>
			public int MinIntDigits
			{
				get
				{
					return minIntDigits;
				}
				set
				{
					minIntDigits = value;
				}
			}

			public int MaxIntDigits
			{
				get
				{
					return maxIntDigits;
				}
				set
				{
					maxIntDigits = value;
				}
			}
			
			public int MinFractionDigits
			{
				get
				{
					return minFractionDigits;
				}
				set
				{
					minFractionDigits =  value;
				}
			}
			
			public int MaxFractionDigits
			{
				get
				{
					return maxFractionDigits;
				}
				set
				{
					maxFractionDigits = value;
				}
			}

			/// <summary>
			/// Changes the passed instance and returns it; the factories pass the instance just
			/// built.
			/// </summary>
			private TextNumberFormat setToCurrencyNumberFormatDefaults(TextNumberFormat format)
			{			
				format.maxFractionDigits = 2;
				format.minFractionDigits = 2;
				return format;
			}
			private TextNumberFormat setToPercentNumberFormatDefaults(TextNumberFormat format)
			{			
				format.maxFractionDigits = 0;
				format.minFractionDigits = 0;
				return format;
			}
			/// <summary>
			/// Counts fraction digits by multiplying by 10 until no remainder is left: 3.25 becomes
			/// 32.5 and then 325, giving 2. The count is then clamped, so 1.23456 with a maximum of
			/// 3 gives 3.
			/// </summary>
			private int GetNumberOfDigits(double number)
			{
				int digits = 0;
				double num = Math.Abs(number);

				while(num % 1 > 0)
				{
					num = num * 10;
					digits++;
				}

				if(digits < minFractionDigits) 
					return minFractionDigits;
				if(digits	> maxFractionDigits) 
					return maxFractionDigits;	
				return digits;
			}		
		} // TextNumberFormat class
	}
}
