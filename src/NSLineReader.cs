/*
 * Splits a text on KartFactory.F_EnterSeparates and hands the non-empty lines out in order from
 * one shared cursor.
 */
using System;
using UnityEngine;
///////////////////////////////////////////////////////////////////////
// A simple string line reader to read the lines one by one
// based on KartFactory.F_EnterSeparates. Use Instance mode.
///////////////////////////////////////////////////////////////////////
public class NSLineReader {
	private string[] mAllLines;
	private int mPosition = 0;
	private NSLineReader() { }

	private static NSLineReader _instance = null;
	public static NSLineReader Instance {
		get {
			if ( _instance == null ) {
				_instance = new NSLineReader();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Can be set to rewind or skip; readLine treats any value at or past the end as exhausted.
	/// </summary>
	public int Position {
		get { return mPosition; }
		set { mPosition = value; }
	}

	public void setLines( string srcStr ) {
		mPosition = 0;
		// Removing empty entries means blank lines are never returned.
		mAllLines = srcStr.Split(KartFactory.F_EnterSeparates, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Returns null before setLines is called and after the last line.
	/// </summary>
	public string readLine() {
		string line = null;
		if (mAllLines == null) {
			return null;
		}
		if (mPosition < mAllLines.Length) {
			line = mAllLines[mPosition];
			mPosition++;
			return line;
		}

		return null;
	}
}
