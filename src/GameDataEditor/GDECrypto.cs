/*
 * Turns AES-encrypted bytes back into UTF-8 text. A key is derived from the stored password and
 * salt, and the stored IV is used in CBC mode. Any failure yields an empty string.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

namespace GameDataEditor
{
    [Serializable]
    public class GDECrypto
    {
	    /// <summary>
	    /// Key size in bits; divided by 8, it asks the derivation for 32 key bytes.
	    /// </summary>
	    public const int    KEY_LENGTH  = 256; // Default AES Key length
	
	    public byte[]       Salt;
	    public byte[]       IV;
	    public string       Pass;
	
	    public string Decrypt (byte[] cipherTextBytes) 
	    {
		    string      plainText   = string.Empty;
		
		    try {
			    Rfc2898DeriveBytes              pwDeriveBytes   = new Rfc2898DeriveBytes (Pass, Salt);
			    byte[]                          keyBytes        = pwDeriveBytes.GetBytes(KEY_LENGTH / 8);
                // Decrypted output is never longer than the ciphertext, so a buffer of that size
                // always fits it.
                byte[]                          plainTextBytes  = new byte[cipherTextBytes.Length];
                
			    using ( var                         symmetricKey    = new RijndaelManaged() { Mode = CipherMode.CBC } )
			    {
		            using ( ICryptoTransform            decryptor       = symmetricKey.CreateDecryptor(keyBytes, this.IV) )
		            {
			            using ( MemoryStream                memoryStream    = new MemoryStream (cipherTextBytes) ) 
			            {
		                    using ( CryptoStream                cryptoStream    = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read) ) 
                            {
	                            // With end-of-stream errors off, the read returns how many
	                            // plaintext bytes actually came out, and only those are decoded.
	                            int                         decryptedByteCount = cryptoStream.ReadAtLeast(plainTextBytes, plainTextBytes.Length, false);
			                    plainText = Encoding.UTF8.GetString (plainTextBytes, 0, decryptedByteCount);
		                    }
	                    }
		            }
			    }
		    }	    
		    catch (Exception e) {
			    // A wrong password, salt or IV, or corrupt data, ends here, and the empty string
			    // set above is returned.
			    Debug.LogException(e);
		    }
		
		    return plainText;
	    }
    }
}
