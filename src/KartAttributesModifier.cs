/*
 * Draws an on-screen tuning panel for kart power, top speed and steering. A centred header button
 * opens and closes the panel, and the arrow buttons beside it cycle through seven pages. The pages
 * are the shared averages, per-part values for bodies, wheels and gliders, and three AI difficulty
 * tables. Each value is a text field whose result is written back through a ref on every GUI pass,
 * so edits apply while the game runs.
 */
using UnityEngine;
using System;

public class KartAttributesModifier : MonoBehaviour
{
	private bool mOpened;
	/// <summary>
	/// Index into sModes and into the page switch in OnGUI; it must stay within 0 to sModes.Length
	/// - 1.
	/// </summary>
	private int mMode;
	private GameModes mGameModes;
	private KartComponents mKartComponents;
	/// <summary>
	/// One scroll position is shared by all list pages, so it is reset whenever the page changes.
	/// </summary>
	private Vector2 mScrollView;
	private static string[] sModes =
	{
		"Average", "Bodies", "Wheels", "Gliders", "AI - Easy", "AI - Normal", "AI - Hard"
	};

	void Start()
	{
		this.mGameModes = AssetsHelper.Instance.ModeDefs;
		this.mKartComponents = AssetsHelper.Instance.KtComponents;
		this.mScrollView = Vector2.zero;
	}

	void Update()
	{

	}

	void OnGUI()
	{
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		
		GUILayout.FlexibleSpace();

		if (this.mOpened)
		{
			if (GUILayout.Button("<", GUILayout.Width(30)))
			{
				this.mMode--;
				// Wraps from the first page to the last, so pressing the left arrow on page 0
				// shows page 6.
				if (this.mMode < 0)
				{
					this.mMode = sModes.Length - 1;
				}

				this.mScrollView = Vector2.zero;
			}
		}
		else
		{
			// Reserves the arrow's width while the panel is closed, so the header button does not
			// shift when it opens.
			GUILayout.Space(30);
		}

		if (GUILayout.Button(sModes[this.mMode], GUILayout.Width(100)))
		{
			this.mOpened = !this.mOpened;
		}

		if (this.mOpened)
		{
			if (GUILayout.Button(">", GUILayout.Width(30)))
			{
				this.mMode++;
				if (this.mMode == sModes.Length)
				{
					this.mMode = 0;
				}

				this.mScrollView = Vector2.zero;
			}
		}
		else
		{
			GUILayout.Space(30);
		}

		GUILayout.FlexibleSpace();

		GUILayout.EndHorizontal();

		if (this.mOpened)
		{
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();

			switch (this.mMode)
			{
				case 0:
					this.DrawFloatProperty("Power", ref this.mKartComponents.avgPower);
					this.DrawFloatProperty("Max Speed", ref this.mKartComponents.avgMaxSpeed);
					this.DrawFloatProperty("Steer", ref this.mKartComponents.avgSteer);
					break;

				case 1:
					this.DrawPrefabReferEx(this.mKartComponents.referKarts);
					break;

				case 2:
					this.DrawPrefabReferEx(this.mKartComponents.referWheels);
					break;

				case 3:
					this.DrawPrefabReferEx(this.mKartComponents.referGliders);
					break;

				case 4:
					this.DrawAIProperty(this.mGameModes.easyAIAttributes);
					break;

				case 5:
					this.DrawAIProperty(this.mGameModes.normalAIAttributes);
					break;

				case 6:
					this.DrawAIProperty(this.mGameModes.hardAIAttributes);
					break;
			}

			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();

			GUILayout.EndHorizontal();
		}

		GUILayout.EndVertical();
	}

	private void DrawFloatProperty(string name, ref float data)
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label(name, GUILayout.Width(100));
		string ret = GUILayout.TextField(data.ToString(), GUILayout.Width(100));
		// Clearing the field sets the value to 0; text that fails to parse, such as "1.2.3", is
		// ignored and the old value is kept.
		if (ret == String.Empty)
		{
			data = 0;
		}
		else
		{
			try 
			{
				data = Convert.ToSingle(ret);
			}
			catch
			{}
		}
		GUILayout.EndHorizontal();
	}

	private void DrawPrefabReferEx(PrefabReferEx[] refers)
	{
		this.mScrollView = GUILayout.BeginScrollView(this.mScrollView);
		
		foreach (PrefabReferEx refer in refers)
		{
			GUILayout.Label(refer.name);
			this.DrawFloatProperty("Power", ref refer.power);
			this.DrawFloatProperty("Max Speed", ref refer.maxSpeed);
			this.DrawFloatProperty("Steer", ref refer.steer);
			GUILayout.Space(10);
		}

		GUILayout.EndScrollView();
	}

	private void DrawAIProperty(AIAttributes[] aiAttrs)
	{
		this.mScrollView = GUILayout.BeginScrollView(this.mScrollView);

		int index = 0;
		foreach (AIAttributes attr in aiAttrs)
		{
			// Entries are numbered by their position in the array, starting at AI 0.
			GUILayout.Label("AI " + index + " Attribute");
			this.DrawFloatProperty("Power", ref attr.power);
			this.DrawFloatProperty("Max Speed", ref attr.maxSpeed);
			this.DrawFloatProperty("Steer", ref attr.steer);
			GUILayout.Space(10);
			index++;
		}

		GUILayout.EndScrollView();
	}
}
