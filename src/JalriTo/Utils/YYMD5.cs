/*
 * Computes the MD5 digest of a byte array or UTF-8 string in managed code and formats it as hex.
 * The four chaining words a–d are static fields shared by every call. md5_init resets them,
 * md5_append builds the padded message as little-endian 32-bit words, and md5_trasform runs the
 * 64-step compression over each 64-byte block, adding into a–d. md5array performs these three
 * steps in that order and writes a–d little-endian into 16 bytes; the string methods then
 * hex-encode the result.
 */
using System;
using JalriTo.Net;

namespace JalriTo.Utils
{
	/// <summary>
	/// 计算MD5算法的完全校验。
	/// </summary>
	public class YYMD5
	{
	
		/// <summary>
		/// Left-rotation amounts. Each of the four rounds cycles through its four values across its
		/// 16 steps.
		/// </summary>
		const int s11 = 7, s12 = 12, s13 = 17, s14 = 22;
	
		const int s21 = 5, s22 = 9, s23 = 14, s24 = 20;
	
		const int s31 = 4, s32 = 11, s33 = 16, s34 = 23;
	
		const int s41 = 6, s42 = 10, s43 = 15, s44 = 21;
	
		/// <summary>
		/// a–d carry the running state from md5_init into md5_trasform, which both reads and
		/// updates them. md5_init must therefore run before every hash.
		/// </summary>
		private static uint a = 0;
	
		private static uint b = 0;
	
		private static uint c = 0;
	
		private static uint d = 0;
	
		private static uint f (uint x, uint y, uint z)
		{
			// Bitwise select: where x has a 1 take y, otherwise take z.
			return (x & y) | ((~x) & z);
		}
	
		private static uint g (uint x, uint y, uint z)
		{
			// Bitwise select: where z has a 1 take x, otherwise take y.
			return (x & z) | (y & (~z));
		}
	
		private static uint h (uint x, uint y, uint z)
		{
			// Bitwise parity of the three words.
			return x ^ y ^ z;
		}
	
		private static uint i (uint x, uint y, uint z)
		{
			return y ^ (x | (~z));
		}
	
		/// <summary>
		/// One step: add the round function, the message word and the constant, rotate left by s,
		/// then add b. uint arithmetic wraps modulo 2^32, and s is never 0 or 32, so both shifts
		/// are well defined.
		/// </summary>
		private static void ff (ref uint a, uint b, uint c, uint d, uint mj, int s, uint ti)
		{
			a = a + f (b, c, d) + mj + ti;
			a = (a << s) | (a >> (32 - s));
			a = a + b;
		}
	
		private static void gg (ref uint a, uint b, uint c, uint d, uint mj, int s, uint ti)
		{
			a = a + g (b, c, d) + mj + ti;
			a = (a << s) | (a >> (32 - s));
			a = a + b;
		}
	
		private static void hh (ref uint a, uint b, uint c, uint d, uint mj, int s, uint ti)
		{
			a = a + h (b, c, d) + mj + ti;
			a = (a << s) | (a >> (32 - s));
			a = a + b;
		}
	
		private static void ii (ref uint a, uint b, uint c, uint d, uint mj, int s, uint ti)
		{
			a = a + i (b, c, d) + mj + ti;
			a = (a << s) | (a >> (32 - s));
			a = a + b;
		}
	
		/// <summary>
		/// MD5初始化
		/// </summary>
		private static void md5_init ()
		{
			// The standard MD5 initial chaining values.
			a = 0x67452301;
			b = 0xefcdab89;
			c = 0x98badcfe;
			d = 0x10325476;
		
		}
	
