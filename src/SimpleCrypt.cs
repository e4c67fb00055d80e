using UnityEngine;
using System;
using System.Text;


//==========================================
//============= SimpleCrypt ================
/*
Usage of this class is very simple. Instead of the PlayerPrefs.SetString you use:
	SimpleCrypt.SetString("key_name", "value_string");

	To encrypt int, use:
	SimpleCrypt.SetInt("key_name", 20);

	To encrypt floats: 
	SimpleCrypt.SetFloat("key_name", 2.5f);

	To encrypt longs: 
	SimpleCrypt.SetLong("key_name", 500);
	

	To decrypt a value, you call the GetX methods, just like in this case:
	SimpleCrypt.GetString("key_name");
 */


public static class SimpleCrypt {
	#region INVISIBLE_OBFUSCATE
	
	private const bool useCrypt = true;
	
	private static string[] stringSeparators = new string[] {"!#<031>?", "#<029>!", "#<920>#", "#<820##", "#<075>#"};
	private static string  empty_string     = "$%$";
	private static bool    debug_enabled    = false;
	
	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}
	
	public static void SetString(string key, string value){
		if(debug_enabled) Debug.Log("setstring key " + key + " value " + value);
		
		PlayerPrefs.SetString(key, stringToASCII(value));
	}
	
	public static void SetFloat(string key, float value){
		PlayerPrefs.SetString(key, floatToASCII(value));
	}
	
	public static void SetLong(string key, long value){
		PlayerPrefs.SetString(key, longToASCII(value));
	}

	public static void SetInt(string key, int value){
		PlayerPrefs.SetString(key, intToASCII(value));
	}
	
	
	/*Our final methods to get the saved data in the phone*/
	public static string GetString(string key){
		
		if(debug_enabled) Debug.Log("getstring key " + key);
		return getStringFromASCII(  PlayerPrefs.GetString(key) );
	}

	public static string GetString(string key, string default_value){
		
		if(debug_enabled) Debug.Log("getstring key " + key + " default value " + default_value);
		if(PlayerPrefs.HasKey(key))
			return getStringFromASCII(  PlayerPrefs.GetString(key) );
		else
		return default_value;
	}
	
	
	public static int GetInt(string key)
	{
		if(debug_enabled) Debug.Log("getint start " + key);
		
		return getIntFromASCII( PlayerPrefs.GetString(key) );
	}
	
	public static int GetInt(string key, int default_value)
	{
		if(debug_enabled) Debug.Log("getint start " + key + " default value " + default_value);
		if(PlayerPrefs.HasKey(key))
		{
			
			if(debug_enabled) Debug.Log("HAS KEY , VALUE IS " + PlayerPrefs.GetString(key));
			return getIntFromASCII( PlayerPrefs.GetString(key) );
		}
		if(debug_enabled) Debug.Log(" NO KEY! RETURNING DEFAULT");
		
		return default_value;
	}
	
	public static float GetFloat(string key)
	{
		if(debug_enabled) Debug.Log("getfloat start " + key);
		
		return getFloatFromASCII( PlayerPrefs.GetString(key) );
	}

	public static float GetFloat(string key, float default_value)
	{
		if(debug_enabled) Debug.Log("getfloat start " + key );

		if(PlayerPrefs.HasKey(key))
			return getFloatFromASCII( PlayerPrefs.GetString(key) );
		else
			return default_value;
	}

	public static long GetLong(string key)
	{
		if(debug_enabled) Debug.Log("getlong start " + key);
		
		return getLongFromASCII( PlayerPrefs.GetString(key) );
	}

	public static long GetLong(string key, long default_value)
	{
		if(debug_enabled) Debug.Log("getlong start " + key );
		
		if(PlayerPrefs.HasKey(key))
		
			return getLongFromASCII( PlayerPrefs.GetString(key) );
		else
		return default_value;
	}
	
	
	
	
	
	/*I use this function with floats, to convert them into string and have the string encrypted*/
	private static string floatToASCII(float input){
		if(debug_enabled) Debug.Log("floatToASCII start " + input );
		
		return (stringToASCII(input.ToString()));
	}	
	
	/*this function will get a int , convert it in a string and remove it under ascii form*/
	private static string intToASCII(int input){
		if(debug_enabled) Debug.Log("intToASCII start " + input );
		
		return (stringToASCII(input.ToString()));
	}
	
	private static string longToASCII(long input){
		if(debug_enabled) Debug.Log("longToASCII start " + input );
		
		return (stringToASCII(input.ToString()));
	}
	
	/*this function will receive a string and return it in ascii form*/
	private static string stringToASCII(string input){
		
		if(debug_enabled) Debug.Log("stringToASCII start " + input + " input length " + input.Length );
		
		bool firstAscii = true; //first output?
		string output = string.Empty;
		byte[] byteArray = Encoding.ASCII.GetBytes(input); //convert it in a ascii byte array
		
		for(int i = 0; i < byteArray.Length; i++) //walk all ascii bytes saving them in the string 
		{
			if(firstAscii)
			{
				
				output += byteArray[i].ToString();
				firstAscii = false; //no, we are passed the 'first' :)
			}
			else {
				
				int newIndex = UnityEngine.Random.Range(0, stringSeparators.Length -1);
				
				
				
				output +=  stringSeparators[newIndex] + byteArray[i].ToString(); //concat a random string and after it the ascii character in byte array format
			}
		}
		return output; //return the final string
	}
	
	/*Reverse method, convert a ascii string in a normal string*/
	private static string getStringFromASCII(string input){
		
		if(input == empty_string || input == string.Empty) return string.Empty;
		if(debug_enabled) Debug.Log("getStringFromASCII start " + input + " length " + input.Length );
		
		string output = string.Empty;										 //final string without any problem
		string [] bytes = input.Split(stringSeparators, StringSplitOptions.None);//split the input string in their bytes, using the same separators as the encryption
		
		for(int i = 0; i < bytes.Length; i++) //walk the array
		{
			string oneChar = System.Convert.ToChar( int.Parse(bytes[i])).ToString();
			output +=oneChar;
		}
		
		return output; //done deal
	}
	
	private static float  getFloatFromASCII(string input)
	{
		if(debug_enabled)   Debug.Log("getFloatFromASCII " + input );
		
		float output = 0.0f;
		if(float.TryParse ( getStringFromASCII(input) , out output) )
			return output;
		
		return output;
	}
	
	private static int  getIntFromASCII(string input)
	{
		if(debug_enabled)   Debug.Log("getIntFromASCII " + input );
		
		int output = 0;
		if(int.TryParse ( getStringFromASCII(input) , out output) )
			return output;
		
		return output;
	}
	
	private static long  getLongFromASCII(string input)
	{
		if(debug_enabled)   Debug.Log("getLongFromASCII " + input );
		
		long output = 0;
		if(long.TryParse ( getStringFromASCII(input) , out output) )
			return output;
		
		return output;
	}
	
	
	
	#endregion
}
