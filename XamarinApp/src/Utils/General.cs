/*
 * Static helpers that copy a stream to a byte array, convert a loosely typed value to T with a
 * fallback default, and Base64-decode a string as UTF-16 text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;


namespace XamarinApp.Utils
    {
    public static class General
    {
        /// <summary>
        /// Copies from the stream's current position. The caller keeps ownership, and the stream is
        /// not disposed here.
        /// </summary>
        public static byte[] ImageToBytes(Stream stream)
        {
            byte[] bytes;

            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                bytes = ms.ToArray();
            }
            return bytes;
        }

        internal static T ConvertObject<T>(object value, T defaultValue = default)
        {
            // Null, DBNull and values whose ToString is empty return defaultValue. A blank string
            // such as " " reaches ChangeType, fails there, and still returns the default.
            if (value==null || value == DBNull.Value || value.ToString().Length ==0 ) return defaultValue;

            // For example, ConvertObject<int>("12", 0) gives 12 and ConvertObject<int>("abc", 0)
            // gives 0. An OverflowException is not caught.
            try { return (T)Convert.ChangeType(value, typeof(T)); }
            catch (InvalidCastException) { return defaultValue;  }
            catch (System.FormatException) { return defaultValue;  } 
        }
        internal static string DesEncriptar(this string _cadenaAdesencriptar)
        {
            string cadenaDesencriptada = string.Empty;
            // Throws FormatException when the input is not valid Base64.
            byte[] encryPwdByte = Convert.FromBase64String(_cadenaAdesencriptar);
            cadenaDesencriptada = Convert.ToString(System.Text.Encoding.Unicode.GetString(encryPwdByte));
            return cadenaDesencriptada;
        }
    }


}