		/// <summary>
		/// MD5数据追加。
		/// </summary>
		/// <param name="input">必须转换为byte数组</param>
		/// <returns>返回必须是uint类型</returns>
		private static uint[] md5_append (byte[] input)
		{
			// Pads the input to a multiple of 64 bytes: a 0x80 byte, then zeros, then the 8-byte
			// bit length. Example: 3 bytes give rest 3, so 52 zeros are added and 3+1+52+8 = 64.
			// 60 bytes give 59 zeros and 60+1+59+8 = 128, because the length field no longer fits
			// in the first block.
			int zeroCount = 0;
			int marker = 1;
			int paddedLength = 0;
		
			int length = input.Length;
			int rest = length % 64;
			if (rest < 56) {
				zeroCount = 55 - rest;
				paddedLength = length - rest + 64;	
			} else {
				zeroCount = 63 - rest + 56;
				paddedLength = length + 64 - rest + 64;
			}
		
			/**
		     * 这里其实原理就是bit追加嘛，不过位运算不好理解，于是就变成了下面那么恶心的东西。
		     */
		
			Stream stream = new Stream ();
			stream.writeBytes (input);
			if (marker == 1) {
				// marker is always 1, so 0x80 is always appended.
				stream.writeByte (0x80);
			}
			for (int w = 0; w < zeroCount; w++) {
				stream.writeByte (0x00);
			}
		
			// The message length in bits, written as a little-endian 64-bit value, low byte first.
			ulong bitLength = (ulong)length * 8;
			byte bits0 = (byte)(bitLength & 0xff);
			byte bits1 = (byte)((bitLength >> 8) & 0xff);
			byte bits2 = (byte)((bitLength >> 16) & 0xff);
			byte bits3 = (byte)((bitLength >> 24) & 0xff);
			byte bits4 = (byte)((bitLength >> 32) & 0xff);
			byte bits5 = (byte)((bitLength >> 40) & 0xff);
			byte bits6 = (byte)((bitLength >> 48) & 0xff);
			byte bits7 = (byte)((bitLength >> 56) & 0xff);
		
			stream.writeByte (bits0);
			stream.writeByte (bits1);
			stream.writeByte (bits2);
			stream.writeByte (bits3);
			stream.writeByte (bits4);
			stream.writeByte (bits5);
			stream.writeByte (bits6);
			stream.writeByte (bits7);
		
			byte[] bytes = stream.getBytesM ();
		
			uint[] words = new uint[paddedLength / 4];
			long byteIndex = 0;
			long wordIndex = 0;
			for (; byteIndex < paddedLength; byteIndex += 4) {
				// Packs each 4 bytes little-endian. Example: bytes 01 02 03 04 give the word
				// 0x04030201.
				words [wordIndex] = (bytes [byteIndex]) | ((uint)bytes [byteIndex + 1] << 8) | ((uint)bytes [byteIndex + 2] << 16) | ((uint)bytes [byteIndex + 3] << 24);
			
				wordIndex++;
			}
		
			return words;
		}
	
