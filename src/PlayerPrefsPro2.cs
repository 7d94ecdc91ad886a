/*
 * Stores objects in PlayerPrefs as JSON, encrypted with TripleDES in ECB mode and Base64-encoded,
 * under a name made from the MD5 hash of the caller's key. Init must run first, because every read
 * and write uses the static secret it derives. GetStringData and GetClass_String do the same
 * conversion without touching PlayerPrefs.
 */
using UnityEngine;
using JsonFx.Json;
using System.Text;
using System.IO;
using System.Security.Cryptography;


public class PlayerPrefsPro2 
{
	/// <summary>
	/// The MD5 digest of the secret key serves directly as the TripleDES key and stays null until
	/// Init runs.
	/// </summary>
	private static byte[] secret;
	
	public PlayerPrefsPro2 ()
	{

	}

	public static void  Init (string secretKey)
	{//실행전 암호화 결정
		// MD5 always yields 16 bytes, a valid TripleDES key length, whatever the length of
		// secretKey.
		MD5 md5 = new MD5CryptoServiceProvider();
		secret = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));		
	}

	/// <summary>
	/// Returns the encrypted Base64 text for value without saving it; GetClass_String turns that
	/// text back into an object.
	/// </summary>
	public static string  GetStringData (string key,object value)
	{
	    MD5 md5 = MD5.Create();		
	    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string keyHash = Encoding.UTF8.GetString(hash);		
		string jsonString = JsonWriter.Serialize(value);
		byte[] data = Encoding.UTF8.GetBytes(jsonString);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode= CipherMode.ECB;
		ICryptoTransform desdCrypt = des.CreateEncryptor();
		
		byte[] result = desdCrypt.TransformFinalBlock(data, 0, data.Length);						
		string endResult = System.Convert.ToBase64String(result);
		return endResult;

	}

	public static T GetClass_String<T>(string key,string IntoStringData_)
	{
		string endResult= IntoStringData_;		
		byte[] bytesToDecode = System.Convert.FromBase64String(endResult);
		
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode= CipherMode.ECB;
		ICryptoTransform desdCrypt = des.CreateDecryptor();			

		
		// Only text encrypted under the same Init secret decodes back to the original JSON.
		byte[] result = desdCrypt.TransformFinalBlock(bytesToDecode, 0, bytesToDecode.Length);
		string jsonString = Encoding.UTF8.GetString(result);				
		return JsonReader.Deserialize<T>(jsonString);
		
	}

	public static void  SetClass (string key, object value)
	{
		
		MD5 md5 = MD5.Create();		
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		// SetClass, GetClass, HasKey and DeleteKey build the preference name the same way, so they
		// all agree on it.
		string keyHash = Encoding.UTF8.GetString(hash);		
		string jsonString = JsonWriter.Serialize(value);
		byte[] data = Encoding.UTF8.GetBytes(jsonString);
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode= CipherMode.ECB;
		ICryptoTransform desdCrypt = des.CreateEncryptor();
		
		byte[] result = desdCrypt.TransformFinalBlock(data, 0, data.Length);						
		string endResult = System.Convert.ToBase64String(result);		
		// Saving again under the same key overwrites the earlier value.
		PlayerPrefs.SetString(keyHash, endResult);
	}
	
	public static T GetClass<T> (string key)
	{
		
		MD5 md5 = MD5.Create();	
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string keyHash = Encoding.UTF8.GetString(hash);						
		string endResult = PlayerPrefs.GetString(keyHash);		
		byte[] bytesToDecode = System.Convert.FromBase64String(endResult);
		
		
		TripleDES des = new TripleDESCryptoServiceProvider();
		des.Key = secret;
		des.Mode= CipherMode.ECB;
		ICryptoTransform desdCrypt = des.CreateDecryptor();			

		
		byte[] result = desdCrypt.TransformFinalBlock(bytesToDecode, 0, bytesToDecode.Length);
		string jsonString = Encoding.UTF8.GetString(result);				
		return JsonReader.Deserialize<T>(jsonString);
		
	}
	
	public static bool  HasKey (string key)
	{
		
		MD5 md5 = MD5.Create();
		
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string keyHash = Encoding.UTF8.GetString(hash);

		// Checks only that the hashed name exists, not that its value decrypts.
		return PlayerPrefs.HasKey(keyHash);
	}
	
	public static void  DeleteKey (string key)
	{

		MD5 md5 = MD5.Create();
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string keyHash = Encoding.UTF8.GetString(hash);

		PlayerPrefs.DeleteKey(keyHash); 
	}
	
	public static void  DeleteAll ()
	{
		// Clears every PlayerPrefs entry, including plain ones such as Language or effectoff.
		PlayerPrefs.DeleteAll();
	}	
}
