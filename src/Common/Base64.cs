/*
 * Encodes and decodes text as Base64 using a chosen Encoding, UTF-8 by default. If the conversion
 * step inside the try fails, the input string comes back unchanged.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Policy;
using System.Security.Cryptography;


namespace Common
{
	public sealed class  Base64
	{
	
		public static string EncodeBase64 (Encoding encode, string source)
		{
			string encoderResult = string.Empty;
				
			byte [] bytes = encode.GetBytes (source);
			try {
				encoderResult = Convert.ToBase64String (bytes);
			}  catch {
				encoderResult = source;
			}
			
			return encoderResult;
		}

		public static string EncodeBase64 (string source)
		{
			return Base64.EncodeBase64 (Encoding.UTF8, source);			
		}
	
		public static string DecodeBase64 (Encoding encode, string result)
		{
			string decodedResult = string.Empty;
			// A malformed Base64 string throws here, outside the try, so the exception reaches the
			// caller instead of falling back to the input.
			byte [] bytes = Convert.FromBase64String (result);
			try {
				decodedResult = encode.GetString (bytes);
			} catch {
				decodedResult = result;
			}
			return decodedResult;
		}

		public static string DecodeBase64 (string result)
		{
			return Base64.DecodeBase64 (Encoding.UTF8, result);			
		}		


	}
	
	public class UTF8Code
	{
		/// <summary>
		/// Round-trips the text through UTF-8. A default UTF8Encoding replaces unpaired surrogates
		/// with U+FFFD rather than throwing.
		/// </summary>
		public static string UTF8String(string input)
		{
			var utf8 = new UTF8Encoding();
			return utf8.GetString(utf8.GetBytes(input));
		}
	}
}