		/// <summary>
		/// 计算MD5核心部分。通过应该先调用md5_init(),然后md5_append,输出结果最后传递到本方法运算，返回值按照 a b c d 4个猪安量的顺序组合后再转化为byte[],最后转换为HexString
		/// </summary>
		/// <param name="x">md5_append的uint数组，不能为null，否则抛出异常</param>
		/// <returns>返回MD5结果，一次4个uint数据，按照a-d返回。</returns>
		private static uint[] md5_trasform (uint[] x)
		{
		
			// x must have a length that is a multiple of 16; md5_append guarantees this. Each
			// block of 16 words updates the static a–d in place, and the final a–d are returned in
			// that order.
			uint aa = 0;
			uint bb = 0;
			uint cc = 0;
			uint dd = 0;
			for (int j = 0; j < x.Length; j += 16) {
			
				// Saves the chaining values so they can be added back after the 64 steps.
				aa = a;
				bb = b;
				cc = c;
				dd = d;
			
				// Round 1 takes the message words in order 0 to 15. The registers rotate roles a,
				// d, c, b on each step.
				ff (ref a, b, c, d, x [j + 0], s11, 0xd76aa478);
				ff (ref d, a, b, c, x [j + 1], s12, 0xe8c7b756);
				ff (ref c, d, a, b, x [j + 2], s13, 0x242070db);
				ff (ref b, c, d, a, x [j + 3], s14, 0xc1bdceee);
				ff (ref a, b, c, d, x [j + 4], s11, 0xf57c0faf);
				ff (ref d, a, b, c, x [j + 5], s12, 0x4787c62a);
				ff (ref c, d, a, b, x [j + 6], s13, 0xa8304613);
				ff (ref b, c, d, a, x [j + 7], s14, 0xfd469501);
				ff (ref a, b, c, d, x [j + 8], s11, 0x698098d8);
				ff (ref d, a, b, c, x [j + 9], s12, 0x8b44f7af);
				ff (ref c, d, a, b, x [j + 10], s13, 0xffff5bb1);
				ff (ref b, c, d, a, x [j + 11], s14, 0x895cd7be);
				ff (ref a, b, c, d, x [j + 12], s11, 0x6b901122);
				ff (ref d, a, b, c, x [j + 13], s12, 0xfd987193);
				ff (ref c, d, a, b, x [j + 14], s13, 0xa679438e);
				ff (ref b, c, d, a, x [j + 15], s14, 0x49b40821);
			
				// Round 2 takes word (1 + 5k) mod 16 for step k.
				gg (ref a, b, c, d, x [j + 1], s21, 0xf61e2562);
				gg (ref d, a, b, c, x [j + 6], s22, 0xc040b340);
				gg (ref c, d, a, b, x [j + 11], s23, 0x265e5a51);
				gg (ref b, c, d, a, x [j + 0], s24, 0xe9b6c7aa);
				gg (ref a, b, c, d, x [j + 5], s21, 0xd62f105d);
				gg (ref d, a, b, c, x [j + 10], s22, 0x2441453);
				gg (ref c, d, a, b, x [j + 15], s23, 0xd8a1e681);
				gg (ref b, c, d, a, x [j + 4], s24, 0xe7d3fbc8);
				gg (ref a, b, c, d, x [j + 9], s21, 0x21e1cde6);
				gg (ref d, a, b, c, x [j + 14], s22, 0xc33707d6);
				gg (ref c, d, a, b, x [j + 3], s23, 0xf4d50d87);
				gg (ref b, c, d, a, x [j + 8], s24, 0x455a14ed);
				gg (ref a, b, c, d, x [j + 13], s21, 0xa9e3e905);
				gg (ref d, a, b, c, x [j + 2], s22, 0xfcefa3f8);
				gg (ref c, d, a, b, x [j + 7], s23, 0x676f02d9);
				gg (ref b, c, d, a, x [j + 12], s24, 0x8d2a4c8a);
			
				// Round 3 takes word (5 + 3k) mod 16 for step k.
				hh (ref a, b, c, d, x [j + 5], s31, 0xfffa3942);
				hh (ref d, a, b, c, x [j + 8], s32, 0x8771f681);
				hh (ref c, d, a, b, x [j + 11], s33, 0x6d9d6122);
				hh (ref b, c, d, a, x [j + 14], s34, 0xfde5380c);
				hh (ref a, b, c, d, x [j + 1], s31, 0xa4beea44);
				hh (ref d, a, b, c, x [j + 4], s32, 0x4bdecfa9);
				hh (ref c, d, a, b, x [j + 7], s33, 0xf6bb4b60);
				hh (ref b, c, d, a, x [j + 10], s34, 0xbebfbc70);
				hh (ref a, b, c, d, x [j + 13], s31, 0x289b7ec6);
				hh (ref d, a, b, c, x [j + 0], s32, 0xeaa127fa);
				hh (ref c, d, a, b, x [j + 3], s33, 0xd4ef3085);
				hh (ref b, c, d, a, x [j + 6], s34, 0x4881d05);
				hh (ref a, b, c, d, x [j + 9], s31, 0xd9d4d039);
				hh (ref d, a, b, c, x [j + 12], s32, 0xe6db99e5);
				hh (ref c, d, a, b, x [j + 15], s33, 0x1fa27cf8);
				hh (ref b, c, d, a, x [j + 2], s34, 0xc4ac5665);
			
				// Round 4 takes word 7k mod 16 for step k.
				ii (ref a, b, c, d, x [j + 0], s41, 0xf4292244);
				ii (ref d, a, b, c, x [j + 7], s42, 0x432aff97);
				ii (ref c, d, a, b, x [j + 14], s43, 0xab9423a7);
				ii (ref b, c, d, a, x [j + 5], s44, 0xfc93a039);
				ii (ref a, b, c, d, x [j + 12], s41, 0x655b59c3);
				ii (ref d, a, b, c, x [j + 3], s42, 0x8f0ccc92);
				ii (ref c, d, a, b, x [j + 10], s43, 0xffeff47d);
				ii (ref b, c, d, a, x [j + 1], s44, 0x85845dd1);
				ii (ref a, b, c, d, x [j + 8], s41, 0x6fa87e4f);
				ii (ref d, a, b, c, x [j + 15], s42, 0xfe2ce6e0);
				ii (ref c, d, a, b, x [j + 6], s43, 0xa3014314);
				ii (ref b, c, d, a, x [j + 13], s44, 0x4e0811a1);
				ii (ref a, b, c, d, x [j + 4], s41, 0xf7537e82);
				ii (ref d, a, b, c, x [j + 11], s42, 0xbd3af235);
				ii (ref c, d, a, b, x [j + 2], s43, 0x2ad7d2bb);
				ii (ref b, c, d, a, x [j + 9], s44, 0xeb86d391);
			
				// Feed-forward: adds the block's result to the values from before the block.
				a += aa;
				b += bb;
				c += cc;
				d += dd;
			
			}
		
			return new uint[] {a,b,c,d};
		}
	
