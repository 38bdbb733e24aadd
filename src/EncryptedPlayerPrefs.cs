using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reads the ints that the game saves with a tamper check: beside the value, key + "_check" holds
/// the MD5 (lower-case hex) of the key followed by the value. A missing or edited value reads 0.
/// </summary>
public class EncryptedPlayerPrefs {
	public static int GetInt(string clave){
		int valor = PlayerPrefs.GetInt(clave);
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(clave + valor));
		if(PlayerPrefs.GetString(clave + "_check") == System.BitConverter.ToString(hash).Replace("-","").ToLower()){
			return valor;
		}
		return 0;
	}
}
