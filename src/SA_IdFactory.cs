/*
 * Supplies increasing integer ids that persist in PlayerPrefs, plus random eight-character codes.
 */
using UnityEngine;
using System;
using System.Linq;


public class SA_IdFactory {
	
	const string PP_ID_KEY = "SA_IdFactory_Key";
	// One generator for every read, so reads in quick succession differ.
	static readonly System.Random random = new System.Random();

	public static int NextId {
		get { 
			int currentId = 1;
			// The first read returns 1, and each later read returns the stored value plus one, so
			// ids continue across sessions.
			if(PlayerPrefs.HasKey(PP_ID_KEY)) {
				currentId = PlayerPrefs.GetInt(PP_ID_KEY);
				currentId++;
			}

			
			PlayerPrefs.SetInt(PP_ID_KEY, currentId);

			return currentId;
		}
	}

	public static string RandomString {
		get {
			string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			// Each of the 8 characters comes from 26 capital letters and 10 digits.
			return new string(Enumerable.Repeat(chars, 8).Select(s => s[random.Next(s.Length)]).ToArray());
		}
	}
}