		/// <summary>
		/// 对byte数组做MD5计算，输出byte[]数组，数组长度为16
		/// </summary>
		/// <param name="input">任意byte[]数组</param>
		/// <returns>返回16byte数组，内容是MD5值</returns>
		public static byte[] md5array (byte[] input)
		{
			// Empty input still gives one padded 64-byte block. The result is always 16 bytes.
			md5_init ();
			uint[] t = md5_append (input);
			uint[] r = md5_trasform (t);
			byte[] result = new byte[r.Length * 4];
		
			int j = 0;
			int byteIndex = 0;
			for (; j < r.Length; ++j) {
				// Writes each word low byte first, starting with a.
				result [byteIndex] = (byte)(r [j] & 0xff);
				result [byteIndex + 1] = (byte)((r [j] >> 8) & 0xff);
				result [byteIndex + 2] = (byte)((r [j] >> 16) & 0xff);
				result [byteIndex + 3] = (byte)((r [j] >> 24) & 0xff);
				byteIndex += 4;
			}	
		
			return result;
		}
	
		/// <summary>
		/// 将byte数组转换为hex字符输出
		/// </summary>
		/// <param name="uppercase">大写还是小写</param>
		/// <returns>返回hex数据，16byte的md5数据会返回32char 的hex字符。</returns>
		public static string arraytohexstring (byte[] array, bool uppercase)
		{
			// Each byte becomes two hex digits, so 16 bytes give 32 characters. An empty array
			// gives an empty string.
			string result = string.Empty;
		
			String format = "x2";
			if (uppercase) {
				format = "X2";
			}
			foreach (byte i in array) {
				result += i.ToString (format);
			}
			return result;
		}
	
		/// <summary>
		/// 与md5base64不同，这里不会抛出异常。直接返回32个字符串。与android、c、object c统一
		/// </summary>
		/// <param name="message">任意string，长度可以为0</param>
		/// <returns>返回32位字符串</returns>
		public static string mdstring (string message)
		{
			// Hashes the UTF-8 bytes of message as lowercase hex. A null message throws from
			// Encoding.GetBytes.
			byte[] input = System.Text.Encoding.UTF8.GetBytes (message);
			
			byte[] array = md5array (input);
			return arraytohexstring (array, false);
		}
	
		/// <summary>
		/// 将字符串做MD5运算
		/// </summary>
		/// <param name="input">任意输入字符串</param>
		/// <returns>返回32位string数据，结果是md5校验值的字符串</returns>
		public static string md5 (string input)
		{
			md5_init ();
			
			// Same result as mdstring: UTF-8 bytes, lowercase hex.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes (input);
			
			byte[] array = md5array (bytes);
			
			return arraytohexstring (array, false);
		}
	
		/// <summary>
		/// 验证输入和hash是否匹配
		/// </summary>
		/// <param name="input">任意输入字符串</param>
		/// <param name="hash">有MD5校验算法保存的32位数据</param>
		/// <returns>true/false</returns>
		public static bool verify (string input, string hash)
		{
			string s = md5 (input);
		
			// The comparison is ordinal and ignores case, so a hash stored in uppercase hex still
			// matches the lowercase result.
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			if (comparer.Compare (s, hash) == 0) {
				return true;
			}
		
			return false;
		}
	
	
	}
}
