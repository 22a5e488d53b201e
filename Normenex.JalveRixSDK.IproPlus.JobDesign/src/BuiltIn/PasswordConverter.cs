/*
 * Converts a password between readable text and a Base64 string for the job settings. It does this
 * both as a property-grid TypeConverter and as a WPF binding converter. Reads go through Decrypt
 * and DecryptText, writes through Encrypt and EncryptText. Encryption uses PBKDF2 with two fresh
 * random salts to derive an AES-256 key and a separate HMAC-SHA256 key from Key, encrypts in CBC
 * mode with a random IV, and appends a MAC over salts, IV and ciphertext. Decryption re-derives
 * both keys from the stored salts and returns null for any string whose MAC does not match.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn;
using System.ComponentModel.Design;
using Microsoft.Win32;
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{

  internal class PasswordConverter : StringConverter, System.Windows.Data.IValueConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      if (destinationType != typeof(string))
        return false;

      return true;
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType != typeof(string))
        return false;

      return true;
    }

    /// <summary>
    /// Returns null for any target but string; otherwise decrypts with fallback on, so a stored
    /// value not in the encrypted format is shown as it stands.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType != typeof(string))
        return null;
      return Decrypt(value, true);
    }

    /// <summary>
    /// Empty or non-string input yields null; anything else is encrypted afresh, and because salts
    /// and IV are random, saving the same password twice gives different strings.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      var result = value as String;
      if (String.IsNullOrEmpty(result))
        return null;

      return Encrypt(result);
    }

    /// <summary>
    /// Bindings pass no descriptor context; display goes through ConvertTo and is decrypted, while
    /// edits come back through ConvertFrom and are encrypted.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return ConvertTo(null, culture, value, targetType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return ConvertFrom(null, culture, value);
    }

    /// <summary>
    /// Encrypts the specified object
    /// </summary>
    /// <param name="obj">The value to encrypt</param>
    /// <returns>The encrypted value or null if it can not be encrypted</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static object Encrypt(object obj)
    {
      var value = obj as string;

      if (String.IsNullOrEmpty(value))
        return null;

      return EncryptText(value);
    }

    /// <summary>
    /// Decrypts the specified object
    /// </summary>
    /// <param name="obj">The object to decrypt</param>
    /// <param name="fallback">A value that specifies whether the obj value should be returned 
    /// if it can not be decrypted</param>
    /// <returns>The decrypted value</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static object Decrypt(object obj, bool fallback)
    {
      var value = obj as string;

      if (string.IsNullOrEmpty(value))
        return null;

      string result = null;
      try
      {
        result = DecryptText(value);
      }
      // In cases the value could not be decrypted we must return null.
      // Too bad that the decryption function does not discriminate between
      // most exceptions being thrown.
      catch { }

      // With fallback on, a failed or empty decryption returns the input itself, so text that was
      // never encrypted reads back unchanged; with it off the caller gets null.
      if (string.IsNullOrEmpty(result) & fallback)
        return value;

      return result;
    }

    // We use a cryptoblock to obfuscate a not so clear text password the user wants to have saved in the job settings
    // So this is mainly intended as a cheap way to hide plain text passwords from casual or unintended viewing or usage and not as a real securing feature.
    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly int BlockBitSize = 128;
    /// <summary>
    /// Sizes are in bits and divided by 8 where bytes are needed: a 16-byte block and IV, 32-byte
    /// keys and 8-byte salts.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly int KeyBitSize = 256;
    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly int SaltBitSize = 64;
    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly int Iterations = 1964;
    /// <summary>
    /// PBKDF2 password for both keys; EncryptText and DecryptText must share it and Iterations, or
    /// stored strings fail the MAC check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static string Key = "KEY_PLACEHOLDER";

    #region some wizardry

    [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static byte[] entropy = System.Text.Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");

    #endregion

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static string EncryptText(string message)
    {
      if (string.IsNullOrEmpty(message))
        return null;

      var plainBytes = System.Text.Encoding.Unicode.GetBytes(message);
      // Holds the two 8-byte salts side by side, 16 bytes in all.
      var combined = new byte[SaltBitSize / 8 * 2];

      byte[] key, autKey, cipherBytes, iv;

      // This constructor draws its own random 8-byte salt; the 32 derived bytes become the AES key
      // and the salt fills the first half of combined.
      using (var deriveBytes = new Rfc2898DeriveBytes(Key, SaltBitSize / 8, Iterations))
      {
        var salt = deriveBytes.Salt;
        key = deriveBytes.GetBytes(KeyBitSize / 8);
        Array.Copy(salt, 0, combined, 0, salt.Length);
      }

      // A second, independent salt yields the HMAC key, so the cipher and MAC keys differ; its
      // salt fills the second half.
      using (var deriveBytes = new Rfc2898DeriveBytes(Key, SaltBitSize / 8, Iterations))
      {
        var salt = deriveBytes.Salt;
        autKey = deriveBytes.GetBytes(KeyBitSize / 8);
        Array.Copy(salt, 0, combined, salt.Length, salt.Length);
      }




      using (var cipher = new AesManaged
      {
        KeySize = KeyBitSize,
        BlockSize = BlockBitSize,
        Mode = CipherMode.CBC,
        Padding = PaddingMode.PKCS7
      })
      {
        // A fresh IV per call, stored in the output so DecryptText can read it back.
        cipher.GenerateIV();
        iv = cipher.IV;

        using (var encryptor = cipher.CreateEncryptor(key, iv))
        using (var memoryStream = new MemoryStream())
        {
          // BinaryWriter.Write(byte[]) writes raw bytes with no length prefix; disposing the
          // CryptoStream writes the final padded block, so cipherBytes is read only after this
          // block closes.
          using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
          using (var cryptWriter = new BinaryWriter(cryptoStream))
          {
            cryptWriter.Write(plainBytes);
          }
          cipherBytes = memoryStream.ToArray();
        }
      }
      // calc shield values
      using (var hmac = new HMACSHA256(autKey))
      {
        using (var sourceStream = new MemoryStream())
        {
          using (var cryptWriter = new BinaryWriter(sourceStream))
          {
            // Layout: salts (16 bytes), IV (16), ciphertext, then the 32-byte MAC over all of it.
            // A 3-character password is 6 UTF-16 bytes, padded to one 16-byte block, giving 80
            // bytes and 108 Base64 characters.
            cryptWriter.Write(combined);
            cryptWriter.Write(iv);
            cryptWriter.Write(cipherBytes);
            cryptWriter.Flush();

            var hash = hmac.ComputeHash(sourceStream.ToArray());
            cryptWriter.Write(hash);
          }
          
          // ToArray still works after the writer has closed the stream and returns the buffer
          // ending in the MAC.
          return System.Convert.ToBase64String(sourceStream.ToArray());
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static string DecryptText(string ciphermessage)
    {
      if (string.IsNullOrWhiteSpace(ciphermessage))
        return null;

      // Malformed Base64 throws here, and Decrypt catches that; the first 16 bytes are split back
      // into the two salts.
      var combined = System.Convert.FromBase64String(ciphermessage);
      var salt = new byte[SaltBitSize / 8];
      var salt2 = new byte[SaltBitSize / 8];

      Array.Copy(combined, 0, salt, 0, salt.Length);
      Array.Copy(combined, salt.Length, salt2, 0, salt2.Length);

      byte[] key, key2;

      // The stored salts plus the same Key and Iterations reproduce the AES and HMAC keys
      // EncryptText used.
      using (var deriveBytes = new Rfc2898DeriveBytes(Key, salt, Iterations))
      {
        key = deriveBytes.GetBytes(KeyBitSize / 8);
      }

      using (var deriveBytes = new Rfc2898DeriveBytes(Key, salt2, Iterations))
      {
        key2 = deriveBytes.GetBytes(KeyBitSize / 8);
      }

      var saltsLength = salt.Length + salt2.Length;

      using (var hmac = new HMACSHA256(key2))
      {
        var require = new byte[hmac.HashSize / 8];
        // The MAC is recomputed over every byte except the trailing 32 that hold the stored one.
        var challenge = hmac.ComputeHash(combined, 0, combined.Length - require.Length);
        var ivLength = BlockBitSize / 8;

        // Input shorter than MAC, salts and IV together (64 bytes) cannot be a stored value and
        // yields null.
        if (combined.Length < require.Length + saltsLength + ivLength)
          return null;

        Array.Copy(combined, combined.Length - require.Length, require, 0, require.Length);
        // The policy is to compare both hashes completely, to avoid any kind of side channel attack.
        int diff = 0;
        for (int x = 0; x < require.Length; x++)
          diff |= require[x] ^ challenge[x];

        if (diff != 0) // not authorized
          return null;

        using (var cipher = new AesManaged
        {
          KeySize = KeyBitSize,
          BlockSize = BlockBitSize,
          Mode = CipherMode.CBC,
          Padding = PaddingMode.PKCS7
        })
        {
          var iv = new byte[ivLength];
          Array.Copy(combined, saltsLength, iv, 0, iv.Length);

          using (var decryptor = cipher.CreateDecryptor(key, iv))
          using (var memoryStream = new MemoryStream())
          {
            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
            using (var cryptWriter = new BinaryWriter(cryptoStream))
            {
              // The ciphertext runs from byte 32 up to the MAC; disposing the CryptoStream flushes
              // and strips PKCS7 padding, and bad padding throws, which Decrypt turns into null.
              cryptWriter.Write(combined, saltsLength + iv.Length, combined.Length - saltsLength
                                - iv.Length - require.Length);
            }

            return System.Text.Encoding.Unicode.GetString(memoryStream.ToArray());
          }
        }
      }
    }
  }
}
