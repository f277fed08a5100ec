// The host example: the splash's language flags — the selector showing the chosen flag, its list of UIFlagRef flags
// (opened while the pointer rests on the selector), the fonts it swaps, and the splash's localized captions.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Flags(Transform parent)
	{
		GameObject go = Build.Obj("flagSelector", parent, typeof(UISprite));
		UIFlagSelector selector = go.AddComponent<UIFlagSelector>();
		selector.spriteFlag = go.GetComponent<UISprite>();
		selector.rootFlags = Build.Obj("flags", go.transform);
		selector.rootFlags.SetActive(false);
		selector.defSmallFont = Font("fontSmall", null);
		selector.defLargeFont = Font("fontLarge", null);
		selector.refSmallFont = Font("refFontSmall", selector.defSmallFont);
		selector.refLargeFont = Font("refFontLarge", selector.defLargeFont);
		foreach (UIFlagSelector.E_Flag flag in Enum.GetValues(typeof(UIFlagSelector.E_Flag)))
		{
			UIFlagRef item = Build.Obj("flag_" + flag, selector.rootFlags.transform, typeof(UISprite)).AddComponent<UIFlagRef>();
			item.flag = flag;
			item.spriteFlag = item.GetComponent<UISprite>();
			item.labelFlag = Build.Label("lbFlag", item.transform, "");
			item.flagSelector = selector;
			// Chinese needs fonts with its glyphs.
			if (flag == UIFlagSelector.E_Flag.CN)
			{
				item.fontSmall = Font("fontSmallCN", null);
				item.fontLarge = Font("fontLargeCN", null);
			}
		}
		Build.LocalizedLabel("lbLanguage", go.transform, "LB_LANGUAGE");
		Build.LocalizedLabel("lbStart", parent.FindChild("btnStart"), "BTN_START");
		Build.LocalizedLabel("lbHowToPlay", parent.FindChild("btnHowToPlay"), "BTN_HOWTOPLAY");
	}

	static UIFont Font(string name, UIFont replacement)
	{
		UIFont font = Build.Obj(name, null, typeof(UIFont)).GetComponent<UIFont>();
		font.replacement = replacement;
		return font;
	}
}
